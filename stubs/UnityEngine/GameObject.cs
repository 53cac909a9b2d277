// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// An object of the loaded scene. Creating one adds it to that scene.
	/// </summary>
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();
		private bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public bool activeSelf
		{
			get { return isActive; }
		}

		/// <summary>
		/// True when this object and all its parents are active.
		/// </summary>
		public bool activeInHierarchy
		{
			get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unity 4's old name for activeSelf.
		/// </summary>
		public bool active
		{
			get { return isActive; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public void SetActive(bool value)
		{
			isActive = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every MonoBehaviour of this object in the order
		/// they were added, taking the most-derived class's method. An object that is not active in the
		/// hierarchy gets nothing.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if(!activeInHierarchy)
			{
				return;
			}
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component is MonoBehaviour ? MonoBehaviour.findMethod(component.GetType(), methodName) : null;
				if(method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}

		/// <summary>
		/// The object of that name that is active in the hierarchy, or null.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Application.scene.Find(g => g.name == name && g.activeInHierarchy);
		}
	}
}
