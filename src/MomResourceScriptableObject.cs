/*
 * Base asset for one appearance option: a thumbnail, front and back sprites, and a runtime id.
 */
using UnityEngine;

namespace Game
{
	public class MomResourceScriptableObject : ScriptableObject
	{
		[SerializeField]
		public Sprite thumbnailSprite = default;

		[SerializeField]
		public Sprite frontSprite = default;
		[SerializeField]
		public Sprite backSprite = default;

		/// <summary>
		/// Not serialized by Unity; it is set to the list index in MomResourcesManager.Awake.
		/// </summary>
		public int id { get; set; }
	}
}
