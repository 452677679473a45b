// Stand-in for the Unity engine's player: the scene list, the player loop, what the screen shows.
// Host side: the example and the tests drive it as Unity would; the scripts never call it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float time, rate;
		}

		/// <summary>The build's scenes in order, each with the builder that makes its objects.</summary>
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static Action<string> logged;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<Drawn> screen = new List<Drawn>();
		public static int loadedLevel;
		public static bool quit;

		internal static KeyCode? key;
		internal static (float x, float y)? click;
		internal static List<Drawn> drawing = new List<Drawn>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static int? pendingScene;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Key(KeyCode given) => key = given;
		public static void Click(float x, float y) => click = (x, y);

		/// <summary>Takes the object out of the scene: a prefab does not run and no search finds it.</summary>
		public static GameObject Prefab(GameObject obj)
		{
			scene.Remove(obj);
			return obj;
		}

		public static IEnumerable<GameObject> Active() => scene.Where(o => o.active).ToArray();
		internal static IEnumerable<Collider> Colliders() => Active().SelectMany(o => o.components.OfType<Collider>());
		static MonoBehaviour[] Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		/// <summary>Starts afresh: no scene, no time passed, preferences read again.</summary>
		public static void Reset()
		{
			scene.Clear();
			invokes.Clear();
			destroys.Clear();
			log.Clear();
			Time.time = 0;
			quit = false;
			pendingScene = null;
			PlayerPrefs.Forget();
		}

		public static void Load(int index)
		{
			foreach (var obj in scene.ToArray())
				Gone(obj);
			invokes.Clear();
			touching.Clear();
			loadedLevel = index;
			Log($"Loaded scene {index} ({scenes[index].name})");
			scenes[index].build();
		}

		/// <summary>One frame: Awake, Start, Update, invokes, physics, OnGUI, destroys, then a pending level load.</summary>
		public static void Frame()
		{
			foreach (var behaviour in Behaviours().Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (var behaviour in Behaviours().Where(b => b.enabled))
				Send(behaviour, "Update");
			foreach (var invocation in invokes.ToArray().Where(i => i.time <= Time.time))
			{
				if (!invokes.Contains(invocation))
					continue;
				if (!invocation.behaviour.destroyed)
					Send(invocation.behaviour, invocation.method);
				if (invocation.rate > 0 && !invocation.behaviour.destroyed)
					invocation.time += invocation.rate;
				else
					invokes.Remove(invocation);
			}
			Move();
			drawing = new List<Drawn>();
			foreach (var behaviour in Behaviours().Where(b => b.enabled))
				Send(behaviour, "OnGUI");
			screen = drawing;
			key = null;
			click = null;
			foreach (var destroy in destroys.ToArray().Where(d => d.time <= Time.time))
			{
				destroys.Remove(destroy);
				Gone(destroy.obj);
			}
			if (pendingScene is int next)
			{
				pendingScene = null;
				Load(next);
			}
			Time.time += Time.deltaTime;
		}

		static void Move()
		{
			foreach (var body in Active().SelectMany(o => o.components.OfType<Rigidbody>()))
			{
				var step = body.velocity * Time.deltaTime;
				if (step.magnitude == 0)
					continue;
				if (Physics.Raycast(body.transform.position, step, out _, step.magnitude))
					body.velocity = default;
				else
					body.transform.position = body.transform.position + step;
			}
			var colliders = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
				foreach (var b in colliders)
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
						Send(a.gameObject, "OnTriggerEnter", b);
			touching = now;
		}

		static void Gone(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component part)
				part.gameObject.components.Remove(part);
			else if (obj is GameObject gameObject)
			{
				scene.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
		}

		internal static void Send(GameObject target, string method, object value)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray())
				Send(behaviour, method, value);
		}

		/// <summary>Calls the script's method of that name, public or not; what it throws is logged, as Unity does.</summary>
		static void Send(MonoBehaviour target, string method, params object[] args)
		{
			var key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out var found))
				methods[key] = found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null || found.GetParameters().Length != args.Length)
				return;
			try
			{
				found.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void Log(string line)
		{
			log.Add(line);
			logged?.Invoke(line);
		}
	}
}
