// Stand-in for the game engine's Transform and RectTransform: the parent/child tree, sibling order,
// Find by name or path, and plain position/rotation/scale values (no rendering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// Adds only the parent's position, so parent rotation and scale are ignored, unlike Unity,
		/// where a child's world position follows the parent's rotation and scale too.
		/// </summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// Returns and sets the local rotation unchanged, unlike Unity, where rotation is the world
		/// rotation made from every parent's.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Returns localScale alone, unlike Unity's lossyScale, which multiplies in every parent's
		/// scale; forward, up and right below are likewise fixed world axes that ignore rotation.
		/// </summary>
		public Vector3 lossyScale { get { return localScale; } }
		public Vector3 forward { get { return Vector3.forward; } }
		public Vector3 up { get { return Vector3.up; } }
		public Vector3 right { get { return Vector3.right; } }

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }

		public Transform root
		{
			get
			{
				var t = this;
				while (t._parent != null)
				{
					t = t._parent;
				}
				return t;
			}
		}

		/// <summary>Sets the parent with no lifecycle messages (building prefabs and copies).</summary>
		internal void parent_Set(Transform p)
		{
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == _parent)
			{
				return;
			}
			var go = gameObject;
			var wasActive = go.activeInHierarchy;
			var world = position;
			if (_parent != null)
			{
				_parent.children.Remove(this);
			}
			else
			{
				EngineLoop.RemoveRoot(go);
			}
			_parent = p;
			if (p != null)
			{
				p.children.Add(this);
				if (go.isAsset && !p.gameObject.isAsset)
				{
					go.isAsset = false;
				}
			}
			else if (!go.isAsset)
			{
				EngineLoop.AddRoot(go);
			}
			if (worldPositionStays)
			{
				position = world;
			}
			var isActive = go.activeInHierarchy;
			if (!wasActive && isActive)
			{
				EngineLoop.Activate(go);
			}
			else if (wasActive && !isActive)
			{
				EngineLoop.Deactivate(go);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return _parent == null ? 0 : _parent.children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (_parent == null)
			{
				return;
			}
			_parent.children.Remove(this);
			_parent.children.Insert(Math.Max(0, Math.Min(index, _parent.children.Count)), this);
		}

		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void DetachChildren()
		{
			foreach (var c in children.ToArray())
			{
				c.SetParent(null);
			}
		}

		public bool IsChildOf(Transform p)
		{
			for (var t = this; t != null; t = t._parent)
			{
				if (t == p)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Finds a child by name, or a descendant by path ("A/B").</summary>
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		public void Translate(Vector3 translation) { localPosition += translation; }
		public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// Both LookAt overloads do nothing in this stub, unlike Unity, which turns the transform
		/// to face the target.
		/// </summary>
		public void LookAt(Transform target) { }
		public void LookAt(Vector3 worldPosition) { }
		/// <summary>
		/// TransformPoint and InverseTransformPoint only add or subtract position, and
		/// TransformDirection returns its argument, unlike Unity, which also applies rotation (and
		/// scale for points).
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + p; }
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }
		public Vector3 TransformDirection(Vector3 d) { return d; }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }
		public enum Edge { Left, Right, Top, Bottom }

		public Vector2 anchoredPosition { get; set; }
		public Vector3 anchoredPosition3D { get { return anchoredPosition; } set { anchoredPosition = value; } }
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		/// <summary>
		/// offsetMin and offsetMax are plain values here, independent of sizeDelta and
		/// anchoredPosition, unlike Unity, where changing one changes the others.
		/// </summary>
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
		}

		/// <summary>
		/// Empty body in this stub, unlike Unity, which sets the anchors, position and size from
		/// the given parent edge.
		/// </summary>
		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size) { }

		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			var r = rect;
			var p = position;
			fourCornersArray[0] = p + new Vector3(r.xMin, r.yMin, 0);
			fourCornersArray[1] = p + new Vector3(r.xMin, r.yMax, 0);
			fourCornersArray[2] = p + new Vector3(r.xMax, r.yMax, 0);
			fourCornersArray[3] = p + new Vector3(r.xMax, r.yMin, 0);
		}

		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			var r = rect;
			fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0);
			fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0);
			fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0);
			fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0);
		}
	}
}
