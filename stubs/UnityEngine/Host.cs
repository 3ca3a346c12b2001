// Stand-in for the Unity engine: the host's own part, which Unity does without an API and which
// the example and the tests drive here. It holds the scene, runs the frame loop (Start, FixedUpdate
// on fixed steps of 0.02 s, Update, coroutines on game time, destruction at the end of the frame)
// and delivers taps, trigger entries and particle collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float fixedStep = 0.02f;
		// The live objects of the scene, in the order they were made. Prefabs are not among them.
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static double now;
		static double frameTime;
		static int frames, fixedSteps;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
			public int frame;
		}

		// A fresh start of the game: an empty scene at time 0, with empty prefs.
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			now = frameTime = 0;
			frames = fixedSteps = 0;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = null;
			Application.openedURLs.Clear();
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Input.tapped = Input.down = false;
		}

		// Takes an object out of the scene and keeps it as an asset, as a prefab is.
		public static GameObject Asset(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform)
				Asset(child.gameObject);
			return prefab;
		}

		public static void Frame(float deltaTime = 1f / 60)
		{
			double end = frameTime + deltaTime;
			while ((fixedSteps + 1) * (double)fixedStep <= end + 1e-6)
			{
				now = ++fixedSteps * (double)fixedStep;
				StartNew();
				CallAll("FixedUpdate");
			}
			now = frameTime = end;
			frames++;
			Input.down = Input.tapped;
			Input.tapped = false;
			StartNew();
			CallAll("Update");
			foreach (Routine r in routines.ToList())
				if (frames > r.frame && now >= r.wakeAt - 1e-6 && routines.Remove(r))
					Step(r);
			Input.down = false;
			foreach (GameObject g in doomed.ToList())
				Remove(g);
			doomed.Clear();
			StopInactiveCoroutines();
		}

		public static void Run(float seconds)
		{
			double end = frameTime + seconds;
			while (frameTime < end - 1e-6)
				Frame();
		}

		// A tap on the screen: Input.GetMouseButtonDown(0) is true in the next frame.
		public static void Tap(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.tapped = true;
		}

		// Two colliders meet: each object's scripts get OnTriggerEnter with the other's collider.
		public static void Trigger(GameObject a, GameObject b)
		{
			var ca = (Collider)a.GetComponent(typeof(Collider));
			var cb = (Collider)b.GetComponent(typeof(Collider));
			if (ca == null || cb == null)
				return;
			a.SendMessage("OnTriggerEnter", cb, SendMessageOptions.DontRequireReceiver);
			b.SendMessage("OnTriggerEnter", ca, SendMessageOptions.DontRequireReceiver);
		}

		public static void ParticleHit(GameObject target, GameObject particles)
		{
			target.SendMessage("OnParticleCollision", particles, SendMessageOptions.DontRequireReceiver);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		internal static void StopInactiveCoroutines()
		{
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static void Call(object target, MethodInfo method, object[] args)
		{
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Runs a coroutine to its next yield: WaitForSeconds wakes it on game time, anything else on
		// the next frame.
		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			var wait = r.body.Current as WaitForSeconds;
			r.wakeAt = wait == null ? 0 : now + wait.seconds;
			r.frame = frames;
			routines.Add(r);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}

		static void StartNew()
		{
			foreach (MonoBehaviour s in Scripts())
				if (!s.started && s.gameObject.activeInHierarchy)
				{
					s.started = true;
					MethodInfo start = Method(s, "Start");
					if (start != null)
						Call(s, start, null);
				}
		}

		static void CallAll(string name)
		{
			foreach (MonoBehaviour s in Scripts())
			{
				MethodInfo method = Method(s, name);
				if (s.started && method != null && s.gameObject.activeInHierarchy)
					Call(s, method, null);
			}
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform)
				Remove(child.gameObject);
		}
	}
}
