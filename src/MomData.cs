/*
 * Value type holding one mom's look as five indices into MomResourcesManager's resource lists;
 * INVALID_ID (-1) marks a mom with no usable look.
 */
using System;
using UnityEngine;

namespace Game
{
	[Serializable]
	public struct MomData
	{
		public static int INVALID_ID = -1;
		public int hairId;
		public int shoesId;
		public int skinColorId;
		public int dressColorId;
		public int dressPatternId;

		public static MomData CreateInvalid()
		{
			MomData momData;

			momData.hairId = INVALID_ID;
			momData.shoesId = INVALID_ID;
			momData.skinColorId = INVALID_ID;
			momData.dressColorId = INVALID_ID;
			momData.dressPatternId = INVALID_ID;

			return momData;
		}

		/// <summary>
		/// Two moms are equal only when all five ids match; MomGenerator relies on this to keep
		/// other moms distinct from the main mom.
		/// </summary>
		public static bool operator ==(MomData momData1, MomData momData2)
		{
			return momData1.hairId == momData2.hairId &&
				momData1.shoesId == momData2.shoesId &&
				momData1.skinColorId == momData2.skinColorId &&
				momData1.dressColorId == momData2.dressColorId &&
				momData1.dressPatternId == momData2.dressPatternId;
		}

		public static bool operator !=(MomData momData1, MomData momData2)
		{
			return momData1.hairId != momData2.hairId ||
				momData1.shoesId != momData2.shoesId ||
				momData1.skinColorId != momData2.skinColorId ||
				momData1.dressColorId != momData2.dressColorId ||
				momData1.dressPatternId != momData2.dressPatternId;
		}

		public override int GetHashCode()
		{
			// Shift binds looser than +, so this groups as ((((hairId + shoesId) << (1 +
			// skinColorId)) << (2 + dressColorId)) << (3 + dressPatternId)) << 4. It depends only
			// on the ids, so equal values hash equally. For the invalid mom the result is -2 << 0
			// << 1 << 2 << 4 = -256.
			return hairId + shoesId << 1 + skinColorId << 2 + dressColorId << 3 + dressPatternId << 4;
		}

		public override bool Equals(object obj)
		{
			if(obj == null)
			{
				return false;
			}
			if(obj.GetType() != typeof(MomData))
			{
				return false;
			}

			return this == (MomData)obj;
		}

		public override string ToString()
		{
			return string.Format("Hair id: {0} - Shoes id: {1} - Skin color id: {2} - Dress color id: {3} - Dress pattern id: {4}",
				hairId, shoesId, skinColorId, dressColorId, dressPatternId);
		}
	}
}
