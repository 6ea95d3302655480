/*
 * Handles main-menu clicks forwarded through the static instance set in Start. Start loads scene
 * 1, exit quits, and about stretches itself and replaces its label text.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject startButton;
	public GameObject aboutButton;
	public GameObject exitButton;
	public static MainMenu instance = null;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void clicked(GameObject obj) {
		if (obj == startButton) {
			Application.LoadLevel(1);
		} else if (obj == aboutButton) {
			aboutButton.transform.localScale = new Vector3(3, 0.3f, 0.5f);
			TextMesh text = aboutButton.GetComponentInChildren<TextMesh>();
			text.text = "By Alex Sample";
			text.transform.localScale = new Vector3(0.013f, 0.05f, 1);
		} else if (obj == exitButton) {
			Application.Quit();
		}
	}
}
