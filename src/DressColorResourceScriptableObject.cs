/*
 * Creatable asset for a dress color option; it adds no fields to the base resource.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "DressColorResource", menuName = "ScriptableObjects/MomResource/DressColorResource")]
	public class DressColorResourceScriptableObject : MomResourceScriptableObject
	{
	}
}
