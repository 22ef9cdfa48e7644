// Stand-in for the Spine runtime (spine-csharp and spine-unity): no skeleton data and no drawing. An
// animation of any name raises Start when it is set and Complete after a fixed nominal length.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Animation
	{
		public string name;
	}

	public class EventData
	{
		public string Name { get; internal set; }
	}

	public class Event
	{
		public EventData Data { get; internal set; }
	}

	public class Skeleton
	{
		internal Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TrackEntry
	{
		public Animation animation;
		public float trackEnd;
		internal float animationLast = -1f;

		public int TrackIndex { get; internal set; }
		public bool Loop { get; internal set; }
		public float TrackTime { get; set; }
		public float AnimationEnd { get; set; }
	}

	public class AnimationState
	{
		/// <summary>How long every animation lasts, in seconds.</summary>
		internal const float NominalLength = 1f;

		public delegate void TrackEntryDelegate(TrackEntry trackEntry);
		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Spine.Event e);

		public event TrackEntryDelegate Start;
		public event TrackEntryDelegate Complete;
#pragma warning disable 67
		public event TrackEntryEventDelegate Event;
#pragma warning restore 67

		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var entry = new TrackEntry
			{
				animation = new Animation { name = animationName },
				TrackIndex = trackIndex,
				AnimationEnd = NominalLength,
				trackEnd = loop ? float.PositiveInfinity : NominalLength,
				Loop = loop
			};
			tracks[trackIndex] = entry;
			if (Start != null) Start(entry);
			return entry;
		}

		public void ClearTrack(int trackIndex) { tracks.Remove(trackIndex); }

		/// <summary>Complete fires each time a loop ends, or once when a one-shot reaches its end.</summary>
		internal void Update(float delta)
		{
			foreach (var entry in new List<TrackEntry>(tracks.Values))
			{
				float last = entry.animationLast;
				entry.TrackTime += delta;
				entry.animationLast = entry.TrackTime;
				bool complete = entry.Loop
					? (int)(entry.TrackTime / entry.AnimationEnd) > (int)(System.Math.Max(last, 0f) / entry.AnimationEnd)
					: entry.TrackTime >= entry.AnimationEnd && last < entry.AnimationEnd;
				if (complete && Complete != null && tracks.ContainsValue(entry)) Complete(entry);
			}
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonGraphic : UnityEngine.UI.Graphic
	{
		readonly AnimationState state = new AnimationState();
		readonly Skeleton skeleton = new Skeleton();

		public AnimationState AnimationState { get { return state; } }

		public Skeleton Skeleton { get { return skeleton; } }

		void Update() { state.Update(Time.deltaTime); }
	}

	public static class SkeletonExtensions
	{
		public static void SetColor(this Skeleton skeleton, Color color) { skeleton.color = color; }
	}
}
