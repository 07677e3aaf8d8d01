// Stand-in for the Unity engine (not Unity's code): the base object, components and behaviours,
// written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copy that
		/// point into the original point into the copy. The copy is named "NAME(Clone)".
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(map, null);
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if (c == null)
					continue;
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(c) as Object;
						if (!ReferenceEquals(v, null) && map.ContainsKey(v))
							f.SetValue(c, map[v]);
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.Register();
			foreach (Component c in copy.ActiveComponents())
				c.Call("OnEnable", null);
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame (or after t seconds of frames).
		/// </summary>
		public static void Destroy(Object o)
		{
			Destroy(o, 0);
		}

		public static void Destroy(Object o, float t)
		{
			if (o)
				Scene.DestroyLater(o, t);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;
		private static Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent(typeof(T)) as T;
		}

		public ParticleEmitter particleEmitter
		{
			get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; }
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}

		/// <summary>
		/// Calls the named method of this component (public or not, with no argument or one; for the
		/// start, an object[] gives several); false when it has none.
		/// </summary>
		internal bool Call(string method, object arg)
		{
			object[] many = arg as object[];
			int count = many != null ? many.Length : (arg != null ? 1 : 0);
			Tuple<Type, string, int> key = Tuple.Create(GetType(), method, count);
			MethodInfo best;
			if (!methods.TryGetValue(key, out best))
			{
				for (Type t = GetType(); t != null && best == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int n = m.GetParameters().Length;
						if (m.Name != method || n > Math.Max(count, 1))
							continue;
						if (best == null || n == count)
							best = m;
					}
				}
				methods[key] = best;
			}
			if (best == null)
				return false;
			ParameterInfo[] ps = best.GetParameters();
			object[] args = many ?? new object[ps.Length];
			if (many == null && ps.Length == 1)
				args[0] = arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
			try
			{
				best.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
	}
}
