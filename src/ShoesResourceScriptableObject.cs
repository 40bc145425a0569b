/*
 * Creatable asset for a shoes option; it adds no fields to the base resource.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "ShoesResource", menuName = "ScriptableObjects/MomResource/ShoesResource")]
	public class ShoesResourceScriptableObject : MomResourceScriptableObject
	{
	}
}
