using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The novel scenes, each with the script it plays (Resources/Data/ja/NAME.txt).</summary>
	static readonly string[][] novels =
	{
		new[] { "Op_Novel", "op" },
		new[] { "Second_Novel", "second" },
		new[] { "Third_Novel", "third" },
		new[] { "Fourth_Novel", "fourth" },
		new[] { "Fifth_Novel", "fifth" },
		new[] { "Sixth_Novel", "sixth" },
		new[] { "Seventh_Novel", "seventh" },
		new[] { "EndingA_Novel", "endingA" },
		new[] { "EndingB_Novel", "endingB" },
	};

	static void RegisterNovels()
	{
		foreach (var novel in novels)
		{
			string file = novel[1];
			Engine.Register(novel[0], () => Novel(file));
		}
		Engine.Register("NovelCanvas", NovelCanvas);
	}

	/// <summary>
	/// A novel scene: the scenario and its helpers, and the picture layers its img commands name.
	/// The opening is not a save point.
	/// </summary>
	static void Novel(string file)
	{
		Managers();
		var root = Obj("Novel");
		var scenario = Add<ScenarioManager>(root);
		scenario.LoadFileName = file;
		scenario.openingNovel = file == "op";
		Add<CommandController>(root);
		Add<TextControllManager>(root);
		Add<BackLogManager>(root);
		Add<TextureResourceManager>(root);
		var layers = Obj("Layers", root);
		foreach (var name in new[] { "bg", "chara" })
		{
			Add<Layer>(Obj(name, layers));
		}
		Fill(root);
	}

	/// <summary>
	/// NovelCanvas, loaded over a novel scene: the text window with its gestures, the backlog, the
	/// menu button and the skip dialog.
	/// </summary>
	static void NovelCanvas()
	{
		var root = Obj("NovelCanvas");
		var skip = SkipDialog("NovelSkipDialog", root);

		var backlog = Obj("BackLogWindow", root);
		Label(backlog, "", "BackLogText");
		Button("ReturnButton", backlog, "もどる", null);
		Add<Scrollbar>(Obj("Scrollbar Vertical", backlog));

		var window = Obj("MainWindow", root);
		var text = Obj("MainText", window);
		Add<Text>(text);
		Add<TouchScript.Gestures.TapGesture>(text);
		Add<TouchScript.Gestures.FlickGesture>(text);
		Add<TouchScript.Gestures.LongPressGesture>(text);
		Set(Add<NovelInputGesture>(text), "kaiwaSkipDialog", skip);

		Obj("MenuButton", root);
		Fill(root);
	}

	/// <summary>A yes/no dialog whose text comes from the system messages, hidden at first.</summary>
	static DialogWithoutKey SkipDialog(string name, GameObject parent)
	{
		var go = Obj(name, parent, false);
		var dialog = Add<DialogWithoutKey>(go);
		Set(dialog, "titleText", Label(go, "", "Title"));
		dialog.yesButton = Button(name + "Yes", go, null, null);
		Set(dialog, "yesText", Label(dialog.yesButton.gameObject, ""));
		dialog.noButton = Button(name + "No", go, null, null);
		Set(dialog, "noText", Label(dialog.noButton.gameObject, ""));
		return dialog;
	}
}
