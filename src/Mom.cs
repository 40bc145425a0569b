/*
 * Handles a mom's reaction to being grabbed. Grab pauses her AI, hands off to MomGrabbedFeedback
 * and waits for its OnFeedbackFinished event. When the feedback ends, a non-main mom resumes her
 * AI and can be grabbed again, while the main mom stays grabbed. Both cases raise
 * OnStoppedGrabbing.
 */
using UnityEngine;

namespace Game
{
	public class Mom : MonoBehaviour
	{
		[SerializeField]
		private MomGrabbedFeedback m_MomGrabbedFeedback = default;
		[SerializeField]
		private AILogic m_AiLogic = default;

		/// <summary>
		/// Guards against a second Grab while the feedback runs.
		/// </summary>
		private bool m_IsGrabbing = false;

		public bool isMainMom { get; set; }

		public event MomDelegate OnStoppedGrabbing;

		private void Start()
		{
			if (!m_AiLogic)
			{
				Debug.LogWarning("Will not be able to stop mom when she gets grabbed because she doesn't" +
					" have any ai logic associated");
			}
		}

		private void OnDisable()
		{
			if (m_MomGrabbedFeedback)
			{
				m_MomGrabbedFeedback.OnFeedbackFinished -= OnFeedbackFinished;
			}
		}

		public void Grab()
		{
			if (m_IsGrabbing)
			{
				return;
			}

			Debug.Log("Mom " + gameObject.name + " grabbed");
			m_IsGrabbing = true;

			if (m_AiLogic)
			{
				m_AiLogic.Deactivate();
			}

			// The handler is subscribed on each grab and removed when the feedback ends, so one
			// grab gets one callback.
			m_MomGrabbedFeedback.OnFeedbackFinished += OnFeedbackFinished;
			m_MomGrabbedFeedback.StartFeedback();
		}

		private void OnFeedbackFinished()
		{
			m_MomGrabbedFeedback.OnFeedbackFinished -= OnFeedbackFinished;
			// Only non-main moms go back to their AI; the main mom keeps her AI off and stays
			// flagged as grabbing.
			if(!isMainMom)
			{
				if (m_AiLogic)
				{
					m_AiLogic.Activate();
				}
				m_IsGrabbing = false;
			}

			OnStoppedGrabbing?.Invoke();
		}

		private void OnDrawGizmos()
		{
			if (isMainMom && 
					Singleton<GameplayManager>.Instance && Singleton<GameplayManager>.Instance.player)
			{
				Gizmos.DrawLine(transform.position, Singleton<GameplayManager>.Instance.player.transform.position);
			}
		}
	}
}
