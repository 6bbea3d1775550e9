// Stand-in for Unity's built-in components: colliders, bodies, navigation, camera, audio and text.
using System.Linq;

namespace UnityEngine {
	// A box of the given size around the object's position (plus center).
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min(Vector3 at) => at + center - size / 2;
		internal Vector3 Max(Vector3 at) => at + center + size / 2;
		internal bool Overlaps(Collider other, Vector3 at) {
			Vector3 a0 = Min(at), a1 = Max(at), b0 = other.Min(other.transform.position), b1 = other.Max(other.transform.position);
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}
	}

	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion) {
			Vector3 from = transform.position, to = from + motion;
			isGrounded = false;
			if (motion.y < 0) {
				foreach (var c in Host.LiveComponents().OfType<Collider>()) {
					if (c == this || c.isTrigger || !Overlaps(c, to)) continue;
					float top = c.Max(c.transform.position).y;
					if (Min(from).y >= top - 0.01f) {
						to.y = top - center.y + size.y / 2;
						isGrounded = true;
					}
				}
			}
			transform.position = to;
		}

		public void SimpleMove(Vector3 speed) => Move(new Vector3(speed.x, -9.81f, speed.z) * Time.deltaTime);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;
	}

	// Walks straight toward its destination at its speed.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		bool hasDestination;
		Vector3 target;
		public Vector3 destination { get => target; set { target = value; hasDestination = true; } }

		void Update() {
			if (!hasDestination) return;
			Vector3 d = target - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? target : transform.position + Vector3.Normalize(d) * step;
		}
	}

	public class Camera : Behaviour {
		public static Camera main => Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play() { }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIText : Behaviour {
		public string text;
	}
}
