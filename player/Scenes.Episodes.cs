/*
 * Lists each episode's game scene as data for the shared game-scene builder: the scene name, the
 * namespace prefix that its place and zoom classes use, the first place, paths of objects that
 * start hidden, fields that need a subclass component, zoom canvases renamed away from their class
 * name (Omori becomes Omori_a in episode 5), and an extra hook. The builder calls the hook with
 * the GameManagers object after the shared managers are added. The helpers below are the hooks:
 * the tutorial hints and the Konauka manager with its settings panel.
 */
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
			// Hidden paths are looked up first under DisablePlaceCanvas, then under
			// DisableKakudaiCanvas, so a LocalMain class shows up as Main
			// (Landavan/Scene1/Main/bbaMob) and a zoom view by its canvas name (Bin/binMob2). A
			// path found in neither makes building the scene throw. For the Parts key
			// Landavan/Scene1/Local1/kusaMob1, adding the Local1 class of
			// FirstGame_Landavan_Scene1 also creates a child kusaMob1 with a Kusa1 component and
			// stores that component in Local1's kusaMob1 field.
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
			Hidden = new[]
			{
				"Landavan/Scene1/Local1/click3", "Landavan/Scene1/Local2/click3",
				"Landavan/Scene1/XXX/click1", "Landavan/Scene1/XXX/click2", "Landavan/Scene1/XXX/click3", "Landavan/Scene1/XXX/click4",
				"Landavan/Scene1/XXX/mizuMob", "Landavan/Scene1/XXX/mizuMob2", "Landavan/Scene1/XXX/mizuMob3", "Landavan/Scene1/XXX/mizuMob4",
				"Landavan/Scene1/XXX/waterParticle", "Landavan/Scene2/Main/click2", "Landavan/Scene2/Main/freeUpMob",
				"Landavan/Scene3/Main/rumiTachiMob", "Landavan/Scene3/Main/freeMobT",
				"Kaban/kabanOpenMob", "Scope_a/lensMob", "Scope_a/textMob2",
			},
		},
		new Episode
		{
			Scene = "Fourth_Game", Prefix = "FourthGame", FirstPlace = "MyRoom",
			Hidden = new[]
			{
				"MyRoom/Scene1/Main/area1", "MyRoom/Scene1/Main/keiGrim", "MyRoom/Scene1/Main/keiNormal",
				"MyRoom/Scene2/Local1/click5", "MyRoom/Scene2/Local1/origamiBMob", "MyRoom/Scene2/Local1/hikidashi2Mob",
				"MyRoom/Scene2/Local1/move1Mob", "MyRoom/Scene2/Local1/move2Mob", "MyRoom/Scene2/Local1/move3Mob",
				"MyRoom/Scene2/Local1/particleMob",
				"Rouka/Scene2/Main/whiteMob", "Rouka/Scene2/Main/redMob", "Rouka/Scene2/Main/blueMob", "Rouka/Scene2/Main/greenMob",
				"Rouka/Scene3/Main/click1", "Rouka/Scene3/Main/keiMob", "Rouka/Scene4/Main/area1",
				"Garden/Scene1/Main/fadeMob", "Garden/Scene1/Main/hitParticle", "Garden/Scene1/Main/vsKemonoMob",
				"Garden/Scene1/Main/keiFinishMob", "MyRoom2/Scene1/Main/keiGrimMob",
				"Origamis/origamiAMob", "Origamis/origamiBMob", "Origamis/origamiCMob", "Origamis/origamiDMob",
			},
		},
		new Episode
		{
			Scene = "Fifth_Game", Prefix = "FifthGame", FirstPlace = "Coast",
			Hidden = new[]
			{
				"Coast/Scene1/Main/click5", "Coast/Scene1/Main/click6", "Coast/Scene1/Main/hitomiA", "Coast/Scene1/Main/rumiA",
				"Coast/Scene1/Main/freePhotoMob", "Coast/Scene1/Main/handkerchiefMob", "Coast/Scene1/Main/rumiMob",
				"Coast/Scene1/Local1/mogeMob", "Coast/Scene2/Main/area1", "Coast/Scene2/Main/hahenMob",
				"Coast/Scene2/Main/hitomoMob", "Coast/Scene2/Main/konauka", "Coast/Scene2/Local2/click2",
				"Coast/Scene2/Local2/futaBMob", "Coast/Scene2/Local2/hahenMob", "Coast/Scene2/Local2/hitParticleMob",
				"Harbor/Scene1/Main/click2", "Harbor/Scene1/Main/kumaMob2", "Harbor/Scene1/Main/kumaMobTachi",
			},
			Zooms = new Dictionary<string, string> { { "Omori", "Omori_a" } },
			Extra = m => Konauka(m, "origamis", "origami_a"),
		},
		new Episode
		{
			Scene = "Sixth_Game", Prefix = "SixthGame", FirstPlace = "Coast",
			Hidden = new[]
			{
				"Coast/Scene1/Main/hitomi", "Coast/Scene1/Main/kuma",
				"Coast/Scene2/Local2/click2", "Coast/Scene2/Local2/koboreAMob", "Coast/Scene2/Local2/koboreBMob",
				"Coast/Scene2/Local2/hahenMob", "Coast/Scene2/Local2/hitParticleMob", "Coast/Scene2/Local3/click2",
				"House/Scene1/Main/click1", "House/Scene1/Main/click3", "House/Scene1/Main/click4",
				"House/Scene1/Main/hitomi", "House/Scene1/Main/kuma", "House/Scene1/Main/boxDoorOpenMob",
				"House/Scene1/Local1/minusDriver2Mob", "House/Scene1/Local2/click2", "House/Scene1/Local2/doorMob_b",
				"House/Scene1/Local2/useDriverMob", "House/Scene2/Main/click3", "House/Scene2/Main/area",
				"House/Scene2/Main/kumaMob", "House/Scene2/Main/freeMob", "House/Scene2/Main/attackParticle",
				"Coast2/Scene1/Main/rumiMob",
				"Hitomi_Private/hitomi_saru", "Hitomi_Private/click1", "Hitomi_Private/hitParticle",
			},
			Extra = m => Konauka(m, "origamis", "origami_a"),
		},
		new Episode
		{
			Scene = "Seventh_Game", Prefix = "SeventhGame", FirstPlace = "Landavan",
			Hidden = new[]
			{
				"Landavan/Scene1/Main/click3", "Landavan/Scene1/Main/rumiMob", "Landavan/Scene1/Main/keiGriimMobT",
				"Last/Scene1/Main/click2", "Last/Scene1/Main/freeMob", "Last/Scene1/Main/kemonoParticle",
				"Last/Scene1/Main/hitParticle", "Last/Scene1/Main/lastHitParticle", "Last/Scene1/Local1/origamiMob",
				"Fuda/konaParticle", "Kei/kei2Mob",
			},
			Extra = m => Konauka(m, "origami_a", "origami_a"),
		},
	};

	/// <summary>The first-time hints, each a panel with its line, hidden until its step.</summary>
	static void Tutorials(GameObject managers)
	{
		// TutorialManager goes on the GameManagers object passed in, while the hint panels sit on
		// a separate TutorialCanvas root.
		var tutorial = Add<TutorialManager>(managers);
		var canvas = Obj("TutorialCanvas");
		// Each field receives the hidden panel that Hint returns, so the manager holds the panel
		// object itself and can show it when its step comes.
		tutorial.chatTutorial = Hint(canvas, "ChatTutorial", "チャット欄をタップすると会話が進みます。");
		tutorial.itemIconLongPressTutorial = Hint(canvas, "ItemIconLongPressTutorial", "アイテムを長押しすると、よく見ることができます。");
		tutorial.kirikaeTutorial = Hint(canvas, "KirikaeTutorial", "ここでアイテムと仲間を切りかえます。");
	}

	/// <summary>The statement hint of episode 2's library.</summary>
	static void Tutorial2(GameObject managers)
	{
		// Episode 2 needs only the statement hint, so it builds its own TutorialCanvas with that
		// single panel instead of reusing Tutorials.
		Add<Tutorial2Manager>(managers).hatugenTutorial = Hint(Obj("TutorialCanvas"), "HatugenTutorial", "チャット欄を長押しすると、発言できます。");
	}

	/// <summary>
	/// Konauka: its manager, whose origami objects are named after the items it turns from and back
	/// into, and its settings panel with the call and return words.
	/// </summary>
	static void Konauka(GameObject managers, string origami, string weakOrigami)
	{
		// Both origami objects are children of GameManagers named by the arguments: episodes 5 and
		// 6 pass origamis and origami_a, and episode 7 passes origami_a for both.
		var konauka = Add<KonaukaManager>(managers);
		// These two fields are set by name through Set, while the input fields and the reset
		// button below are assigned directly.
		Set(konauka, "origamiObj", Obj(origami, managers));
		Set(konauka, "weakOrigamiObj", Obj(weakOrigami, managers));
		// The settings panel is its own root object, and only its children are handed to the
		// manager.
		var settings = Obj("KonaukaSettings");
		Label(settings, "こなうかを呼ぶことば／もどすことば", "Title");
		konauka.callInputField = Add<InputField>(Obj("CallInputField", settings));
		konauka.returnInputField = Add<InputField>(Obj("ReturnInputField", settings));
		// The reset button gets no click handler here; the manager only holds a reference to it.
		konauka.resetButton = Button("ResetButton", settings, "もとにもどす", null);
	}

	/// <summary>
	/// Builds one hint panel: created hidden under the given canvas, with an Image and a text
	/// label, and returned for the caller to store in a manager field.
	/// </summary>
	static GameObject Hint(GameObject canvas, string name, string text)
	{
		var go = Obj(name, canvas, false);
		Add<Image>(go);
		Label(go, text);
		return go;
	}
}
