/*
 * Hair option asset that carries a color thumbnail sprite on top of the shared sprites.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "HairResource", menuName = "ScriptableObjects/MomResource/HairResource")]
	public class HairResourceScriptableObject : MomResourceScriptableObject
	{
		[SerializeField]
		public Sprite colorThumbnailSprite = default;
	}
}
