// Stand-in for the Unity engine (not the engine itself): the scene's objects, their components and
// transforms, with the members the game's scripts call, working plainly.
using System.Collections.Generic;
using System.Numerics;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in a scene.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// A copy of a GameObject with copies of its components, placed in the scene.
		/// </summary>
		public static Object Instantiate(Object iOriginal)
		{
			return ((GameObject)iOriginal).Copy();
		}
	}

	/// <summary>
	/// A named object with a transform and components; only active objects are found by name.
	/// </summary>
	public sealed class GameObject : Object
	{
		private bool m_bActiveSelf = true;
		private readonly List<Component> m_aComponents = new List<Component>();
		private readonly bool m_bInScene;
		private readonly Transform m_tTransform = new Transform();

		public GameObject(string iName) : this(iName, true)
		{
		}

		internal GameObject(string iName, bool iInScene)
		{
			name = iName;
			m_bInScene = iInScene;
			m_tTransform.Attach(this);
			if (iInScene)
			{
				Host.m_aObjects.Add(this);
			}
		}

		public Transform transform
		{
			get { return m_tTransform; }
		}

		public bool activeSelf
		{
			get { return m_bActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_bActiveSelf && (m_tTransform.parent == null || m_tTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool iValue)
		{
			m_bActiveSelf = iValue;
		}

		public T GetComponent<T>()
		{
			foreach (Component cComponent in m_aComponents)
			{
				if (cComponent is T tFound)
				{
					return tFound;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T tComponent = new T();
			Attach(tComponent);
			return tComponent;
		}

		/// <summary>
		/// Calls the named method on every component that has it, as Unity's SendMessage does.
		/// </summary>
		public void SendMessage(string iMethodName, object iValue)
		{
			foreach (Component cComponent in m_aComponents.ToArray())
			{
				Host.Call(cComponent, iMethodName, iValue);
			}
		}

		public static GameObject Find(string iName)
		{
			foreach (GameObject goObject in Host.m_aObjects)
			{
				if (goObject.name == iName && goObject.activeInHierarchy)
				{
					return goObject;
				}
			}
			return null;
		}

		internal GameObject Copy()
		{
			GameObject goCopy = new GameObject(name + "(Clone)");
			goCopy.m_bActiveSelf = m_bActiveSelf;
			goCopy.m_tTransform.CopyPlacement(m_tTransform);
			foreach (Component cComponent in m_aComponents)
			{
				goCopy.Attach(cComponent.CopyFor(goCopy));
			}
			return goCopy;
		}

		private void Attach(Component iComponent)
		{
			iComponent.Attach(this);
			m_aComponents.Add(iComponent);
			if (m_bInScene && iComponent is Behaviour bBehaviour)
			{
				Host.m_aBehaviours.Add(bBehaviour);
			}
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		private GameObject m_goOwner;

		public GameObject gameObject
		{
			get { return m_goOwner; }
		}

		public Transform transform
		{
			get { return m_goOwner.transform; }
		}

		public T GetComponent<T>()
		{
			return m_goOwner.GetComponent<T>();
		}

		internal void Attach(GameObject iOwner)
		{
			m_goOwner = iOwner;
		}

		/// <summary>
		/// A field-by-field copy; components holding their own state objects copy those too.
		/// </summary>
		internal virtual Component CopyFor(GameObject iOwner)
		{
			Component cCopy = (Component)MemberwiseClone();
			cCopy.m_goOwner = iOwner;
			return cCopy;
		}
	}

	/// <summary>
	/// A component that can be switched off; the frame loop calls only active, enabled ones.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool m_bStarted;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		internal override Component CopyFor(GameObject iOwner)
		{
			Behaviour bCopy = (Behaviour)base.CopyFor(iOwner);
			bCopy.m_bStarted = false;
			return bCopy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public enum Space
	{
		World,
		Self
	}

	/// <summary>
	/// Position, facing and scale of an object, and its place among its parent's children. The
	/// position is the world position; a parent's moves do not carry its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);

		private Quaternion m_qRotation = Quaternion.Identity;
		private Transform m_tParent;
		private readonly List<Transform> m_aChildren = new List<Transform>();

		public Transform parent
		{
			get { return m_tParent; }
			set
			{
				m_tParent?.m_aChildren.Remove(this);
				m_tParent = value;
				m_tParent?.m_aChildren.Add(this);
			}
		}

		/// <summary>
		/// Setting it turns the object to face that way, keeping its up toward the world's up.
		/// </summary>
		public Vector3 forward
		{
			get { return Turn(m_qRotation, Vector3.forward); }
			set
			{
				System.Numerics.Vector3 vZ = System.Numerics.Vector3.Normalize(ToNumerics(value));
				System.Numerics.Vector3 vX = System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, vZ);
				vX = vX.LengthSquared() > 1e-8f ? System.Numerics.Vector3.Normalize(vX) : System.Numerics.Vector3.UnitX;
				System.Numerics.Vector3 vY = System.Numerics.Vector3.Cross(vZ, vX);
				Matrix4x4 mBasis = new Matrix4x4(vX.X, vX.Y, vX.Z, 0, vY.X, vY.Y, vY.Z, 0, vZ.X, vZ.Y, vZ.Z, 0, 0, 0, 0, 1);
				m_qRotation = Quaternion.Normalize(Quaternion.CreateFromRotationMatrix(mBasis));
			}
		}

		public Transform Find(string iName)
		{
			return m_aChildren.Find(tChild => tChild.gameObject.name == iName);
		}

		public void Translate(Vector3 iTranslation, Space iRelativeTo)
		{
			position += iRelativeTo == Space.World ? iTranslation : Turn(m_qRotation, iTranslation);
		}

		/// <summary>
		/// Turns by iAngle degrees about iAxis, taken in the object's own frame for Space.Self.
		/// </summary>
		public void Rotate(Vector3 iAxis, float iAngle, Space iRelativeTo)
		{
			Quaternion qTurn = AngleAxis(iAngle, iAxis);
			m_qRotation = iRelativeTo == Space.Self ? m_qRotation * qTurn : qTurn * m_qRotation;
		}

		public void RotateAround(Vector3 iPoint, Vector3 iAxis, float iAngle)
		{
			Quaternion qTurn = AngleAxis(iAngle, iAxis);
			position = iPoint + Turn(qTurn, position - iPoint);
			m_qRotation = qTurn * m_qRotation;
		}

		public void LookAt(Vector3 iWorldPosition)
		{
			forward = iWorldPosition - position;
		}

		internal void CopyPlacement(Transform iOther)
		{
			position = iOther.position;
			localScale = iOther.localScale;
			m_qRotation = iOther.m_qRotation;
			parent = iOther.parent;
		}

		private static Quaternion AngleAxis(float iAngle, Vector3 iAxis)
		{
			return Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.Normalize(ToNumerics(iAxis)), iAngle * Mathf.Deg2Rad);
		}

		private static Vector3 Turn(Quaternion iRotation, Vector3 iVector)
		{
			System.Numerics.Vector3 vTurned = System.Numerics.Vector3.Transform(ToNumerics(iVector), iRotation);
			return new Vector3(vTurned.X, vTurned.Y, vTurned.Z);
		}

		private static System.Numerics.Vector3 ToNumerics(Vector3 iVector)
		{
			return new System.Numerics.Vector3(iVector.x, iVector.y, iVector.z);
		}
	}
}
