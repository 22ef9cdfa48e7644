// Stand-in for the TouchScript package: the three gestures the scripts listen to, as components whose
// events the host raises, with the gesture itself as sender.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public abstract class Gesture : MonoBehaviour
	{
		public enum GestureState { Idle, Possible, Began, Changed, Ended, Cancelled, Failed }

		public GestureState State { get; internal set; }
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<EventArgs> Tapped;

		internal void Recognize()
		{
			State = GestureState.Ended;
			if (Tapped != null) Tapped(this, EventArgs.Empty);
			State = GestureState.Idle;
		}
	}

	public class LongPressGesture : Gesture
	{
		public event EventHandler<EventArgs> LongPressed;

		internal void Recognize()
		{
			State = GestureState.Ended;
			if (LongPressed != null) LongPressed(this, EventArgs.Empty);
			State = GestureState.Idle;
		}
	}

	public class FlickGesture : Gesture
	{
		public event EventHandler<EventArgs> Flicked;

		public Vector2 ScreenFlickVector { get; private set; }

		internal void Recognize(Vector2 vector)
		{
			ScreenFlickVector = vector;
			State = GestureState.Ended;
			if (Flicked != null) Flicked(this, EventArgs.Empty);
			State = GestureState.Idle;
		}
	}
}
