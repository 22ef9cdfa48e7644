/*
 * Holds one chat entry as an id plus its command fields, both stored by the constructor as public
 * fields.
 */
using UnityEngine;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
	public class ChatInfo
	{
		public string id;
		public string[] com;

		public ChatInfo(string id, string[] com)
		{
			this.id = id;
			this.com = com;
		}
	}
}
