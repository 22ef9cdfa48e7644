using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>What a game scene holds beyond what every game scene holds.</summary>
	sealed class Episode
	{
		/// <summary>The Unity scene, e.g. First_Game.</summary>
		public string Scene;

		/// <summary>The episode classes' namespace prefix, e.g. FirstGame.</summary>
		public string Prefix;

		public string FirstPlace;

		/// <summary>Objects that start hidden, as place/scene/local/field paths under DisablePlaceCanvas
		/// (zoom views as canvas/field under DisableKakudaiCanvas).</summary>
		public string[] Hidden = new string[0];

		/// <summary>Objects whose component is a subclass of their field's type, by the same paths.</summary>
		public Dictionary<string, Type> Parts = new Dictionary<string, Type>();

		/// <summary>Zoom views named after an item's canvas value that is not their class name.</summary>
		public Dictionary<string, string> Zooms = new Dictionary<string, string>();

		/// <summary>Managers only this episode's scene has.</summary>
		public Action<GameObject> Extra = go => { };
	}

	static void RegisterGames()
	{
		foreach (var episode in episodes)
		{
			var e = episode;
			Engine.Register(e.Scene, () => Game(e));
		}
		Engine.Register("UICanvas", UICanvas);
	}

	static readonly Assembly game = typeof(LocalBase).Assembly;

	/// <summary>
	/// A game scene: the managers, the place view, every place/scene/local of the episode under
	/// DisablePlaceCanvas and every zoom view under DisableKakudaiCanvas, built from the episode
	/// classes' namespaces (FirstGame_Landavan_Scene1.LocalMain is place Landavan, scene Scene1,
	/// local Main).
	/// </summary>
	static void Game(Episode e)
	{
		Managers();
		var managers = Obj("GameManagers");
		Set(Add<MockTitle>(managers), "LOAD", ContinueGame);
		var itemManager = Add<ItemManager>(managers);
		Set(itemManager, "itemIconAtlas", new UnityEngine.U2D.SpriteAtlas());
		itemManager.itemIconPrefab = IconPrefab<ItemIcon>("ItemIcon", (icon, press) => press.onLongPress.AddListener(icon.OnLongPress)).transform;
		var memberManager = Add<MemberManager>(managers);
		Set(memberManager, "memberIconAtlas", new UnityEngine.U2D.SpriteAtlas());
		memberManager.faceIconPrefab = IconPrefab<MemberIcon>("MemberIcon", (icon, press) => press.onLongPress.AddListener(icon.OnLongPress)).transform;
		var placeMessage = Obj("PlaceMessage", managers);
		Set(Add<MessageManager>(placeMessage), "textForPlace", Add<Text>(placeMessage));
		// before ChatManager: on continue the place is restored before the saved chat replays into it
		var placeManager = Add<PlaceManager>(managers);
		var chatManager = Add<ChatManager>(managers);
		chatManager.nodeSayHuman1_Prefab = NodePrefab("SayNode", "Speak");
		chatManager.nodeWriteActionPrefab = NodePrefab("ActionNode", "Message");
		Add<HatugenManager>(managers);
		Add<CheatEyeManager>(managers);
		Add<Lanvavan.EffectManager>(managers);
		Add<ParticleManager>(managers);
		e.Extra(managers);

		var view = Obj("PlaceView");
		var scroll = Add<ScrollRect>(view);
		Add<PlaceView>(view).scrollRect = scroll;
		var content = Obj("PlaceContent", view);
		Add<PlaceContent>(content);
		scroll.content = (RectTransform)content.transform;

		var places = Obj("DisablePlaceCanvas");
		Add<Canvas>(places).enabled = false;
		var zooms = Obj("DisableKakudaiCanvas");
		Add<Canvas>(zooms).enabled = false;
		Obj("Panel", zooms);
		foreach (var type in game.GetTypes())
		{
			if (type.IsAbstract || type.Namespace == null) continue;
			if (typeof(KakudaiBase).IsAssignableFrom(type) && type.Namespace == e.Prefix)
			{
				string canvas;
				if (!e.Zooms.TryGetValue(type.Name, out canvas)) canvas = type.Name;
				Part(Add(Obj(canvas, zooms), type), canvas, e);
			}
			else if (typeof(LocalBase).IsAssignableFrom(type) && type.Namespace.StartsWith(e.Prefix + "_"))
			{
				string[] where = type.Namespace.Substring(e.Prefix.Length + 1).Split(new[] { "_Scene" }, StringSplitOptions.None);
				var place = Child(places, where[0], go => Add<PlaceBase>(go).defaultTarget = "Scene1");
				place.GetComponent<PlaceBase>().placeKey = e.Prefix + "_" + where[0];
				var scene = Child(place, "Scene" + where[1], go => Add<SceneBase>(go).defaultTarget = "Main");
				string local = type.Name == "LocalMain" ? "Main" : type.Name;
				Part(Add(Obj(local, scene), type), where[0] + "/Scene" + where[1] + "/" + local, e);
			}
		}

		foreach (var canvas in Canvases())
		{
			if (zooms.transform.Find(canvas) == null) Add<DammyItem>(Obj(canvas, zooms));
		}

		Set(placeManager, "placeContentTransform", content.transform);
		Set(placeManager, "placeContentRectTransform", content.transform);
		Set(placeManager, "placeView", view.GetComponent<PlaceView>());
		Set(placeManager, "disablePlaceCanvas", places.transform);
		Set(placeManager, "firstPlace", e.FirstPlace);
		foreach (var root in new[] { managers, view, places, zooms }) Fill(root);
		foreach (var root in new[] { places, zooms })
		{
			foreach (var dialog in root.transform.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (dialog is Dialog || dialog is SelectPanel2taku || dialog is SelectPanel3zen) dialog.gameObject.SetActive(false);
				if (dialog is Dialog) Wire((Dialog)dialog);
			}
		}
		foreach (var path in e.Hidden) Hide((places.transform.Find(path) ?? zooms.transform.Find(path)).gameObject);
	}

	static Component Add(GameObject go, Type type) { return go.AddComponent(type); }

	/// <summary>
	/// The zoom views the items and members name; one the episode has no class for shows the plain
	/// view, DammyItem.
	/// </summary>
	static IEnumerable<string> Canvases()
	{
		foreach (var file in new[] { "items", "members" })
		{
			var data = (TextAsset)Resources.Load("Data/ja/" + file);
			foreach (System.Collections.IDictionary entry in (System.Collections.IList)MiniJSON.Json.Deserialize(data.text))
			{
				yield return (string)entry["canvas"];
			}
		}
	}

	/// <summary>A dialog's answers are buttons on its yes and no texts.</summary>
	static void Wire(Dialog dialog)
	{
		foreach (var answer in new[] { "yesText", "noText" })
		{
			var go = dialog.transform.Find(answer).gameObject;
			Add<Image>(go);
			Add<Button>(go).onClick.AddListener(answer == "yesText" ? (UnityEngine.Events.UnityAction)dialog.OnClickYes : dialog.OnClickNo);
		}
	}

	static GameObject Child(GameObject parent, string name, Action<GameObject> make)
	{
		var t = parent.transform.Find(name);
		if (t != null) return t.gameObject;
		var go = Obj(name, parent);
		make(go);
		return go;
	}

	/// <summary>Fields whose object carries a subclass of the field's type (a Kusa1 on a MobAnimeUI field).</summary>
	static void Part(Component owner, string path, Episode e)
	{
		foreach (var pair in e.Parts)
		{
			if (!pair.Key.StartsWith(path + "/")) continue;
			string field = pair.Key.Substring(path.Length + 1);
			Set(owner, field, Add(Obj(field, owner.gameObject), pair.Value));
		}
	}

	/// <summary>
	/// A start hidden as the scene authored it: an object a script fades in starts clear, a particle
	/// starts without emitting, anything else starts inactive.
	/// </summary>
	static void Hide(GameObject go)
	{
		var fade = go.GetComponent<MobFade>();
		var anime = go.GetComponent<Spine.Unity.SkeletonGraphic>();
		var particle = go.GetComponent<ParticlePlayground.PlaygroundParticlesC>();
		if (fade != null) go.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		else if (anime != null) anime.color = new Color(1f, 1f, 1f, 0f);
		else if (particle != null) particle.emit = false;
		else go.SetActive(false);
	}

	/// <summary>An item or member icon: its picture, and a long press that opens its zoom view.</summary>
	static GameObject IconPrefab<T>(string name, Action<T, UGuiLongPress> wire) where T : SimpleIcon
	{
		var prefab = Engine.Prefab(name);
		Add<Image>(prefab);
		var icon = Add<T>(prefab);
		wire(icon, Add<UGuiLongPress>(prefab));
		var picture = Add<Text>(Obj("Icon", null));
		picture.text = "●";
		picture.transform.SetParent(prefab.transform, false);
		return prefab;
	}

	/// <summary>A chat log line: a node with its text child.</summary>
	static RectTransform NodePrefab(string name, string textName)
	{
		var prefab = Engine.Prefab(name);
		var text = Obj(textName, null);
		Add<Text>(text);
		text.transform.SetParent(prefab.transform, false);
		return (RectTransform)prefab.transform;
	}

	/// <summary>
	/// UICanvas, loaded over a game scene: the chat window, the item and member panels, the arrows,
	/// the place name, the hint eye, the zoom view and the statement panel, and the menu.
	/// </summary>
	static void UICanvas()
	{
		var root = Obj("UICanvas");
		var bottom = Add<BottomPanelManager>(root);
		var kakudai = Add<KakudaiManager>(root);

		var window = Obj("ChatWindow", root);
		var scroll = Add<ScrollRect>(window);
		scroll.horizontal = false;
		var chatWindow = Add<ChatWindow>(window);
		Set(chatWindow, "kaiwaSkipDialog", SkipDialog("ChatSkipDialog", root));
		var press = Add<UGuiLongPressScroll>(window);
		Set(press, "scrollRect", scroll);
		press.onLongPress.AddListener(chatWindow.OnLongPressChatWindow);
		var controller = Add<ScrollController>(window);
		scroll.onValueChanged.AddListener(controller.OnChangedScrollPosition);
		scroll.onValueChanged.AddListener(press.OnValueChangedScroll);
		scroll.content = (RectTransform)Obj("Content", Obj("Viewport", window)).transform;
		Label(Obj("UI", root), "（会話中）", "ChatOnMark").gameObject.SetActive(false);

		var items = Slots(root, "ItemPanel", "ItemSlot", typeof(ItemSlot));
		var members = Slots(root, "MemberPanel", "MemberSlot", typeof(MemberSlot));
		Set(bottom, "items", items.transform);
		Set(bottom, "members", members.transform);
		Set(bottom, "toggleItemAndMemberButton", Button("ToggleButton", root, "アイテム／なかま", bottom.ToggleItemPanelAndMemberPanel).transform);

		string[] sides = { "Left", "Right", "Return" };
		string[] marks = { "◀", "▶", "▼" };
		for (int i = 0; i < sides.Length; i++)
		{
			var button = Obj(sides[i] + "Button", root);
			var arrow = Add<MoveArrow>(button);
			arrow.arrow = Button(sides[i] + "Arrow", button, marks[i], arrow.OnPointerClick, false).gameObject;
		}
		Label(root, "", "PlaceNameText");
		Label(root, "", "CheatEyeCounterText");
		Button("CheatEyeButton", root, "ヒント", () => CheatEyeManager.Instance.ApplyCheatEye());

		var canvas = Obj("KakudaiCanvas", root);
		Add<Canvas>(canvas).sortingLayerName = "Unvisible";
		var panel = Obj("Panel", canvas);
		var zoom = Obj("KakudaiView", panel);
		var kakudaiView = Add<KakudaiView>(zoom);
		Set(kakudaiView, "panel1Tggole", Add<Toggle>(Obj("Page1", zoom)));
		Set(kakudaiView, "panel2Tggole", Add<Toggle>(Obj("Page2", zoom)));
		Set(kakudai, "kakudaiViewGObj", zoom);
		Set(kakudai, "kakudaiView", kakudaiView);
		Set(kakudai, "backGround", Obj("BackGround", zoom).transform);
		Set(kakudai, "nameText", Label(zoom, "", "NameText"));
		Set(kakudai, "kakudaiContent", Obj("KakudaiContent", zoom));
		Set(kakudai, "kakudaiCloseButton", Button("KakudaiCloseButton", zoom, "閉じる", kakudaiView.OnClickCloseButton).gameObject);
		Set(kakudai, "kakudaiCanvas", canvas.GetComponent<Canvas>());
		Set(kakudai, "kakudaiCanvas_Panel", panel.transform);
		var statement = Obj("HatugenPanel", canvas);
		var hatugen = Add<HatugenPanel>(statement);
		Add<InputField>(Obj("InputField", statement));
		Button("HatugenButton", statement, "話す", hatugen.OnPressHatugenButton);
		Button("HatugenCloseButton", statement, "やめる", hatugen.CloseHatugenPanel);
		Set(kakudai, "hatugenPanel", statement);

		var dialog = Obj("ReturnTitleDialog", root, false);
		var returnTitle = Add<ReturnTitleDialog>(dialog);
		Set(returnTitle, "returnTitleText", Label(dialog, ""));
		Button("ReturnTitleButton", dialog, "タイトルへ", returnTitle.OnClickTitle);
		Button("ReturnTitleCloseButton", dialog, "閉じる", returnTitle.OnClickClose);
		Button("MenuButton", root, "メニュー", () => dialog.SetActive(true));
		Fill(root);
	}

	/// <summary>A panel of five slots laid out left to right, each with its hidden selection frame.</summary>
	static GameObject Slots(GameObject root, string name, string slot, Type type)
	{
		var panel = Obj(name, root);
		for (int i = 1; i <= 5; i++)
		{
			var go = Obj(slot + i, panel);
			Add(go, type);
			((RectTransform)go.transform).anchoredPosition = new Vector2(100f * i, 0f);
			Label(go, "（選択中）", "Waku").gameObject.SetActive(false);
		}
		return panel;
	}
}
