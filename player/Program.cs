using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: registers each scene's builder, loads the first scene, then runs one frame after each
/// typed command. At the end of input it quits as the app does.
/// </summary>
public static class Program
{
	/// <summary>How long a long press holds before it is released.</summary>
	const float PressSeconds = 1.5f;

	/// <summary>How far a room scrolls either way from its centre.</summary>
	const float ScrollReach = 320f;

	public static int Main(string[] args)
	{
		string first = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash";
		Scenes.ContinueGame = args.Contains("--load");
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(first);
		Engine.Frame();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Run(line);
			Engine.Frame();
		}
		Engine.Quit();
		return 0;
	}

	static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
				Target(rest, go => Click(go));
				break;
			case "longpress":
				Target(rest, go => LongPress(go));
				break;
			case "flick":
				string[] f = rest.Split(' ');
				var vector = new Vector2(float.Parse(f[1], CultureInfo.InvariantCulture), float.Parse(f[2], CultureInfo.InvariantCulture));
				Target(f[0], go =>
				{
					if (!Handle<TouchScript.Gestures.FlickGesture>(go, g => g.Recognize(vector))) Handle<ScrollRect>(go, s => Drag(s, vector));
				});
				break;
			case "type":
				string[] t = rest.Split(new[] { ' ' }, 2);
				Target(t[0], go => Handle<InputField>(go, input =>
				{
					input.text = t.Length > 1 ? t[1] : "";
					input.onEndEdit.Invoke(input.text);
				}));
				break;
			case "wait":
				int frames = (int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameTime);
				for (int i = 1; i < frames; i++) Engine.Frame();
				break;
			case "look":
				Look();
				break;
			default:
				Engine.Say("unknown command " + words[0]);
				break;
		}
	}

	/// <summary>The active object of that name, or at that path (A/B/C), the latest found last.</summary>
	static void Target(string name, Action<GameObject> action)
	{
		GameObject found = null;
		foreach (var go in Engine.All())
		{
			if (Shown(go) && (go.name == name || (name.Contains("/") && Path(go).EndsWith("/" + name))))
			{
				found = go;
			}
		}
		if (found == null) Engine.Say("no " + name);
		else action(found);
	}

	/// <summary>Active, and under no canvas that is switched off or on the layer that is not drawn.</summary>
	static bool Shown(GameObject go)
	{
		if (!go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			var canvas = t.gameObject.GetComponent<Canvas>();
			if (canvas != null && (!canvas.enabled || canvas.sortingLayerName == "Unvisible")) return false;
		}
		return true;
	}

	static string Path(GameObject go)
	{
		var names = new List<string>();
		for (Transform t = go.transform; t != null; t = t.parent) names.Insert(0, t.gameObject.name);
		return "/" + string.Join("/", names);
	}

	/// <summary>Runs the action on the nearest T from the object up its parents, as the event system bubbles.</summary>
	static bool Handle<T>(GameObject go, Action<T> action)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			var handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.enabled).ToArray();
			if (handlers.Length == 0) continue;
			foreach (var h in handlers) action(h);
			return true;
		}
		return false;
	}

	/// <summary>A finger dragging a scroll view moves its content sideways, as far as the view reaches.</summary>
	static void Drag(ScrollRect scroll, Vector2 vector)
	{
		var data = new PointerEventData();
		scroll.OnBeginDrag(data);
		if (scroll.horizontal)
		{
			Vector2 p = scroll.content.anchoredPosition;
			scroll.content.anchoredPosition = new Vector2(Math.Max(-ScrollReach, Math.Min(ScrollReach, p.x + vector.x)), p.y);
		}
		scroll.OnEndDrag(data);
	}

	static void Click(GameObject go)
	{
		var data = new PointerEventData();
		Input.pressedFrame = Time.frameCount + 1;
		Handle<IPointerDownHandler>(go, h => h.OnPointerDown(data));
		Handle<IPointerUpHandler>(go, h => h.OnPointerUp(data));
		Release(go, data);
		Handle<TouchScript.Gestures.TapGesture>(go, g => g.Recognize());
	}

	/// <summary>A release over the pressed object clicks it, however long the press was.</summary>
	static void Release(GameObject go, PointerEventData data)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			var clicks = t.gameObject.GetComponents<IPointerClickHandler>();
			var button = t.gameObject.GetComponent<Button>();
			var toggle = t.gameObject.GetComponent<Toggle>();
			if (clicks.Length == 0 && button == null && toggle == null) continue;
			foreach (var h in clicks) h.OnPointerClick(data);
			if (button != null && button.interactable) button.onClick.Invoke();
			if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
			return;
		}
	}

	/// <summary>A release clicks the pressed object, unless a dialog has opened over it meanwhile.</summary>
	static void LongPress(GameObject go)
	{
		var data = new PointerEventData();
		int dialogs = Dialogs();
		Input.pressedFrame = Time.frameCount + 1;
		Handle<IPointerDownHandler>(go, h => h.OnPointerDown(data));
		for (float held = 0f; held < PressSeconds; held += Engine.FrameTime) Engine.Frame();
		Handle<TouchScript.Gestures.LongPressGesture>(go, g => g.Recognize());
		Handle<IPointerUpHandler>(go, h => h.OnPointerUp(data));
		if (Dialogs() <= dialogs) Release(go, data);
	}

	static int Dialogs()
	{
		return Engine.All().Count(go => Shown(go) && (go.GetComponent<Dialog>() != null || go.GetComponent<DialogWithoutKey>() != null));
	}

	/// <summary>
	/// Each shown Text or input field that is not clear or empty, as PATH: TEXT, and each tap spot
	/// the hint eye has made visible, as PATH: *.
	/// </summary>
	static void Look()
	{
		foreach (var go in Engine.All())
		{
			if (!Shown(go)) continue;
			var image = go.GetComponent<Image>();
			if (go.GetComponent<ClickPoint>() != null && image != null && image.color.a > 0f) Engine.Say(Path(go).Substring(1) + ": *");
			var input = go.GetComponent<InputField>();
			if (input != null && input.text != "") Engine.Say(Path(go).Substring(1) + ": " + input.text);
			var text = go.GetComponent<Text>();
			if (text == null || !text.enabled || text.color.a <= 0f || string.IsNullOrEmpty(text.text)) continue;
			Engine.Say(Path(go).Substring(1) + ": " + text.text.Replace("\r", "").Replace("\n", " "));
		}
	}
}
