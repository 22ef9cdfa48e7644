/*
 * Lazy scene-singleton accessor: Instance finds an active object of type T and caches it per T.
 * When none exists, it logs an error and returns null.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T instance;

	public static T Instance
	{
		get
		{
			if (instance   == null)
			{
				instance   = (T) FindObjectOfType(typeof (T));
				if (instance   == null)
				{
					Debug.LogError("An instance of " + typeof (T) +
						" is needed in the scene, but there is none.");
				}
			}

			return instance;
		}
	}
}
