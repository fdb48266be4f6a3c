// A stand-in for the Unity engine, not the engine: the player loop (scenes, frames, messages,
// triggers, clicks) and the services the scripts call (Time, Resources, Application, GUI). It
// has no gravity, forces or rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the engine does between the scripts: the example drives it.</summary>
	public static class Engine
	{
		const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static List<string> labels = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static double elapsed;

		/// <summary>The live objects of the scene.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>The GUI labels of the last frame.</summary>
		public static IReadOnlyList<string> Labels { get; private set; } = new List<string>();

		/// <summary>Registers a scene of the build: build makes its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Takes an object and its children out of the scene: a prefab, only copied by Instantiate.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			foreach (GameObject o in Hierarchy(prefab))
				objects.Remove(o);
		}

		internal static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Console.Error.WriteLine("Error: scene '" + name + "' is not in the build; nothing was loaded.");
				return;
			}
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			destroying.Clear();
			build();
		}

		/// <summary>Runs frames for the given seconds, at least one.</summary>
		public static void Run(float seconds)
		{
			for (int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime)); frames > 0; frames--)
				Frame();
		}

		/// <summary>Sends OnMouseDown to the object whose non-trigger collider holds the point inside.</summary>
		public static void Click(Vector3 point)
		{
			Collider hit = Colliders().FirstOrDefault(c => !c.collider.isTrigger && Overlap(c.min, c.max, point, point)).collider;
			if (hit != null)
				Send(hit.gameObject, "OnMouseDown");
		}

		static void Frame()
		{
			elapsed += FrameTime;
			Time.time = (float)elapsed;
			Time.deltaTime = FrameTime;
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().FindAll(b => !b.started)).Count > 0)
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Send(b, "Start");
				}
			Triggers();
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "Update");
			labels = new List<string>();
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "OnGUI");
			Labels = labels;
			foreach (GameObject gone in destroying.SelectMany(Hierarchy).ToList())
			{
				gone.destroyed = true;
				objects.Remove(gone);
			}
			destroying.Clear();
		}

		// Each trigger gets OnTriggerEnter for a collider that begins to overlap it, and
		// OnTriggerExit when the overlap ends, unless the other one was destroyed. Boxes are
		// sorted into unit squares of x and y, so a trigger meets only the boxes near it.
		static void Triggers()
		{
			var squares = new Dictionary<(int, int), List<(Collider collider, Vector3 min, Vector3 max)>>();
			var colliders = Colliders();
			foreach (var box in colliders)
				foreach (var square in Squares(box.min, box.max))
				{
					if (!squares.ContainsKey(square))
						squares[square] = new List<(Collider, Vector3, Vector3)>();
					squares[square].Add(box);
				}
			var now = new List<Collider>();
			foreach (var trigger in colliders.Where(c => c.collider.isTrigger))
			{
				GameObject owner = trigger.collider.gameObject;
				now.Clear();
				foreach (var square in Squares(trigger.min, trigger.max))
					foreach (var c in squares[square])
						if (c.collider != trigger.collider && Overlap(c.min, c.max, trigger.min, trigger.max) && !InParentChain(c.collider.gameObject, owner) && !now.Contains(c.collider))
							now.Add(c.collider);
				HashSet<Collider> before = trigger.collider.touching;
				if (now.Count == before.Count && now.TrueForAll(before.Contains))
					continue;
				trigger.collider.touching = new HashSet<Collider>(now);
				foreach (Collider c in now.Where(c => !before.Contains(c)))
					Send(owner, "OnTriggerEnter", c);
				foreach (Collider c in before.Where(c => !now.Contains(c) && !c.gameObject.destroyed))
					Send(owner, "OnTriggerExit", c);
			}
		}

		static IEnumerable<(int, int)> Squares(Vector3 min, Vector3 max)
		{
			for (int x = (int)Math.Floor(min.x); x <= (int)Math.Floor(max.x); x++)
				for (int y = (int)Math.Floor(min.y); y <= (int)Math.Floor(max.y); y++)
					yield return (x, y);
		}

		static List<(Collider collider, Vector3 min, Vector3 max)> Colliders()
		{
			var boxes = new List<(Collider, Vector3, Vector3)>();
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in o.components.OfType<Collider>())
				{
					Vector3 middle = o.transform.position, half = c.size * .5f;
					boxes.Add((c, middle - half, middle + half));
				}
			return boxes;
		}

		static bool Overlap(Vector3 min1, Vector3 max1, Vector3 min2, Vector3 max2)
		{
			return min1.x < max2.x && min2.x < max1.x && min1.y < max2.y && min2.y < max1.y && min1.z < max2.z && min2.z < max1.z;
		}

		static bool InParentChain(GameObject o, GameObject child)
		{
			for (Transform t = child.transform; t != null; t = t.parent)
				if (t.gameObject == o)
					return true;
			return false;
		}

		static IEnumerable<GameObject> Hierarchy(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Hierarchy(c.gameObject)));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Send(GameObject target, string message, params object[] args)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				Send(b, message, args);
		}

		// Calls the script's method of that name, whatever its access; an exception is printed.
		static void Send(MonoBehaviour target, string message, params object[] args)
		{
			if (target.gameObject.destroyed)
				return;
			var key = (target.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class TextAsset : Object
	{
		internal TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	public static class Resources
	{
		/// <summary>A TextAsset read from Resources/&lt;path&gt;.txt beside the build, or null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}
	}

	public static class Application
	{
		/// <summary>Replaces the live scene with the registered scene of that name.</summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Engine.labels.Add(text);
		}
	}
}
