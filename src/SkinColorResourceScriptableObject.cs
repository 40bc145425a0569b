/*
 * Skin color option asset that adds the angry and happy face sprites MomVisual shows on the front
 * view.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "SkinColorResource", menuName = "ScriptableObjects/MomResource/SkinColorResource")]
	public class SkinColorResourceScriptableObject : MomResourceScriptableObject
	{
		[SerializeField]
		public Sprite angryFaceSprite = default;
		[SerializeField]
		public Sprite happyFaceSprite = default;
	}
}
