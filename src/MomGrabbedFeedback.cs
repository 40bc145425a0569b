/*
 * Plays the grab sequence for one mom as a state machine driven by coroutines. StartFeedback turns
 * the mom to face front, raises the face camera's priority and fades fog in. Once the Cinemachine
 * blend ends, good or bad audio and effects play and a timed wait begins. The main mom then
 * finishes with the camera left on her face. Any other mom lowers the priority, fades fog out,
 * waits for the blend back, turns away and returns to NotGrabbed.
 */
using Cinemachine;
using System.Collections;
using UnityEngine;

namespace Game
{
	public class MomGrabbedFeedback : MonoBehaviour
	{
		private enum State
		{
			NotGrabbed,
			WaitingForZoomedOnFace,
			WaitingAtFace,
			WaitingForResetAtPlayer
		}

		/// <summary>
		/// Cinemachine shows the highest-priority live camera, so raising the face camera to 100
		/// makes the brain blend to it.
		/// </summary>
		private const int GOOD_ENOUGH_PRIORITY = 100;

		[SerializeField]
		private float m_SecondsOfWaitingOnFace = 1f;

		[SerializeField]
		private CinemachineVirtualCamera m_VirtualCamera = default;
		[SerializeField]
		private MomVisual m_MomVisual = default;
		
		[SerializeField]
		private AudioSource m_BadMomAudioSource = default;
		[SerializeField]
		private AudioSource m_GoodMomAudioSource = default;
		[SerializeField]
		private CinemachineImpulseSource m_BadMomImpulseSource = default;
		[SerializeField]
		private ParticleSystem m_GoodMomParticleSystem = default;
		[SerializeField]
		private Color m_GoodMomFogColor = Color.magenta;
		[SerializeField]
		private Color m_BadMomFogColor = Color.red;

		private Mom m_Mom = default;

		private CinemachineBrain m_CinemachineBrain = default;

		private State m_CurrentState;

		public event MomFeedbackDelegate OnFeedbackFinished;

		private void Start()
		{
			if(!m_MomVisual)
			{
				Debug.LogWarning("No mom visual linked to the mom grabbed feedback. The mom will not turn");
			}

			m_CurrentState = State.NotGrabbed;
		}

		public void StartFeedback()
		{
			// Calls are ignored while a sequence runs. For the main mom the state stays
			// WaitingAtFace after finishing, so her sequence never restarts.
			if (m_CurrentState != State.NotGrabbed)
			{
				return;
			}

			if(m_MomVisual)
			{
				m_MomVisual.OnHandGrabbed();
			}

			m_VirtualCamera.Priority = GOOD_ENOUGH_PRIORITY;

			m_CurrentState = State.WaitingForZoomedOnFace;
			StartCoroutine(ActivateFogRoutine());
			StartCoroutine(WaitForBlendingRoutine());
		}

		private void OnZoomedOnFace()
		{
			if(m_Mom.isMainMom)
			{
				m_GoodMomAudioSource?.Play();
				m_GoodMomParticleSystem?.Play();
			}
			else
			{
				m_BadMomAudioSource?.Play();
				m_BadMomImpulseSource?.GenerateImpulse();
			}
			m_CurrentState = State.WaitingAtFace;
			StartCoroutine(WaitForTimeOnFace());
		}

		private void OnWaitedOnFace()
		{
			if(m_Mom.isMainMom)
			{
				OnFeedbackFinished?.Invoke();
				return;
			}

			m_VirtualCamera.Priority = 1;
			m_CurrentState = State.WaitingForResetAtPlayer;
			StartCoroutine(WaitForBlendingRoutine());
			StartCoroutine(DeactivateFogRoutine());
		}

		private void OnResetAtPlayer()
		{
			if(m_MomVisual)
			{
				m_MomVisual.OnHandReleased();
			}
			OnFeedbackFinished?.Invoke();
			m_CurrentState = State.NotGrabbed;
		}

		private IEnumerator ActivateFogRoutine()
		{
			RenderSettings.fog = true;
			if(m_Mom.isMainMom)
			{
				RenderSettings.fogColor = m_GoodMomFogColor;
			}
			else
			{
				RenderSettings.fogColor = m_BadMomFogColor;
			}

			const float ActivationSeconds = 0.5f;
			const float MaxFogDensity = 0.2f;
			float seconds = 0;

			do
			{
				// Lerp clamps its factor, so density reaches 0.2 once 0.5 seconds have passed, and
				// the loop stops at the following check. The first frame always uses density 0.
				RenderSettings.fogDensity = Mathf.Lerp(0, MaxFogDensity, seconds / ActivationSeconds);
				yield return null;
				seconds += Time.deltaTime;
			}
			while (RenderSettings.fogDensity < MaxFogDensity);
		}

		private IEnumerator DeactivateFogRoutine()
		{
			const float DeactivationSeconds = 0.5f;
			const float MaxFogDensity = 0.2f;
			float seconds = 0;

			do
			{
				RenderSettings.fogDensity = Mathf.Lerp(MaxFogDensity, 0, seconds / DeactivationSeconds);
				yield return null;
				seconds += Time.deltaTime;
			}
			while (RenderSettings.fogDensity > 0);

			// Fog is switched off only after the density has reached 0.
			RenderSettings.fog = false;
		}

		private IEnumerator WaitForBlendingRoutine()
		{
			// The wait has two phases: until a blend begins, then until it stops. Checking only
			// for IsBlending being false would pass at once if the blend had not started yet.
			while(!m_CinemachineBrain.IsBlending)
			{
				yield return null;
			}

			do
			{
				yield return null;
			}
			while (m_CinemachineBrain.IsBlending);

			// The same routine serves both camera moves; the current state decides which handler
			// runs.
			if (m_CurrentState == State.WaitingForZoomedOnFace)
			{
				OnZoomedOnFace();
			}
			else if (m_CurrentState == State.WaitingForResetAtPlayer)
			{
				OnResetAtPlayer();
			}
		}

		private IEnumerator WaitForTimeOnFace()
		{
			yield return new WaitForSeconds(m_SecondsOfWaitingOnFace);
			OnWaitedOnFace();
		}

		private void Awake()
		{
			// The main camera must carry a CinemachineBrain, because the blend waits read it.
			m_Mom = GetComponent<Mom>();
			m_CinemachineBrain = Camera.main.GetComponent<CinemachineBrain>();
		}
	}
}
