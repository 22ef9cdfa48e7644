// Stand-in for the TouchScript package: the three gestures the scripts listen to, as components whose
// events the host raises, with the gesture itself as sender.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public abstract class Gesture : MonoBehaviour
	{
		public enum GestureState { Idle, Ended }

		public GestureState State { get; internal set; }

		/// <summary>Raises the gesture's event with the gesture as sender, in its Ended state.</summary>
		internal void Raise(EventHandler<EventArgs> handler)
		{
			State = GestureState.Ended;
			if (handler != null) handler(this, EventArgs.Empty);
			State = GestureState.Idle;
		}
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<EventArgs> Tapped;

		internal void Recognize() { Raise(Tapped); }
	}

	public class LongPressGesture : Gesture
	{
		public event EventHandler<EventArgs> LongPressed;

		internal void Recognize() { Raise(LongPressed); }
	}

	public class FlickGesture : Gesture
	{
		public event EventHandler<EventArgs> Flicked;

		public Vector2 ScreenFlickVector { get; private set; }

		internal void Recognize(Vector2 vector)
		{
			ScreenFlickVector = vector;
			Raise(Flicked);
		}
	}
}
