/*
 * Registers both scene builders, then loops on Host: each recognised command feeds input or taps a
 * button, advances one or more frames of 1/30 s and prints the screen again. An unknown command
 * prints the usage and prints no screen. The loop also ends when Application.Quit sets Host.quit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Starts the game at the main menu and plays it from typed commands, one a line; after each, prints
// the screen: every showing object under the Canvas, indented by depth.
const float frame = 1 / 30f;
Scenes.Register ();
Host.Load ("MainMenu");
Host.Frame (frame);
PrintScreen ();
string line;
while (!Host.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
	// The key pairs the verb with its argument count, so "wait 2" gives "wait/1"; a word that
	// fails to parse still counts, as NaN.
	string command = string.Join (" ", words.Take (1)) + "/" + numbers.Length;
	if (command == "click/1") {
		if (!Host.Tap (words[1]))
			Console.WriteLine ("no button " + words[1] + " is showing and enabled");
		Host.Frame (frame);
	} else if (line.Trim () == "key escape") {
		Host.Press (KeyCode.Escape);
		Host.Frame (frame);
		Host.Release (KeyCode.Escape);
		Host.Frame (frame);
	} else if (command == "look/2" && !numbers.Any (float.IsNaN)) {
		Host.SetAxis ("Mouse X", numbers[0]);
		Host.SetAxis ("Mouse Y", numbers[1]);
		Host.Frame (frame);
	} else if (command == "wait/1" && numbers[0] >= 0) {
		// Rounds the seconds to whole frames, at least one: 0.1 s gives round(3.0) = 3 frames, and
		// 0 gives 1.
		for (int i = Math.Max (1, (int)Math.Round (numbers[0] / frame)); i > 0; i--)
			Host.Frame (frame);
	} else if (line.Trim () == "quit") {
		break;
	} else {
		Console.WriteLine ("unknown command: " + line + " (click NAME, key escape, look DX DY, wait SECONDS, quit)");
		continue;
	}
	PrintScreen ();
}

static void PrintScreen () {
	Console.WriteLine ("--- screen");
	foreach (GameObject shown in Host.Objects) {
		Transform above = shown.transform.parent;
		int depth = 0;
		// The walk ends at null when no ancestor is named Canvas; depth counts the parents between
		// the object and the Canvas, so a direct child of the Canvas prints unindented.
		for (; above != null && above.gameObject.name != "Canvas"; above = above.parent)
			depth++;
		if (above == null || !shown.activeInHierarchy)
			continue;
		Text text = shown.GetComponent<Text> ();
		Button button = shown.GetComponent<Button> ();
		string seen = shown.name;
		if (text != null)
			seen += ": " + text.text;
		if (button != null)
			seen = "[" + seen + "]" + (button.interactable ? "" : " (disabled)") + (button.image == null || button.image.overrideSprite == null ? "" : " " + button.image.overrideSprite.name);
		if (shown.transform.localScale.x != 1)
			seen += " x" + shown.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
		Console.WriteLine (new string (' ', 2 * depth) + seen);
	}
}
