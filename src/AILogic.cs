using UnityEngine;

namespace Game
{
	/// <summary>
	/// Makes the mom walk while active; deactivated, she stands still.
	/// </summary>
	public class AILogic : MonoBehaviour
	{
		[SerializeField]
		private float m_WalkSpeed = 1f;

		public void Activate()
		{
			enabled = true;
		}

		public void Deactivate()
		{
			enabled = false;
		}

		/// <summary>
		/// The engine calls it only while enabled, so a deactivated mom stays where she is.
		/// </summary>
		private void Update()
		{
			Vector3 position = transform.position;
			transform.position = new Vector3(position.x + m_WalkSpeed * Time.deltaTime, position.y, position.z);
		}
	}
}
