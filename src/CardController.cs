using UnityEngine;
using Hokm_Pro.UI;
public class CardController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Hands the clicked card object to GameManager.
	/// </summary>
	void OnMouseDown() {
		GameManager.instance.clicked(gameObject);
	}
}
