// Stand-in for Unity's 2D physics: a Rigidbody2D moves by its velocity each frame, under gravity
// -9.81 x gravityScale unless kinematic; colliders only say whether they are triggers and enabled.
// Collisions are not solved: Engine.Contact reports the bird's contacts.
namespace UnityEngine
{
	public enum ForceMode2D { Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force / mass;

		internal void Step()
		{
			if (isKinematic)
				return;
			velocity.y -= 9.81f * gravityScale * Time.deltaTime;
			transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public Transform transform;
		public ContactPoint2D[] contacts;

		internal Collision2D(GameObject receiver, GameObject other)
		{
			transform = other.transform;
			Vector3 away = receiver.transform.position - other.transform.position;
			float length = away.magnitude == 0 ? 1 : away.magnitude;
			contacts = new[] { new ContactPoint2D { normal = new Vector2(away.x / length, away.y / length) } };
		}
	}
}
