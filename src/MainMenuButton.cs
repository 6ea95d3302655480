/*
 * Forwards a mouse click on its object to MainMenu.instance.clicked.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	
	void OnMouseDown() {
		MainMenu.instance.clicked(gameObject);
	}
}
