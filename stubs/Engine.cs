// Stand-in for the part of the Unity engine that loads a scene and runs it, which can't be had here.
// The names below are this stand-in's own, not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Holds the scene's components. A scene is built as a loaded one would be: components are put
	/// on game objects, their serialized fields set, and then FinishLoading calls each behaviour's
	/// Awake, found by name as Unity finds it. RunFrame then runs one frame of Time.deltaTime.
	/// </summary>
	public static class Engine
	{
		private const BindingFlags DeclaredMembers = BindingFlags.Instance | BindingFlags.Public |
			BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static readonly List<Component> s_Components = new List<Component>();
		private static readonly List<Routine> s_Routines = new List<Routine>();

		private static int s_Frame = 0;
		internal static double s_Time = 0;

		/// <summary>
		/// A started coroutine and the frame and time it waits for.
		/// </summary>
		private class Routine
		{
			public IEnumerator steps;
			public int resumeFrame;
			public double resumeTime;
		}

		/// <summary>
		/// Puts a new component of type T on the game object; its Awake waits for FinishLoading.
		/// </summary>
		public static T AddToScene<T>(GameObject gameObject) where T : Component, new()
		{
			T component = new T();
			component.name = gameObject.name;
			component.gameObject = gameObject;
			gameObject.m_Components.Add(component);
			s_Components.Add(component);
			return component;
		}

		/// <summary>
		/// Sets a field, private ones and those of base classes included, as a loaded scene sets a
		/// [SerializeField].
		/// </summary>
		public static void SetSerializedField(object target, string fieldName, object value)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(fieldName, DeclaredMembers);
				if (field != null)
				{
					field.SetValue(target, value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, fieldName);
		}

		/// <summary>
		/// Calls Awake, once, on every behaviour added since the last call, in the order they were
		/// added.
		/// </summary>
		public static void FinishLoading()
		{
			foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>())
			{
				if (!behaviour.m_IsAwake)
				{
					behaviour.m_IsAwake = true;
					Call(behaviour, "Awake");
				}
			}
		}

		/// <summary>
		/// Empties the scene and its fog, as when a new one is loaded.
		/// </summary>
		public static void ClearScene()
		{
			s_Components.Clear();
			s_Routines.Clear();
			RenderSettings.fog = false;
			RenderSettings.fogColor = default;
			RenderSettings.fogDensity = 0;
		}

		internal static T Find<T>() where T : Component
		{
			List<T> found = FindAll<T>();
			return found.Count > 0 ? found[0] : null;
		}

		internal static List<T> FindAll<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in s_Components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			return found;
		}

		/// <summary>
		/// Runs the routine at once up to its first yield, as Unity does.
		/// </summary>
		internal static void StartCoroutine(IEnumerator steps)
		{
			if (steps.MoveNext())
			{
				// yield return null waits for the next frame; WaitForSeconds also for that much time.
				WaitForSeconds wait = steps.Current as WaitForSeconds;
				s_Routines.Add(new Routine
				{
					steps = steps,
					resumeFrame = s_Frame + 1,
					resumeTime = s_Time + (wait != null ? wait.m_Seconds : 0)
				});
			}
		}

		/// <summary>
		/// Runs one frame as Unity orders it: Start on behaviours that have not started, Update, the
		/// coroutines that are due, then LateUpdate. Disabled behaviours get none of them.
		/// </summary>
		public static void RunFrame()
		{
			FinishLoading();
			++s_Frame;
			s_Time += Time.deltaTime;

			List<MonoBehaviour> behaviours = FindAll<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.enabled && !behaviour.m_IsStarted)
				{
					behaviour.m_IsStarted = true;
					Call(behaviour, "Start");
				}
			}
			CallEnabled(behaviours, "Update");
			foreach (Routine routine in s_Routines.ToArray())
			{
				if (s_Frame >= routine.resumeFrame && s_Time >= routine.resumeTime)
				{
					s_Routines.Remove(routine);
					StartCoroutine(routine.steps);
				}
			}
			CallEnabled(behaviours, "LateUpdate");
		}

		/// <summary>
		/// The gizmo pass: calls OnDrawGizmos on every behaviour.
		/// </summary>
		public static void DrawGizmos()
		{
			foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>())
			{
				Call(behaviour, "OnDrawGizmos");
			}
		}

		private static void CallEnabled(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.enabled)
				{
					Call(behaviour, methodName);
				}
			}
		}

		/// <summary>
		/// Calls a lifecycle method, private or protected, by name, where the behaviour has one.
		/// </summary>
		internal static void Call(MonoBehaviour behaviour, string methodName)
		{
			for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, DeclaredMembers, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
