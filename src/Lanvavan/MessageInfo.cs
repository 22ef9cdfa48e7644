/*
 * Two plain message records. MessageInfo carries an id, a message, a second messageUse text and a
 * string-to-string dictionary named asobi. SystemMessageInfo carries only an id and a message.
 * Both constructors store the given references unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 0168	// 変数が宣言されているが、使用されていません。
#pragma warning disable 0219	// 変数が代入されていますが、その値は使用されません。
#pragma warning disable 0414	// 初期化されましたが、その値は使用されていません。

namespace Lanvavan
{
    public class MessageInfo
	{
        public string id;

        public string message;

        public string messageUse;

        public Dictionary<string, string> asobi;

        public MessageInfo(string id, string message, string messageUse, Dictionary<string, string> asobi)
		{
			this.id = id;
			this.message = message;
			this.messageUse = messageUse;
			this.asobi = asobi;
		}
	}

    public class SystemMessageInfo
	{
        public string id;

        public string message;

        public SystemMessageInfo(string id, string message)
		{
			this.id = id;
			this.message = message;
		}
	}
}
