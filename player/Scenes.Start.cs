/*
 * Builds the start-up scenes Splash, Title and Eyecatch1, each from a fresh root object after the
 * shared managers are added. Each root gets the scene's own script component, whose fields are
 * assigned directly or set by field name. Buttons are wired straight to that script's handlers,
 * and dialogs and panels the script opens later are created hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Splash: the persistent managers, the timer object and the hidden load-error dialog.</summary>
	static void Splash()
	{
		Managers();
		var root = Obj("Splash");
		var splash = Add<global::Splash>(root);
		splash.tmp = Obj("tmp", root);
		var dialog = Obj("LoadErrDialog", root, false);
		Label(dialog, "セーブデータを読み込めませんでした。最初から始めます。");
		Button("LoadErrDialogButton", dialog, "OK", splash.OnClickLoadErrDialogBtn);
		splash.loadErrDialog = dialog;
	}

	/// <summary>
	/// Title: the logo, the menu buttons (hidden until they fade in), the credit and episode panels,
	/// and the four hidden tap points of the cheat code.
	/// </summary>
	static void Title()
	{
		Managers();
		var root = Obj("Title");
		var title = Add<global::Title>(root);
		// The four tap points are set into Title's fields by name, each a ClickPointWithoutKey on
		// its own child object.
		foreach (var point in new[] { "clickUp", "clickDown", "clickLeft", "clickRight" })
		{
			Set(title, point, Add<ClickPointWithoutKey>(Obj(point, root)));
		}

		var logo = Obj("TitleLogo", root);
		title.titleMob = Add<MobFadeWithoutKey>(logo);
		Label(logo, "ランバヴァン");

		// The menu buttons are made with false and each carries its own MobFadeWithoutKey held by
		// Title, so they start hidden until the fades bring them in.
		var continueButton = Button("ContinueButton", root, "つづきから", title.OnClickLoad, false);
		title.continueGameBtn = continueButton;
		title.continueGameBtnFade = Add<MobFadeWithoutKey>(continueButton.gameObject);
		title.placeHolder = Obj("ContinuePlaceHolder", root);
		title.newGameBtnFade = Add<MobFadeWithoutKey>(Button("NewGameButton", root, "はじめから", title.OnClickNew, false).gameObject);
		title.creditButtonFade = Add<MobFadeWithoutKey>(Button("CreditButton", root, "クレジット", title.OnClickCredit, false).gameObject);
		title.openingButtonFade = Add<MobFadeWithoutKey>(Button("OpeningButton", root, "オープニング", title.OnClickOpening, false).gameObject);
		title.selectButtonFade = Add<MobFadeWithoutKey>(Button("SelectButton", root, "エピソード選択", title.OnClickSelect, false).gameObject);
		title.maku = Obj("maku", root);
		title.cheatText = Label(root, "CHEAT MODE", "CheatText");

		var credit = Obj("CreditPanel", root, false);
		Add<CreditPanel>(credit);
		Label(credit, "ランバヴァン　制作スタッフ一同");
		Button("CreditCloseButton", credit, "閉じる", () => credit.SetActive(false));
		Set(title, "creditPanel", credit.transform);

		var select = Obj("SelectPanel", root, false);
		var panel = Add<SelectPanel>(select);
		string[] numbers = { "First", "Second", "Third", "Fourth", "Fifth", "Sixth", "Seventh" };
		// The handlers pair with the names by index, so the two arrays must keep the same order
		// and length.
		UnityEngine.Events.UnityAction[] clicks =
		{
			panel.OnClickFirst, panel.OnClickSecond, panel.OnClickThird, panel.OnClickFourth,
			panel.OnClickFifth, panel.OnClickSixth, panel.OnClickSeventh
		};
		for (int i = 0; i < numbers.Length; i++)
		{
			var button = Button(numbers[i] + "Button", select, "第" + (i + 1) + "話", clicks[i]);
			Set(panel, numbers[i].ToLowerInvariant() + "Button", button.transform);
			// Only episodes 2 to 6 get a placeholder. With i=1, Second gives the field
			// secondButton and the object placeHolder2; with i=5, Sixth gives placeHolder6; First
			// and Seventh get none.
			if (i >= 1 && i <= 5) Set(panel, "placeHolder" + (i + 1), Obj("PlaceHolder" + (i + 1), select));
		}
		Button("SelectCloseButton", select, "閉じる", panel.OnClickClose);
		Set(title, "selectPanel", select.transform);
		Fill(root);
	}

	/// <summary>Eyecatch1: the interlude between episodes 3 and 4, a timer and its picture.</summary>
	static void Eyecatch1()
	{
		Managers();
		var root = Obj("Eyecatch1");
		Add<global::Eyecatch1>(root);
		Add<RawImage>(root);
		Label(root, "― 第3話　おわり ―");
		Fill(root);
	}
}
