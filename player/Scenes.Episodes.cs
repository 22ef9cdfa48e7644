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
		new Episode
		{
			Scene = "Second_Game", Prefix = "SecondGame", FirstPlace = "Classroom",
			Hidden = new[]
			{
				"Classroom/Scene1/Main/click4", "Classroom/Scene1/Main/click5", "Classroom/Scene1/Main/girl2Mob",
				"Classroom/Scene1/Main/dogfoodMob", "Classroom/Scene1/Local1/area1",
				"Rouka/Scene2/Main/area1", "Rouka/Scene2/Main/click2", "Rouka/Scene2/Main/click3",
				"Rouka/Scene2/Main/dogMob", "Rouka/Scene2/Main/dropStarMob",
				"Rouka2/Scene1/Main/area1", "Rouka2/Scene1/Main/dogMob", "Rouka2/Scene1/Main/clearSheet_aMob",
				"Rouka2/Scene1/Main/clearSheet_bMob", "Library/Scene1/Main/click2", "Library/Scene1/Main/librarianMob",
				"Kaban/kabanOpenMob", "ClearSheet_a/openSheetMob", "ClearSheet_b/openSheetMob",
			},
			Extra = Tutorial2,
		},
		new Episode
		{
			Scene = "Third_Game", Prefix = "ThirdGame", FirstPlace = "Landavan",
		},
		new Episode
		{
			Scene = "Fourth_Game", Prefix = "FourthGame", FirstPlace = "MyRoom",
		},
		new Episode
		{
			Scene = "Fifth_Game", Prefix = "FifthGame", FirstPlace = "Coast",
		},
		new Episode
		{
			Scene = "Sixth_Game", Prefix = "SixthGame", FirstPlace = "Coast",
		},
		new Episode
		{
			Scene = "Seventh_Game", Prefix = "SeventhGame", FirstPlace = "Landavan",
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

	/// <summary>The statement hint of episode 2's library.</summary>
	static void Tutorial2(GameObject managers)
	{
		Add<Tutorial2Manager>(managers).hatugenTutorial = Hint(Obj("TutorialCanvas"), "HatugenTutorial", "チャット欄を長押しすると、発言できます。");
	}

	/// <summary>
	/// Konauka: its manager, whose origami objects are named after the items it turns from and back
	/// into, and its settings panel with the call and return words.
	/// </summary>
	static void Konauka(GameObject managers, string origami, string weakOrigami)
	{
		var konauka = Add<KonaukaManager>(managers);
		Set(konauka, "origamiObj", Obj(origami, managers));
		Set(konauka, "weakOrigamiObj", Obj(weakOrigami, managers));
		var settings = Obj("KonaukaSettings");
		Label(settings, "こなうかを呼ぶことば／もどすことば", "Title");
		konauka.callInputField = Add<InputField>(Obj("CallInputField", settings));
		konauka.returnInputField = Add<InputField>(Obj("ReturnInputField", settings));
		konauka.resetButton = Button("ResetButton", settings, "もとにもどす", null);
	}

	static GameObject Hint(GameObject canvas, string name, string text)
	{
		var go = Obj(name, canvas, false);
		Add<Image>(go);
		Label(go, text);
		return go;
	}
}
