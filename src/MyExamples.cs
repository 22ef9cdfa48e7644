/*
 * Sample area setup. Init builds one option table per ClickPoint and gives each one click
 * behaviour: a plain action, a use of the item scope_b under USE_SCOPE2_PIZZA, a move to the local
 * area Local1, or getting item aaa under GET_AAA. It then grants the item lens under GET_LENS1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lanvavan;


public class MyExamples : LocalBase
{
	public ClickPoint click1;
	public ClickPoint click2;
	public ClickPoint click3;
	public ClickPoint click5;

	public MyExamples() {}

	public override void Init()
	{

		var click1_0 = new Hashtable()
		{
			{ "target", click1 },
			{ "obj", this }
		};

		var click2_0 = new Hashtable()
		{
			{ "target", click2 },
			{ "obj", this },
			{ "idList", new List<string>(){"scope_b"} },
			{ "useFlag", "USE_SCOPE2_PIZZA" }
		};

		// Unlike the other tables, this one has no target or obj entry; it describes the move only
		// by area type, local name and x position.
		var click3_0 = new Hashtable()
		{
			{ "type", Util.ChangeAreaType.local },
			{ "local", "Local1" },
			{ "xPos", 0.0f }
		};

		var click5_0 = new Hashtable()
		{
			{ "target", click5 },
			{ "obj", this },
			{ "itemID", "aaa" },
			{ "clickFlag", "GET_AAA" }
		};




		click1.SetKey(this, new IClickState[]
				{
					new NormalAction( click1_0 )
				}
		);

		click2.SetKey(this, new IClickState[]
				{
					new UseAction( click2_0 )
				}
		);

		click3.SetKey(this, new IClickState[]
				{
					new ChangeAreaAction( click3_0 )
				}
		);


		click5.SetKey(this, new IClickState[]
				{
					new GetItemAction( click5_0 )
				}
		);
		SingletonMonoBehaviour<ItemManager>.Instance.SetItemById("lens", "GET_LENS1");
	}
}
