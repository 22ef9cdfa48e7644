/*
 * Item record marked serializable for Unity. It adds a union flag to the shared id, canvas, name,
 * desc and recycle fields set by SimpleInfo.
 */
using UnityEngine;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
    [System.Serializable]
    public class ItemInfo : SimpleInfo
	{
		public bool union;

        public ItemInfo(string id, string canvas, string name, string desc, bool recycle, bool union) : base(id, canvas, name, desc, recycle)
		{
			this.union = union;
		}
	}
}
