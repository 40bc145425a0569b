using UnityEngine;

namespace Game
{
	/// <summary>
	/// A behaviour the scene holds once; its Awake makes it the static Instance.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : Singleton<T>
	{
		public static T Instance { get; private set; }

		protected virtual void Awake()
		{
			Instance = (T)this;
		}
	}
}
