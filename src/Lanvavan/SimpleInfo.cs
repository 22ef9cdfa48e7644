/*
 * Base record for items and members, marked serializable for Unity. One constructor sets id,
 * canvas, name, desc and recycle together, and all of them stay public for direct reads and
 * writes.
 */
using UnityEngine;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
	[System.Serializable]
	public class SimpleInfo
	{
		public string id;
		public string canvas;
		public string name;
		public string desc;
		public bool recycle;

		public SimpleInfo(string id, string canvas, string name, string desc, bool recycle)
			{
				this.id = id;
				this.canvas = canvas;
				this.name = name;
				this.desc = desc;
				this.recycle = recycle;
			}
	}
}
