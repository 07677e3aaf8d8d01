// Stand-in for the Unity engine (not Unity's code): the host's side of the engine, for the start
// and the tests: a builder per level, the frame loop, object paths and touches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Scene
	{
		private class Pending
		{
			public Object target;
			public float time;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		private static List<Pending> destroyQueue = new List<Pending>();
		internal static int pendingLevel = -1;

		/// <summary>
		/// Builds level N into the empty scene.
		/// </summary>
		public static Action<int> builder;
		public static int loadedLevel = -1;

		internal static void DestroyLater(Object o, float t)
		{
			Pending p = new Pending();
			p.target = o;
			p.time = t;
			destroyQueue.Add(p);
		}

		/// <summary>
		/// Destroys every object of the scene, then builds the level.
		/// </summary>
		public static void Load(int level)
		{
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null)
					DestroyNow(o);
			destroyQueue.Clear();
			loadedLevel = level;
			Console.WriteLine("Level " + level);
			builder(level);
		}

		/// <summary>
		/// Takes the object out of the scene: it becomes a prefab, used only through Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject o)
		{
			o.inScene = false;
			objects.Remove(o);
			for (int i = 0; i < o.transform.childCount; i++)
				Prefab(o.transform.GetChild(i).gameObject);
			return o;
		}

		/// <summary>
		/// Each frame: Start on every component of an active object not yet started, then Update on
		/// the active ones, then what was destroyed goes and a loaded level comes.
		/// </summary>
		public static void RunFrames(int count)
		{
			for (int f = 0; f < count; f++)
			{
				List<Component> start;
				do
				{
					start = ActiveComponents(false);
					foreach (Component c in start)
					{
						if (c.started || !c.gameObject.active || c.destroyed)
							continue;
						c.started = true;
						c.Call("Start", null);
					}
				} while (start.Count > 0);
				foreach (Component c in ActiveComponents(true))
					if (c.gameObject.active && !c.destroyed)
						c.Call("Update", null);
				foreach (Pending p in destroyQueue.ToArray())
				{
					if (p.time > 0)
					{
						p.time -= Time.deltaTime;
						continue;
					}
					destroyQueue.Remove(p);
					DestroyNow(p.target);
				}
				Input.touches = new Touch[0];
				if (pendingLevel >= 0)
				{
					int level = pendingLevel;
					pendingLevel = -1;
					Load(level);
				}
			}
		}

		private static List<Component> ActiveComponents(bool started)
		{
			List<Component> list = new List<Component>();
			foreach (GameObject o in objects.ToArray())
				if (o.active)
					foreach (Component c in o.components)
						if (c.started == started)
							list.Add(c);
			return list;
		}

		private static void DestroyNow(Object o)
		{
			if (!o)
				return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c.gameObject.active)
					c.Call("OnDisable", null);
				c.Call("OnDestroy", null);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			foreach (Component c in go.ActiveComponents())
				c.Call("OnDisable", null);
			Forget(go);
			if (go.transform.parent != null)
				go.transform.parent = null;
		}

		private static void Forget(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				c.Call("OnDestroy", null);
				c.destroyed = true;
			}
			go.destroyed = true;
			go.inScene = false;
			objects.Remove(go);
			for (int i = 0; i < go.transform.childCount; i++)
				Forget(go.transform.GetChild(i).gameObject);
		}

		/// <summary>
		/// An object by its path of names from a root, "Root/Child/Grandchild", active or not.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject o in objects)
			{
				if (o.transform.parent != null || o.name != names[0])
					continue;
				Transform t = o.transform;
				for (int i = 1; i < names.Length && t != null; i++)
					t = t.FindChild(names[i]);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}

		public static List<GameObject> Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject o in objects)
				if (o.transform.parent == null)
					list.Add(o);
			return list;
		}

		/// <summary>
		/// A finger lifted from the screen during the next frame.
		/// </summary>
		public static void Touch()
		{
			Touch t = new Touch();
			t.phase = TouchPhase.Ended;
			Input.touches = new Touch[] { t };
		}

		/// <summary>
		/// SendMessage to every active object, as the engine does with OnApplicationPause.
		/// </summary>
		public static void Broadcast(string method, object value)
		{
			foreach (GameObject o in objects.ToArray())
				o.SendMessage(method, value);
		}
	}
}
