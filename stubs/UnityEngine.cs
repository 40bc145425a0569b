// Stand-in for the Unity engine's scripting API (UnityEngine), which can't be had here: only the
// members that the game's scripts call, doing what the engine would do with no renderer behind them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object; an object that is there counts as true.
	/// </summary>
	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public Transform transform { get; }
	}

	/// <summary>
	/// A part of a game object; Engine.AddToScene puts it on one.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			foreach (Component component in gameObject.m_Components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default;
		}
	}

	public class MonoBehaviour : Component
	{
		private bool m_Enabled = true;

		internal bool m_IsAwake;
		internal bool m_IsStarted;

		/// <summary>
		/// Disabling calls OnDisable.
		/// </summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				bool wasEnabled = m_Enabled;
				m_Enabled = value;
				if (wasEnabled && !value)
				{
					Engine.Call(this, "OnDisable");
				}
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format("({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public override string ToString()
		{
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	/// <summary>
	/// Art is not drawn here; a sprite is known by its name.
	/// </summary>
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// The scene's first camera.
		/// </summary>
		public static Camera main { get { return Engine.Find<Camera>(); } }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }

		/// <summary>
		/// The frame time run since the program began.
		/// </summary>
		public static float time { get { return (float)Engine.s_Time; } }
	}

	public class WaitForSeconds
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Console.WriteLine("Gizmo line from " + from + " to " + to);
		}
	}

	public static class Random
	{
		private static readonly System.Random s_Random = new System.Random();

		/// <summary>
		/// The int overload excludes max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return s_Random.Next(min, max);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName { get; set; }
		public string menuName { get; set; }
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>
	/// Holds nothing the scripts call; it is here so that their using of this namespace compiles.
	/// </summary>
	internal static class Assert
	{
	}
}
