// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): plain objects that only keep the state the scripts read and write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Destroying a component does nothing in this stub, unlike Unity, which removes the
			// component.
			if (obj is GameObject go)
				Engine.doomed.Add(go);
		}

		/// <summary>Clones a GameObject with its components and children; the clone is at root.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = (GameObject)(Object)original;
			var copy = source.Clone(null, position - source.transform.position);
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}
	}

	public sealed class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		bool active = true;
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (!value)
				Engine.StopInactive();
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			// This stub calls no Awake here, unlike Unity, where AddComponent runs the script's
			// Awake at once.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in GetComponents<MonoBehaviour>())
				Engine.Send(b, methodName, value);
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Clone(Transform parent, Vector3 shift)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position + shift;
			copy.transform.rotation = transform.rotation;
			copy.transform.parent = parent;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var d = c.Copy();
				d.gameObject = copy;
				copy.components.Add(d);
			}
			foreach (var child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform, shift);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the coroutine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Invoked { owner = this, method = methodName, next = Engine.Now + time, rate = repeatRate });

		/// <summary>Stops every invoke of this component.</summary>
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.dead = i.owner == this);

		public static void print(object message) => Debug.Log(message);

		internal override Component Copy()
		{
			var b = (MonoBehaviour)base.Copy();
			b.started = false;
			return b;
		}
	}

	public sealed class Transform : Component
	{
		/// <summary>
		/// A plain field here: setting it leaves children where they were, unlike Unity, where
		/// children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			var turn = Quaternion.AngleAxis(angle, axis);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
	}
}
