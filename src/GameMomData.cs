/*
 * Bundles the main mom's appearance with the other moms' appearances for one game, as produced by
 * MomGenerator.GenerateMomData. CreateInvalid gives the fallback returned when resources are
 * unusable, and ToString dumps both parts for logging.
 */
using UnityEngine;
using UnityEngine.Assertions;

namespace Game
{
	[System.Serializable]
	public struct GameMomData
	{
		public MomData mainMomData;
		public MomData[] otherMomsData;

		/// <summary>
		/// Creates a GameMomData to return when something is invalid
		/// </summary>
		/// <returns>The invalid game mom data</returns>
		public static GameMomData CreateInvalid()
		{
			GameMomData invalidGameMomData;

			invalidGameMomData.mainMomData = MomData.CreateInvalid();
			// The array has length 0 rather than being null, so the invalid value still has zero
			// other moms to iterate.
			invalidGameMomData.otherMomsData = new MomData[0];

			return invalidGameMomData;
		}

		public override string ToString()
		{
			int otherMomDataCount = 0;
			string otherMomsDataAsStr = "";

			// A default-constructed struct has a null array, so the count stays 0 here.
			if(otherMomsData != null)
			{
				otherMomDataCount = otherMomsData.Length;
				foreach(MomData momData in otherMomsData)
				{
					otherMomsDataAsStr += string.Format("{0}\n", momData);
				}
			}

			return string.Format("Main mom\n {0}\n ------------- \nOther moms (count = {1})\n{2}\n ----------",
				mainMomData, otherMomDataCount, otherMomsDataAsStr);
		}
	}
}
