// Stand-in for the Cinemachine package, which can't be had here: only the members that the game's
// scripts call.
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineVirtualCamera : MonoBehaviour
	{
		public int Priority { get; set; } = 10;
	}

	public class CinemachineBrain : MonoBehaviour
	{
		public bool IsBlending { get; private set; }
	}

	public class CinemachineImpulseSource : MonoBehaviour
	{
		public void GenerateImpulse()
		{
		}
	}
}
