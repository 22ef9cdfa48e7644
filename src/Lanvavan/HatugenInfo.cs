/*
 * Pairs an id with an array of string values; the constructor stores both references as given,
 * with no copying or checks.
 */
using UnityEngine;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
	public class HatugenInfo
	{
		public string id;
		public string[] values;

		public HatugenInfo(string id, string[] values)
		{
			this.id = id;
			this.values = values;
		}
	}
}
