using UnityEngine;

namespace Game
{
	/// <summary>
	/// Holds the player set in the scene.
	/// </summary>
	public class GameplayManager : Singleton<GameplayManager>
	{
		[SerializeField]
		private GameObject m_Player = default;

		public GameObject player { get { return m_Player; } }
	}
}
