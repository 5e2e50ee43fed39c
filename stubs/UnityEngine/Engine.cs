// Stands in for the engine's player loop: the host calls Frame to run one frame and hands in BuildScene to make
// the scene that Application.LoadLevel asks for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> BuildScene;
		public static bool quit;
		internal static double clock;
		internal static string levelToLoad;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		internal static List<Invoke> invokes = new List<Invoke>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		internal class Invoke
		{
			public MonoBehaviour target;
			public string method;
			public double next;
			public float rate;
		}

		internal static List<Component> Live()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
		}

		public static void Frame(float seconds)
		{
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				objects.Clear();
				invokes.Clear();
				contacts.Clear();
				destroyed.Clear();
				if (BuildScene != null)
					BuildScene(level);
			}
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;

			List<Component> fresh = Live().Where(c => !c.started).ToList();
			foreach (Component c in fresh) {
				c.started = true;
				// Awake runs here at the next frame, together with Start; Unity calls it as soon
				// as an active object gets the component.
				Send(c, "Awake");
			}
			foreach (Component c in fresh)
				Send(c, "Start");

			foreach (Rigidbody2D rb in Live().OfType<Rigidbody2D>())
				rb.transform.position = rb.transform.position + new Vector3(rb.velocity.x, rb.velocity.y, 0) * Time.deltaTime;

			Collide();

			foreach (Component c in Live())
				Send(c, "Update");

			foreach (Invoke i in invokes.ToList()) {
				while (clock >= i.next) {
					Send(i.target, i.method);
					i.next += i.rate;
				}
			}

			// Only destroyed GameObjects leave the scene; a destroyed component stays, where Unity
			// would remove it.
			foreach (GameObject o in destroyed.OfType<GameObject>())
				objects.Remove(o);
			destroyed.Clear();
			invokes.RemoveAll(i => !objects.Contains(i.target.gameObject));
		}

		// Boxes that start to overlap each get OnCollisionEnter2D once, with the other's object.
		static void Collide()
		{
			// Any two overlapping boxes collide, with or without a Rigidbody2D; Unity needs a
			// non-kinematic body on one side.
			List<BoxCollider2D> boxes = Live().OfType<BoxCollider2D>().ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (Math.Abs(p.x - q.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(p.y - q.y) >= (a.size.y + b.size.y) / 2)
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					foreach (Component c in a.gameObject.components.ToList())
						Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					foreach (Component c in b.gameObject.components.ToList())
						Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			contacts = touching;
		}

		// Calls a message or invoked method by name, private or public, as the engine does.
		static void Send(Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
