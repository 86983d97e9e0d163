// A stand-in for the Unity engine: cameras, sound, lights and renderers, with no picture and no
// sound; they hold their state.
namespace UnityEngine {

	public class Camera : Behaviour {
		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) {
					Camera c = g.GetComponent<Camera>();
					if (g.tag == "MainCamera" && g.activeInHierarchy && c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Orthographic: the screen point is the world point less the camera's position.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			return position - transform.position;
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 p = transform.position;
			return new Ray(new Vector3(position.x + p.x, position.y + p.y, p.z), new Vector3(0, 0, 1));
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Light : Behaviour {
	}

	public class Renderer : Component {
		public bool enabled = true;
	}
}
