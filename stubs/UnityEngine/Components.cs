// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run outside Unity.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A part added to a GameObject.
	/// </summary>
	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Unity 4's shortcut to the object's AudioSource.
		/// </summary>
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		/// <summary>
		/// Unity 4's old name for the object's activeSelf.
		/// </summary>
		public bool active
		{
			get { return gameObject.active; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// The position is the parent's position plus localPosition.
	/// </summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// The Camera on the active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject tagged = Application.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// One world unit to a screen unit, counted from the camera's position.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// Text in the scene. Each new text is printed, as a player would see it.
	/// </summary>
	public class TextMesh : Component
	{
		private string shown;

		public string text
		{
			get { return shown; }
			set
			{
				shown = value;
				Console.WriteLine(gameObject.name + ": " + value);
			}
		}
	}

	/// <summary>
	/// Each clip played is printed, as a player would hear it.
	/// </summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("plays " + clip.name);
		}
	}

	public class Collider2D : Component
	{
	}
}
