// Stand-in for the Unity engine (UnityEngine), not the engine itself: Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;   // script life cycle (MonoBehaviour only)

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return (object)go == null ? null : go.transform; } }

		public override string name
		{
			get { return (object)go == null ? base.name : go.name; }
			set { if ((object)go == null) base.name = value; else go.name = value; }
		}
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }

		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }
		public Collider collider { get { return go.collider; } }

		// Gives a clone its own copies of state that must not be shared (see Instantiate).
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		/// <summary>
		/// Setting enabled here only stores the flag. In Unity, enabling or disabling a
		/// MonoBehaviour on an active object also calls its OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// This stub starts a coroutine even on an inactive object and runs it to its first yield,
		/// and the frame loop drops it on its next step. Unity instead refuses to start a coroutine
		/// on an inactive object and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
			if (m == null)
			{
				Debug.Log("Coroutine '" + methodName + "' couldn't be started! (" + GetType().Name + ")");
				return null;
			}
			IEnumerator routine = Engine.Call(this, m, null) as IEnumerator;
			return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
		}

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionValue = Vector3.zero;
		Quaternion localRotationValue = Quaternion.identity;
		Vector3 localScaleValue = Vector3.one;

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value.Normalized(); } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

		public Vector3 position
		{
			get { return (object)parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = (object)parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
			set { localRotation = (object)parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { return (object)parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if ((object)value != null && value.destroyed) value = null;
				if ((object)value == (object)parentValue) return;
				for (Transform t = value; (object)t != null; t = t.parentValue)
					if ((object)t == (object)this) throw new InvalidOperationException("A transform cannot be its own ancestor.");
				bool wasActive = go.activeInHierarchy;
				Vector3 worldPos = position, worldScale = lossyScale;
				Quaternion worldRot = rotation;
				if ((object)parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if ((object)value != null) value.children.Add(this);
				if ((object)value != null && value.go.isAsset && !go.isAsset) Engine.MakeAsset(go);
				position = worldPos;
				rotation = worldRot;
				localScaleValue = (object)value == null ? worldScale : Vector3.InverseScale(worldScale, value.lossyScale);
				bool nowActive = go.activeInHierarchy;
				if (!wasActive && nowActive) Engine.OnActivated(go);
				if (wasActive && !nowActive) Engine.OnDeactivated(go);
			}
		}

		// Attaches without changing the local values (used when cloning).
		internal void AttachLocal(Transform newParent)
		{
			parentValue = newParent;
			newParent.children.Add(this);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentValue != null) t = t.parentValue;
				return t;
			}
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
			return (object)parentValue == null ? p : parentValue.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = (object)parentValue == null ? point : parentValue.InverseTransformPoint(point);
			return Vector3.InverseScale(Quaternion.Inverse(localRotationValue) * (p - localPositionValue), localScaleValue);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotationValue * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target)
		{
			Vector3 dir = target.position - position;
			if (dir.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
