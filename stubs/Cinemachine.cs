// Stand-in for the Cinemachine package, which can't be had here: only the members that the game's
// scripts call. Nothing is rendered; the brain only chooses the live camera and times its blends.
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineVirtualCamera : MonoBehaviour
	{
		public int Priority { get; set; } = 10;
	}

	/// <summary>
	/// Each LateUpdate, makes the enabled virtual camera of highest priority live (the first one
	/// added wins a tie). A change from one live camera to another blends for DefaultBlendSeconds of
	/// frame time.
	/// </summary>
	public class CinemachineBrain : MonoBehaviour
	{
		private const float DefaultBlendSeconds = 2f;

		private CinemachineVirtualCamera m_LiveCamera = default;
		private float m_BlendSecondsLeft = 0;

		public bool IsBlending { get { return m_BlendSecondsLeft > 0; } }

		private void LateUpdate()
		{
			if (IsBlending)
			{
				m_BlendSecondsLeft -= Time.deltaTime;
				if (!IsBlending)
				{
					Debug.Log("Camera blend to " + m_LiveCamera.name + " done");
				}
			}

			CinemachineVirtualCamera best = null;
			foreach (CinemachineVirtualCamera camera in Engine.FindAll<CinemachineVirtualCamera>())
			{
				if (camera.enabled && (best == null || camera.Priority > best.Priority))
				{
					best = camera;
				}
			}

			if (best != m_LiveCamera)
			{
				if (m_LiveCamera && best)
				{
					Debug.Log("Camera blends from " + m_LiveCamera.name + " to " + best.name);
					m_BlendSecondsLeft = DefaultBlendSeconds;
				}
				m_LiveCamera = best;
			}
		}
	}

	/// <summary>
	/// The camera shake is the renderer's and isn't rebuilt; this counts the impulses raised.
	/// </summary>
	public class CinemachineImpulseSource : MonoBehaviour
	{
		public int impulseCount { get; private set; }

		public void GenerateImpulse()
		{
			++impulseCount;
		}
	}
}
