// Does the engine's part for the game's two scenes, which are not here: builds what scene 0 (the
// menu) and scene 1 (the table) hold, on the stand-in engine in stubs/.
using Hokm_Pro.UI;
using UnityEngine;

public static class Scenes {
	public static void Register() {
		Engine.AddScene(0, Menu);
		Engine.AddScene(1, Table);
	}

	private static void Menu() {
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.startButton = Button("Start");
		menu.aboutButton = Button("About");
		menu.exitButton = Button("Exit");
	}

	private static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		button.AddComponent<MainMenuButton>();
		Part(button, "Text").AddComponent<TextMesh>().text = name;
		return button;
	}

	/// <summary>
	/// The card prefab's parts, in order: the face, the back, and the part that takes clicks
	/// (GameManager.clicked reads its parent).
	/// </summary>
	private static void Table() {
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		GameObject card = new GameObject("Card");
		Part(card, "Face").AddComponent<Renderer>();
		Part(card, "Back").AddComponent<Renderer>();
		Part(card, "Collider").AddComponent<CardController>();
		GameObject hand = new GameObject("Hand");
		hand.AddComponent<Renderer>();
		hand.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		Engine.Prefab(card);
		Engine.Prefab(hand);
		manager.cardSample = card;
		manager.handSample = hand;
		manager.audioSource = manager.gameObject.AddComponent<AudioSource>();
		manager.flippingSound = new AudioClip { name = "flipping" };
		new GameObject("AdadPlugin").AddComponent<AdadPlugin>();
	}

	private static GameObject Part(GameObject parent, string name) {
		GameObject part = new GameObject(name);
		part.transform.parent = parent.transform;
		return part;
	}
}
