// The start: does the engine's part for the scripts in src/. It builds each scene from the real
// scripts with blank placeholders for the art, runs frames of 0.02 s on a 1280x800 screen and takes
// the player's input, one command a line, from standard input (see README.md).
using System;
using System.Linq;
using UnityEngine;

static class Program {
	static void Main() {
		Screen.width = 1280;
		Screen.height = 800;
		// Build must be set before Load, because Load calls it and then sends Awake to what it
		// made.
		Engine.build = Build;
		Engine.Load(0);
		// This first frame runs Start and an OnGUI pass, so the opening printout already lists
		// what the menu draws.
		Engine.Frame();
		Show();
		string line;
		// Reading stops at the end of input or once a frame sets Engine.quit, so commands after a
		// quit are never echoed.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			// The echo opens each command's block of output, which is where the tests split the
			// printout.
			Console.WriteLine("> " + line);
			Action messages = null;
			switch (a[0]) {
			case "tap":
				Touch(a, TouchPhase.Began);
				// GUI.tap stays in top-left pixels, the space GUI.Button checks against; only the
				// mouse position is flipped.
				GUI.tap = new Vector3(float.Parse(a[1]), float.Parse(a[2]), 0);
				break;
			case "drag":
			case "mouse":
				Touch(a, TouchPhase.Moved);
				// A mouse command leaves no touch, so only the mouse button, position and X motion
				// carry the move.
				if (a[0] == "mouse") Input.touches = new Touch[0];
				Input.mouseX = float.Parse(a[3]);
				break;
			case "back":
				Input.keyDown = KeyCode.Escape;
				break;
			case "send":
				GameObject receiver = Engine.objects.Find(o => o.name == a[1]);
				// The message is deferred so that Engine.Frame delivers it after that frame's
				// physics step, with a new Collision for a method that takes one.
				messages = () => receiver.SendMessage(a[2], new Collision());
				break;
			case "wait":
				// With the frame after the switch, this makes round(SECONDS / 0.02) frames in all:
				// wait 1 runs 49 here and one more below, and wait 0.02 runs none here. The count
				// uses fixedDeltaTime, so it does not change with timeScale.
				for (int i = 1; i < Math.Round(float.Parse(a[1]) / Time.fixedDeltaTime) && !Engine.quit; i++) Engine.Frame();
				break;
			default:
				Console.WriteLine("commands: tap X Y | drag X Y DX | mouse X Y DX | back | send OBJECT MESSAGE | wait SECONDS");
				continue;
			}
			// Every known command ends with exactly one frame and one printout.
			Engine.Frame(messages);
			Show();
		}
	}

	/// <summary>A touch at X, Y from the top left, which the mouse follows from the bottom left.</summary>
	static void Touch(string[] a, TouchPhase phase) {
		Input.touches = new[] { new Touch { phase = phase } };
		Input.mouseButton = true;
		// Mouse y counts from the bottom: tap 500 300 on the 800-pixel screen puts the mouse at
		// (500, 500).
		Input.mousePosition = new Vector3(float.Parse(a[1]), Screen.height - float.Parse(a[2]), 0);
	}

	static void Show() {
		Console.WriteLine("== " + Application.loadedLevelName);
		// drawn holds only the last draw pass; right after a scene load it is empty, because Load
		// clears it.
		foreach (string d in GUI.drawn) Console.WriteLine("  " + d);
		foreach (GameObject o in Engine.objects) {
			Transform t = o.transform;
			Console.WriteLine("  " + o.name + " at " + Vec(t.position) + " yaw " + t.eulerAngles.y.ToString("0.0")
				+ " scale " + Vec(t.localScale) + (o.activeSelf ? "" : " hidden"));
		}
	}

	static string Vec(Vector3 v) { return "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ", " + v.z.ToString("0.00") + ")"; }

	static GameObject Make(string name, float x, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	static void Build(int level) {
		if (level == 0) {
			Make("menu", 0, 0).AddComponent<mainMenu>().gameObject.AddComponent<AudioSource>();
			Make("ads", 0, 0).AddComponent<ADSintializer>();
		}
		else {
			GameObject ball = Make("ball", 0, 0), pointer = Make("pointer", 0, 2), arrow = Make("arrow", 0, 2);
			GameObject camera = Make("camera", 0, -12), slider = Make("slider", -6, 0);
			camera.tag = "MainCamera";
			// position is a field, so its y can be set in place: the camera starts 12 behind and 5
			// above the ball.
			camera.transform.position.y = 5;
			Rigidbody body = ball.AddComponent<Rigidbody>();
			body.mass = 20;
			body.drag = .5f;
			ball.AddComponent<AudioSource>();
			shooterScript shooter = ball.AddComponent<shooterScript>();
			shooter.pointArrow = arrow.transform;
			shooter.guiSlider = slider;
			arrow.AddComponent<movingScript>().target = ball.transform;
			cameraScript view = camera.AddComponent<cameraScript>();
			camera.AddComponent<AudioSource>();
			view.target = ball.transform;
			view.pointerNew = pointer;
			view.tempPointer = pointer;
			GameObject hole = Make("hole", 0, 30);
			hole.AddComponent<nextLevel>().ball = ball;
			hole.AddComponent<AudioSource>();
			Make("hazard", 8, 15).AddComponent<gameover>();
		}
		// Every Texture, AudioClip, Font and GUISkin field gets a blank placeholder named after it.
		foreach (Component c in Engine.objects.SelectMany(o => o.components))
			foreach (var f in c.GetType().GetFields()) {
				// Only public fields of exactly these types are filled, on every component
				// including engine ones, so an AudioSource's clip gets one named clip. The 42
				// custom styles are named by their index, which is the name a button prints.
				if (f.FieldType == typeof(GUISkin))
					f.SetValue(c, new GUISkin { name = f.Name, customStyles = Enumerable.Range(0, 42).Select(i => new GUIStyle { name = "" + i }).ToArray() });
				else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Font)) {
					// This runs after build and before Load sends Awake, and it replaces whatever
					// each such field held.
					UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
					art.name = f.Name;
					f.SetValue(c, art);
				}
			}
	}
}
