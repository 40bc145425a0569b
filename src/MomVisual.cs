/*
 * Shows one mom by stacking sprite renderers for hair, shoes, body, dress, pattern, outline and
 * face. Setting data resolves each id to its resource asset and draws the back view. OnHandGrabbed
 * switches to the front view, with a happy face for the main mom and an angry one otherwise, and
 * OnHandReleased turns her back. Data must be set before either hand call, since both read the
 * resolved resources.
 */
using Cinemachine;
using UnityEngine;

namespace Game
{
	public class MomVisual : MonoBehaviour
	{
		[Header("Parts")]
		[SerializeField]
		private SpriteRenderer m_HairSpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_ShoesSpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_BodySpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_DressSpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_PatternsSpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_OutlineSpriteRenderer = default;
		[SerializeField]
		private SpriteRenderer m_FaceSpriteRenderer = default;

		[Header("Sprites")]
		[SerializeField]
		private Sprite m_OutlineBackSprite = default;
		[SerializeField]
		private Sprite m_OutlineFrontSprite = default;

		/// <summary>
		/// Write-only property: the looked-up assets are kept in the fields below, and the ids
		/// themselves are not stored.
		/// </summary>
		public MomData data
		{
			set
			{
				MomResourcesManager manager = Singleton<MomResourcesManager>.Instance;

				// An id outside its list yields a null resource, for example INVALID_ID.
				m_HairResource = manager.GetResourceFromId<HairResourceScriptableObject>(value.hairId);
				m_ShoesResource = manager.GetResourceFromId<ShoesResourceScriptableObject>(value.shoesId);
				m_SkinColorResource = manager.GetResourceFromId<SkinColorResourceScriptableObject>(value.skinColorId);
				m_DressColorResource = manager.GetResourceFromId<DressColorResourceScriptableObject>(value.dressColorId);
				m_DressPatternResource = manager.GetResourceFromId<DressPatternResourceScriptableObject>(value.dressPatternId);

				ResetVisual(true);
			}
		}

		private HairResourceScriptableObject m_HairResource = default;
		private ShoesResourceScriptableObject m_ShoesResource = default;
		private SkinColorResourceScriptableObject m_SkinColorResource = default;
		private DressColorResourceScriptableObject m_DressColorResource = default;
		private DressPatternResourceScriptableObject m_DressPatternResource = default;

		private Mom m_Mom;

		private bool m_IsFacingBack = true;

		private void Awake()
		{
			// The front view needs this Mom to pick the face.
			m_Mom = GetComponent<Mom>();
		}

		private void Start()
		{
		}

		public void OnHandGrabbed()
		{
			ResetVisual(false);
		}

		public void OnHandReleased()
		{
			ResetVisual(true);
		}

		private void ResetVisual(bool isFacingBack)
		{
			m_IsFacingBack = isFacingBack;

			if(isFacingBack)
			{
				ResetVisualFacingBack();
			}
			else
			{
				ResetVisualFacingFront();
			}
		}

		private void ResetVisualFacingBack()
		{
			m_HairSpriteRenderer.sprite = m_HairResource.backSprite;
			m_ShoesSpriteRenderer.sprite = m_ShoesResource.backSprite;
			m_BodySpriteRenderer.sprite = m_SkinColorResource.backSprite;
			m_DressSpriteRenderer.sprite = m_DressColorResource.backSprite;
			m_PatternsSpriteRenderer.sprite = m_DressPatternResource.backSprite;
			m_OutlineSpriteRenderer.sprite = m_OutlineBackSprite;
			// The back view shows no face, so the face renderer is cleared.
			m_FaceSpriteRenderer.sprite = null;
		}

		private void ResetVisualFacingFront()
		{
			m_HairSpriteRenderer.sprite = m_HairResource.frontSprite;
			m_ShoesSpriteRenderer.sprite = m_ShoesResource.frontSprite;
			m_BodySpriteRenderer.sprite = m_SkinColorResource.frontSprite;
			m_DressSpriteRenderer.sprite = m_DressColorResource.frontSprite;
			m_PatternsSpriteRenderer.sprite = m_DressPatternResource.frontSprite;
			m_OutlineSpriteRenderer.sprite = m_OutlineFrontSprite;

			// The face depends on the Mom's isMainMom flag, which is read each time the front view
			// is shown.
			if (m_Mom.isMainMom)
			{
				m_FaceSpriteRenderer.sprite = m_SkinColorResource.happyFaceSprite;
			}
			else
			{
				m_FaceSpriteRenderer.sprite = m_SkinColorResource.angryFaceSprite;
			}
		}
	}
}
