// Stand-in for the Unity engine: position, rotation and scale through the parents.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 position
		{
			get { return m_parent ? m_parent.TransformPoint(m_localPosition) : m_localPosition; }
			set { m_localPosition = m_parent ? m_parent.InverseTransformPoint(value) : value; }
		}

		// A rotation of (0, 0, 0, 0) counts as none.
		public Quaternion rotation
		{
			get { return m_parent ? m_parent.rotation * m_localRotation : m_localRotation; }
			set
			{
				if (value.x == 0 && value.y == 0 && value.z == 0 && value.w == 0)
					value = Quaternion.identity;
				m_localRotation = m_parent ? Quaternion.Inverse(m_parent.rotation) * value : value;
			}
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				if (m_parent)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value)
					value.m_children.Add(this);
				position = world;
			}
		}

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Transform Find(string name)
		{
			// Only a direct child with this exact name matches, unlike Unity, whose Transform.Find
			// also follows a path such as "player/playerModel" down several levels.
			return m_children.Find(t => t.gameObject.name == name);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles);
		}

		Vector3 TransformPoint(Vector3 point)
		{
			point = m_localPosition + m_localRotation * Vector3.Scale(localScale, point);
			return m_parent ? m_parent.TransformPoint(point) : point;
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			point = m_parent ? m_parent.InverseTransformPoint(point) : point;
			Vector3 local = Quaternion.Inverse(m_localRotation) * (point - m_localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		internal Vector3 lossyScale
		{
			get { return m_parent ? Vector3.Scale(m_parent.lossyScale, localScale) : localScale; }
		}

		internal override Component Copy(GameObject owner)
		{
			Transform copy = (Transform)base.Copy(owner);
			copy.m_children = new List<Transform>();
			return copy;
		}
	}
}
