/*
 * Member record marked serializable for Unity. It extends SimpleInfo with a font name, a color
 * string and a leader flag, after the base constructor has filled the shared fields.
 */
using UnityEngine;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
    [System.Serializable]
    public class MemberInfo : SimpleInfo
	{
		public string font;
		public string color;
		public bool leader;

        public MemberInfo(string id, string canvas, string name, string desc, bool recycle, string font, string color, bool leader) : base(id, canvas, name, desc, recycle)
		{
			this.font = font;
			this.color = color;
			this.leader = leader;
		}
	}
}
