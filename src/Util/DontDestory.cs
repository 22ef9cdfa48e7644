/*
 * On Awake, marks its GameObject to survive scene loads; the flag is always true here.
 */
using UnityEngine;

namespace Util
{
	public class DontDestory : MonoBehaviour
	{
		private bool dontDestoryOnLoad = true;

		private void Awake ()
		{
			if (dontDestoryOnLoad)
			{
				DontDestroyOnLoad (gameObject);
			}
		}
	}
}
