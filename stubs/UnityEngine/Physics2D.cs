// Stand-in for the game engine's 2D colliders: a box's size and offset, no physics.
namespace UnityEngine
{
	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;
	}
}
