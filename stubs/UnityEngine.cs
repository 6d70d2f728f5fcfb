// Stands in for the Unity engine, which can't run here: what the scripts and the start call, and a frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public record struct Vector2(float x, float y) {
		public static readonly Vector2 right = new(1, 0), zero = new(0, 0);
		public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		/// <summary>
		/// Prints only x and y, with at most two decimals; Unity's Vector3 also prints z.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f < 0 ? -1 : 1;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name, which ends Level.Play's input loop; Unity loads the scene.
		/// </summary>
		public static void LoadLevel(string name) => loadedLevelName = name;
	}

	public enum KeyCode { Space, T }

	public static class Input {
		public static float axis;
		public static KeyCode? key;
		/// <summary>
		/// The axis name is ignored here and the value is what Level.Play last set; Unity reads the
		/// named axis.
		/// </summary>
		public static float GetAxis(string name) => axis;
		public static bool GetKeyDown(KeyCode k) => key == k;
	}

	public static class LayerMask {
		public static int NameToLayer(string name) => name == "Ground" ? 8 : -1;
	}

	public static class Physics2D {
		/// <summary>
		/// Ignores start, testing only whether end lies in an active box on a layer in the mask;
		/// Unity casts along the whole line.
		/// </summary>
		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) => Loop.Boxes().Any(g => (layerMask >> g.layer & 1) == 1 && Loop.Near(g.transform, end, 0, 0));
	}

	public class WaitForSeconds {
		public float until;
		public WaitForSeconds(float seconds) => until = Loop.time + seconds;
	}

	public class Object {
		/// <summary>
		/// Removes at once, whereas Unity destroys at the end of the frame.
		/// </summary>
		public static void Destroy(GameObject g) => Loop.scene.Remove(g);
	}

	public class GameObject : Object {
		public string name, tag;
		public int layer;
		public bool activeSelf = true;
		public List<Component> components = new();
		public GameObject(string name) { this.name = name; AddComponent<Transform>(); Loop.scene.Add(this); }
		public Transform transform => (Transform)components[0];
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;
		public void SetActive(bool value) {
			activeSelf = value;
			if(!value) Loop.routines.RemoveAll(r => r.b.gameObject == this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition, localScale, eulerAngles;
		public Vector3 position { get => parent == null ? localPosition : parent.position + localPosition; set => localPosition = value; }
		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
		/// <summary>
		/// Throws when no child has the name; Unity returns null.
		/// </summary>
		public Transform Find(string name) => Loop.scene.First(g => g.transform.parent == this && g.name == name).transform;
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { if(routine.MoveNext()) Loop.routines.Add((this, routine)); }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public void AddForce(Vector2 force) => velocity = new(velocity.x + force.x * Loop.step, velocity.y + force.y * Loop.step);
	}

	public class BoxCollider2D : Component { }
	public class Collision2D { public GameObject gameObject; }
	public class Animator : Component { }
	public class AudioClip { }

	public static class Loop {
		public const float step = 0.02f;
		public static float time;
		public static List<GameObject> scene = new();
		public static List<(MonoBehaviour b, IEnumerator e)> routines = new();
		public static HashSet<(GameObject, GameObject)> touching = new();

		public static void Send(GameObject g, string message, params object[] args) {
			foreach(var c in g.components.ToArray())
				c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}

		public static void Send(string message) {
			foreach(var g in scene.Where(g => g.activeSelf).ToArray()) Send(g, message);
		}

		public static List<GameObject> Boxes() => scene.Where(g => g.activeSelf && g.GetComponent<BoxCollider2D>() != null).ToList();

		public static bool Near(Transform t, Vector2 p, float w, float h) => Mathf.Abs(p.x - t.position.x) <= (Mathf.Abs(t.localScale.x) + w) / 2 && Mathf.Abs(p.y - t.position.y) <= (t.localScale.y + h) / 2;

		public static void Frame() {
			Send("FixedUpdate");
			var boxes = Boxes();
			foreach(var g in boxes)
				if(g.GetComponent<Rigidbody2D>() is { } body) {
					var t = g.transform;
					float half = t.localScale.y / 2, bottom = t.position.y - half;
					if(!body.isKinematic) body.velocity.y -= 9.81f * step;
					t.position += body.velocity * step;
					if(body.isKinematic) continue;
					foreach(var o in boxes.Where(o => o != g)) {
						var p = o.transform;
						float top = p.position.y + p.localScale.y / 2;
						// a falling body lands on a box and stops
						if(bottom > top - 0.1f && Near(p, new(t.position.x, t.position.y - half), Mathf.Abs(t.localScale.x) - 0.01f, 0)) {
							t.position = new(t.position.x, top + half, 0);
							body.velocity = Vector2.zero;
						}
						if(!Near(p, t.position, Mathf.Abs(t.localScale.x) + 0.02f, t.localScale.y + 0.02f))
							touching.Remove((g, o));
						else if(touching.Add((g, o))) {
							Send(g, "OnCollisionEnter2D", new Collision2D { gameObject = o });
							Send(o, "OnCollisionEnter2D", new Collision2D { gameObject = g });
						}
					}
				}
			Send("Update");
			foreach(var r in routines.ToArray())
				if(routines.Contains(r) && (r.e.Current is not WaitForSeconds w || w.until <= time) && !r.e.MoveNext())
					routines.Remove(r);
			time += step;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
