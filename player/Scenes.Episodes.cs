using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The episodes' game scenes, with what starts hidden in their rooms and zoom views.</summary>
	static readonly Episode[] episodes =
	{
		new Episode
		{
			Scene = "First_Game", Prefix = "FirstGame", FirstPlace = "Landavan",
			Hidden = new[]
			{
				"Landavan/Scene1/Main/bbaMob", "Landavan/Scene1/Main/click4", "Landavan/Scene1/Local2/area1",
				"Landavan/Scene2/Main/keiNormal", "Landavan/Scene2/Main/keiGrim", "Bin/binMob2",
			},
			Parts = new Dictionary<string, System.Type>
			{
				{ "Landavan/Scene1/Local1/kusaMob1", typeof(Kusa1) },
				{ "Landavan/Scene1/Local1/kusaMob2", typeof(Kusa2) },
			},
			Extra = Tutorials,
		},
	};

	/// <summary>The first-time hints, each a panel with its line, hidden until its step.</summary>
	static void Tutorials(GameObject managers)
	{
		var tutorial = Add<TutorialManager>(managers);
		var canvas = Obj("TutorialCanvas");
		tutorial.chatTutorial = Hint(canvas, "ChatTutorial", "チャット欄をタップすると会話が進みます。");
		tutorial.itemIconLongPressTutorial = Hint(canvas, "ItemIconLongPressTutorial", "アイテムを長押しすると、よく見ることができます。");
		tutorial.kirikaeTutorial = Hint(canvas, "KirikaeTutorial", "ここでアイテムと仲間を切りかえます。");
	}

	static GameObject Hint(GameObject canvas, string name, string text)
	{
		var go = Obj(name, canvas, false);
		Add<Image>(go);
		Label(go, text);
		return go;
	}
}
