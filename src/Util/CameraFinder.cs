/*
 * On Start, points the Canvas on this GameObject at Camera.main, then destroys the GameObject of
 * the placeholder DisposeCamera.
 */
using UnityEngine;

namespace Util
{
	public class CameraFinder : MonoBehaviour
	{
		/// <summary>
		/// ダミーのカメラオブジェクトです。削除される予定です。
		/// </summary>
		public Camera DisposeCamera;

		/// <summary>
		/// Canvasを操作する
		/// </summary>
		private Canvas _canvas;

		void Start()
		{
			Debug.Log("<color=red>CameraFinder::Start</color>");
			_canvas = GetComponent<Canvas> ();
			//WorldSpaceならcanvasにカメラを設定するのだ。
			_canvas.worldCamera = Camera.main;
			Destroy (DisposeCamera.gameObject);
		}
	}
}
