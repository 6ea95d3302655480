// Stand-in for the Adad full-screen ad plugin: not the plugin. It serves no ad; a full-screen ad
// asked for is logged.
using UnityEngine;

public class AdadPlugin : MonoBehaviour {
	/// <summary>Set when the plugin's object starts in a scene.</summary>
	public static AdadPlugin instance;

	void Start() {
		instance = this;
	}

	public void ShowFullScreen() {
		Debug.Log("Adad: full-screen ad asked for; the stand-in shows none");
	}
}
