// Stand-in for the Unity engine: time, prefs, application, screen, input, camera and physics, with
// only the members that the scripts, the example and the tests call. There is no device here: a
// loaded level and an opened URL are recorded, and the camera is orthographic, looking along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// Game time; during FixedUpdate, the time of the fixed step.
		public static float time { get { return (float)Host.now; } }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static readonly List<string> openedURLs = new List<string>();

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Input
	{
		internal static bool tapped, down;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}
	}

	public class Camera : Behaviour
	{
		// Half the height of the view, in world units.
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => (Camera)o.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray(transform.position + offset * unitsPerPixel, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = (position - transform.position) * (1 / unitsPerPixel);
			return new Vector3(offset.x + Screen.width / 2f, offset.y + Screen.height / 2f, (position - transform.position).z);
		}
	}

	public static class Physics
	{
		// Tests the ray against the active colliders, each a box around its object, and gives the
		// nearest hit in front of the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			foreach (GameObject o in Host.objects)
			{
				var box = (Collider)o.GetComponent(typeof(Collider));
				if (box == null || !o.activeInHierarchy)
					continue;
				Vector3 min = o.transform.position - box.size * 0.5f, max = o.transform.position + box.size * 0.5f;
				float near = 0, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (ray.direction[i] == 0)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i])
							near = float.PositiveInfinity;
						continue;
					}
					float a = (min[i] - ray.origin[i]) / ray.direction[i], b = (max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
