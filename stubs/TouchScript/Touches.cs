// Stand-in for the TouchScript input library's touch manager: touches begun, moved and ended by
// code (the INTERNAL_* calls the automation's drag and drop makes), handed to the scene's active
// press, pan and release gestures on the manager's next Update. There is no hit test: every
// active gesture hears every touch.
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;

namespace TouchScript
{
	public interface ITouch
	{
		int Id { get; }
		Vector2 Position { get; }
	}

	public interface ITouchManager
	{
		IList<ITouch> ActiveTouches { get; }
	}

	public static class TouchManager
	{
		static TouchManagerInstance instance;

		/// <summary>The scene's touch manager; made on first use.</summary>
		public static ITouchManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject("TouchManager").AddComponent<TouchManagerInstance>();
				}
				return instance;
			}
		}
	}

	public class TouchManagerInstance : MonoBehaviour, ITouchManager
	{
		class TouchPoint : ITouch
		{
			public int Id { get; set; }
			public Vector2 Position { get; set; }
			public Vector2 Previous;
			public bool Began, Moved, Ended, Panning;
		}

		readonly List<TouchPoint> touches = new List<TouchPoint>();
		int nextId;

		public IList<ITouch> ActiveTouches { get { return touches.Where(t => !t.Ended).Cast<ITouch>().ToList(); } }

		public ITouch INTERNAL_BeginTouch(Vector2 position)
		{
			var touch = new TouchPoint { Id = nextId++, Position = position, Previous = position, Began = true };
			touches.Add(touch);
			return touch;
		}

		public void INTERNAL_MoveTouch(int id, Vector2 position)
		{
			var touch = touches.FirstOrDefault(t => t.Id == id);
			if (touch != null)
			{
				touch.Position = position;
				touch.Moved = true;
			}
		}

		public void INTERNAL_EndTouch(int id)
		{
			var touch = touches.FirstOrDefault(t => t.Id == id);
			if (touch != null)
			{
				touch.Ended = true;
			}
		}

		/// <summary>
		/// Hands what changed since the last update to the gestures: a begun touch presses, a moved
		/// one pans (PanStarted on its first move), an ended one releases.
		/// </summary>
		public void Update()
		{
			var gestures = FindObjectsOfType<Gesture>().Where(g => g.isActiveAndEnabled).ToArray();
			foreach (var touch in touches.ToArray())
			{
				if (touch.Began)
				{
					touch.Began = false;
					foreach (var g in gestures.OfType<PressGesture>()) g.Press(touch.Position);
				}
				if (touch.Moved && touch.Position != touch.Previous)
				{
					foreach (var g in gestures.OfType<PanGesture>()) g.Pan(touch.Position, !touch.Panning);
					touch.Panning = true;
					touch.Previous = touch.Position;
				}
				touch.Moved = false;
				if (touch.Ended)
				{
					touches.Remove(touch);
					foreach (var g in gestures.OfType<ReleaseGesture>()) g.Release(touch.Position);
				}
			}
		}
	}
}
