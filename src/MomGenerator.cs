/*
 * Rolls random appearances for one game's moms: one main mom plus numberOfMoms - 1 others, with
 * each id drawn uniformly from the matching MomResourcesManager list. Other moms are rerolled
 * until they differ from the main mom, unless every list holds exactly one entry. Other moms are
 * not checked against each other, so duplicates among them can occur.
 */
using UnityEngine;

namespace Game
{
	public class MomGenerator
	{
		private int m_NumberOfMoms = 0;

		/// <summary>
		/// This count excludes the main mom, so numberOfMoms 5 gives 4 others.
		/// </summary>
		private int numberOfOtherMoms { get { return m_NumberOfMoms - 1; } }

		public int numberOfMoms
		{
			get { return m_NumberOfMoms; }
			set { m_NumberOfMoms = value; }
		}

		public MomGenerator(int numberOfMoms)
		{	
			m_NumberOfMoms = numberOfMoms;
		}

		public GameMomData GenerateMomData()
		{
			if(!Singleton<MomResourcesManager>.Instance.IsValid())
			{
				Debug.LogWarning("The mom resources manager was invalid. You must add one MomResourcesManager to you world and fill each resource list with at least one element. Each element must be non null.");
				return GameMomData.CreateInvalid();
			}

			GameMomData gameMomData = new GameMomData();

			gameMomData.mainMomData = GenerateRandomMomData();
			gameMomData.otherMomsData = new MomData[numberOfOtherMoms];

			// Checked once before the loop. When all lists have size one, every roll equals the
			// main mom, so the reroll loop would never end.
			bool canHaveOtherMoms = CanHaveOtherMoms();

			for (int i = 0; i < numberOfOtherMoms; ++i)
			{
				MomData newMomData;

				if(canHaveOtherMoms)
				{
					newMomData = GenerateRandomMomDataThatIsNot(gameMomData.mainMomData);
				}
				else
				{
					newMomData = GenerateRandomMomData();
				}

				gameMomData.otherMomsData[i] = newMomData;
			}

			return gameMomData;
		}

		private bool CanHaveOtherMoms()
		{
			MomResourcesManager manager = Singleton<MomResourcesManager>.Instance;

			// False only when all five lists have exactly one entry each.
			return manager.GetResourceCount(MomResourcesManager.ResourceType.Hair) != 1 || 
				manager.GetResourceCount(MomResourcesManager.ResourceType.Shoes) != 1 || 
				manager.GetResourceCount(MomResourcesManager.ResourceType.SkinColor) != 1 || 
				manager.GetResourceCount(MomResourcesManager.ResourceType.DressColor) != 1 || 
				manager.GetResourceCount(MomResourcesManager.ResourceType.DressPattern) != 1;
		}

		private MomData GenerateRandomMomData()
		{
			MomResourcesManager manager = Singleton<MomResourcesManager>.Instance;

			MomData momData = new MomData();

			// Random.Range with ints excludes the upper bound, so 3 hair entries give hairId 0, 1
			// or 2.
			momData.hairId = Random.Range(0, manager.GetResourceCount(MomResourcesManager.ResourceType.Hair));
			momData.shoesId = Random.Range(0, manager.GetResourceCount(MomResourcesManager.ResourceType.Shoes));
			momData.skinColorId = Random.Range(0, manager.GetResourceCount(MomResourcesManager.ResourceType.SkinColor));
			momData.dressColorId = Random.Range(0, manager.GetResourceCount(MomResourcesManager.ResourceType.DressColor));
			momData.dressPatternId = Random.Range(0, manager.GetResourceCount(MomResourcesManager.ResourceType.DressPattern));

			return momData;
		}

		private MomData GenerateRandomMomDataThatIsNot(MomData momDataThatIsNot)
		{
			MomData momData;

			// Rejection sampling: with only 2 possible combinations, half the rolls are rejected
			// on average.
			do
			{
				momData = GenerateRandomMomData();
			}
			while (momData == momDataThatIsNot);

			return momData;
		}
	}
}
