// Stand-in for UnityEngine.Collision and ContactPoint (Unity engine): what OnCollisionEnter/Stay/Exit receive.
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }

		public Vector3 point { get; private set; }
		// Points from the other collider towards the one receiving the message.
		public Vector3 normal { get; private set; }
	}

	public class Collision
	{
		internal Collision(Collider other, Vector3 relativeVelocity, ContactPoint[] contacts)
		{
			collider = other;
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts;
		}

		public Collider collider { get; private set; }
		public ContactPoint[] contacts { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { Rigidbody rb = rigidbody; return rb != null ? rb.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}
}
