// Stand-in for Unity's engine: the host side that Unity itself would be. It keeps the objects of
// the loaded level and runs frames: Awake, Start, trigger messages, Update, coroutines and level
// loads, as the game's scripts expect them. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The objects of the loaded level, inactive ones too.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>The host lays out level n here: its objects, components and fields.</summary>
		public static Action<int> buildLevel;

		internal static int? pendingLevel;
		const float physicsStep = 0.02f;
		static float physicsTime;
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public float wait;
		}

		public static void LoadLevel(int index)
		{
			objects.Clear();
			touching.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			buildLevel(index);
		}

		/// <summary>
		/// One frame of Time.deltaTime with these keys held: Awake and Start where due, trigger
		/// messages once for each 0.02 s physics step that falls in the frame (none or several when
		/// the frame is shorter or longer), Update, the coroutines started before this frame whose
		/// wait is over, then a level load if one was asked for.
		/// </summary>
		public static void Frame(params KeyCode[] keys)
		{
			Input.before = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			var waiting = routines.ToList();
			Wake();
			var scripts = Active<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
			{
				script.started = true;
				Call(script, "Start", null);
			}
			for (physicsTime += Time.deltaTime; physicsTime > physicsStep - 1e-4f; physicsTime -= physicsStep)
				Triggers();
			foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
				Call(script, "Update", null);
			foreach (var routine in waiting)
			{
				routine.wait -= Time.deltaTime;
				if (routine.wait > 1e-4f)
					continue;
				routines.Remove(routine);
				Step(routine);
			}
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		internal static IEnumerable<T> Active<T>() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

		internal static void Wake()
		{
			foreach (var script in Active<MonoBehaviour>().Where(s => !s.awoken).ToList())
			{
				script.awoken = true;
				Call(script, "Awake", null);
			}
		}

		/// <summary>Pairs of overlapping boxes, at least one a trigger, get Enter once, Stay each frame, Exit on parting.</summary>
		static void Triggers()
		{
			var boxes = Active<BoxCollider>().ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in now)
			{
				if (!touching.Contains((a, b)))
					Both(a, b, "OnTriggerEnter");
				Both(a, b, "OnTriggerStay");
			}
			foreach (var (a, b) in touching.Except(now))
				Both(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Both(BoxCollider a, BoxCollider b, string message)
		{
			Send(a.gameObject, message, b);
			Send(b.gameObject, message, a);
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 gap = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}

		internal static void Send(GameObject target, string message, object argument)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				if (target.activeInHierarchy)
					Call(script, message, argument);
		}

		/// <summary>Calls the message by name, private or inherited, the most derived one winning.</summary>
		internal static object Call(MonoBehaviour script, string message, object argument)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var type = script.GetType(); type != null; type = type.BaseType)
			{
				var method = type.GetMethod(message, flags);
				if (method != null)
					return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
						method.GetParameters().Length == 0 ? null : new[] { argument }, null);
			}
			return null;
		}

		/// <summary>Runs the routine up to its first yield at once.</summary>
		internal static void StartCoroutine(IEnumerator body) => Step(new Routine { body = body });

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add(routine);
		}
	}
}
