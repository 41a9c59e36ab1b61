// A plain stand-in for the Unity engine, which cannot run here: the values, renderers, sound and
// navigation that the scripts use. There is no renderer, sound or navmesh: each keeps its settings,
// and the agent walks straight to its destination.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray {
	}

	public struct RaycastHit {
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
	}

	public class NavMeshPath {
	}

	public class NavMeshAgent : Behaviour {

		public float speed = 3.5f;

		Vector3 destination;
		bool moving;

		public bool SetDestination(Vector3 target) {
			destination = target;
			moving = true;
			return true;
		}

		// Each frame the agent moves its object straight toward the destination at speed units a second.
		void Update() {
			if (!moving)
				return;
			Vector3 from = transform.position;
			float distance = Vector3.Distance(from, destination);
			float step = speed * Engine.frameTime;
			if (distance <= step) {
				transform.position = destination;
				moving = false;
				return;
			}
			float part = step / distance;
			transform.position = new Vector3(from.x + (destination.x - from.x) * part, from.y + (destination.y - from.y) * part, from.z + (destination.z - from.z) * part);
		}
	}
}
