// Stand-in for the Unity engine (not Unity's code): game objects, their components, activity and
// messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private Transform _transform;
		private bool _active = true;
		internal bool inScene;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.owner = this;
			components.Add(_transform);
			Register();
		}

		public Transform transform
		{
			get { return _transform; }
		}

		/// <summary>
		/// Active in the scene: this object and all its parents are active.
		/// </summary>
		public bool active
		{
			get { return _active && (transform.parent == null || transform.parent.gameObject.active); }
			set
			{
				List<Component> before = ActiveComponents();
				_active = value;
				List<Component> after = ActiveComponents();
				foreach (Component c in before)
					if (!after.Contains(c))
						c.Call("OnDisable", null);
				foreach (Component c in after)
					if (!before.Contains(c))
						c.Call("OnEnable", null);
			}
		}

		/// <summary>
		/// The components of this object and its children that are in the scene and active.
		/// </summary>
		internal List<Component> ActiveComponents()
		{
			List<Component> list = new List<Component>();
			if (!inScene || !active)
				return list;
			list.AddRange(components);
			foreach (Transform child in transform.children)
				list.AddRange(child.gameObject.ActiveComponents());
			return list;
		}

		internal void Register()
		{
			inScene = true;
			Scene.objects.Add(this);
			foreach (Transform child in transform.children)
				child.gameObject.Register();
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			map[this] = copy;
			copy.components = new List<Component>();
			foreach (Component c in components)
			{
				Component cc = (Component)c.Clone();
				cc.owner = copy;
				cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy._transform = (Transform)map[_transform];
			copy._transform.children = new List<Transform>();
			copy._transform.SetParentOnly(parent);
			foreach (Transform child in transform.children)
				child.gameObject.CopyTree(map, copy._transform);
			return copy;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (inScene && active)
				c.Call("OnEnable", null);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return AddComponent(typeof(T)) as T;
		}

		/// <summary>
		/// The first active object in the scene with this name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject o in Scene.objects)
				if (o.name == name && o.active && !o.destroyed)
					return o;
			return null;
		}

		/// <summary>
		/// Calls the method on every component of this object that has it; nothing when none has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!active)
				return;
			foreach (Component c in components.ToArray())
				c.Call(methodName, value);
		}
	}
}
