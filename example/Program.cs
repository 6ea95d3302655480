// The start: loads the menu (scene 0) on the stand-in engine, then takes typed commands until the
// input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(0);
Engine.Frame();
while (!Engine.quit) {
	Console.Write("> ");
	string line = Console.ReadLine();
	if (line == null) {
		break;
	}
	string[] words = line.Trim().Split(' ', 2);
	string argument = words.Length > 1 ? words[1].Trim() : "";
	switch (words[0]) {
		case "":
			break;
		case "look":
			Look();
			break;
		case "click":
			if (!Engine.Click(argument)) {
				Console.WriteLine("nothing on screen is named " + argument);
			}
			break;
		case "press":
			if (!Engine.Press(argument)) {
				Console.WriteLine("no button shows " + argument);
			}
			break;
		case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			Engine.Run(seconds);
			break;
		default:
			Console.WriteLine("commands: look, click NAME (an object or the texture it shows), press TEXT, wait SECONDS");
			break;
	}
}

/// <summary>One line an object on screen, then what OnGUI drew in the last frame.</summary>
static void Look() {
	Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:F2} s", Time.time));
	foreach (GameObject obj in Engine.Roots()) {
		string line = obj.name;
		string texture = Engine.TextureOf(obj);
		TextMesh text = obj.GetComponentInChildren<TextMesh>();
		if (texture != null) {
			line += " [" + texture + "]";
		}
		if (text != null) {
			line += " \"" + text.text + "\"";
		}
		Transform place = obj.transform;
		Console.WriteLine(line + " at " + place.position + " turned " + place.rotation.eulerAngles + " scaled " + place.localScale);
	}
	foreach (string label in Engine.Labels) {
		Console.WriteLine("label: " + label);
	}
	foreach (string button in Engine.Buttons) {
		Console.WriteLine("button: " + button);
	}
}
