// Stand-in for the Unity engine (not Unity's code): a transform with a parent, children and
// position and scale; world positions add up through the parents (no rotation, no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition = new Vector3(0, 0, 0);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				SetParentOnly(value);
			}
		}

		internal void SetParentOnly(Transform value)
		{
			_parent = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name && !child.gameObject.destroyed)
					return child;
			return null;
		}
	}
}
