// A stand-in for the Unity engine: objects, components and transforms, with no picture.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public override string ToString() {
			return name;
		}

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws here. Unity instead
		/// clones the component's object and returns the matching component. Only public fields are
		/// copied to the clone, while Unity also copies private serialized fields.
		/// </summary>
		public static Object Instantiate(Object original) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Copy(((GameObject)original).transform, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				foreach (System.Reflection.FieldInfo f in pair.Key.GetType().GetFields()) {
					object v = f.GetValue(pair.Key);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
					f.SetValue(pair.Value, v);
				}
			}
			copy.name = original.name + "(Clone)";
			List<GameObject> tree = Engine.Tree(copy);
			Engine.Change(tree, () => tree.ForEach(t => t.inScene = true));
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(Transform from, Dictionary<object, object> map) {
			GameObject g = new GameObject(from.gameObject.name);
			g.tag = from.gameObject.tag;
			g.activeSelf = from.gameObject.activeSelf;
			g.inScene = false;
			g.transform.localPosition = from.localPosition;
			g.transform.localRotation = from.localRotation;
			g.transform.localScale = from.localScale;
			map[from.gameObject] = g;
			map[from] = g.transform;
			foreach (Component c in from.gameObject.components) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in from.children) {
				Transform t = Copy(child, map).transform;
				t.parentTransform = g.transform;
				g.transform.children.Add(t);
			}
			return g;
		}

		/// <summary>
		/// Destruction takes effect at once here, unlike Unity, which waits until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject g = obj as GameObject;
			if (g == null) {
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			List<GameObject> tree = Engine.Tree(g);
			Engine.Change(tree, () => {
				foreach (GameObject t in tree) {
					t.inScene = false;
					Engine.objects.Remove(t);
				}
			});
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		public static Object[] FindObjectsOfType(System.Type type) {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal bool inScene = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public bool active {
			get { return activeSelf; }
			set { Engine.Change(Engine.Tree(this), () => activeSelf = value); }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Finds an active object by name, or by a "Parent/Child" path whose names are the object's
		/// own and its parents' upward.
		/// </summary>
		public static GameObject Find(string path) {
			string[] names = path.Split('/');
			foreach (GameObject g in Engine.objects) {
				if (!g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == names[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0) return g;
			}
			return null;
		}

		public void SendMessage(string methodName) {
			if (Engine.Send(this, methodName) == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set { Engine.Change(new Behaviour[] { this }.OfType<MonoBehaviour>(), () => isEnabled = value); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			// Only world position and rotation are kept here. Unity's parent setter also adjusts
			// the local scale to keep the world scale where it can.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 p = localRotation * Vector3.Scale(localScale, point) + localPosition;
			return parent == null ? p : parent.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}
}
