/*
 * Creatable asset for a dress pattern option; it adds no fields to the base resource.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "DressPatternResource", menuName = "ScriptableObjects/MomResource/DressPatternResource")]
	public class DressPatternResourceScriptableObject : MomResourceScriptableObject
	{
	}
}
