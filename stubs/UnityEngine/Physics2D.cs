// Stand-in for the game engine's box colliders (2D and 3D): a box's size and offset, no physics.
namespace UnityEngine
{
	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}
}
