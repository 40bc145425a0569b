/*
 * Tests MomResourcesManager lookups and validity, the looks that MomGenerator deals out, MomData
 * equality, and the whole example program's output. Each test builds its own scene with
 * ExampleScene and calls Engine.FinishLoading before anything that needs ids set by Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Example;
using Xunit;

namespace Game.Tests
{
	public class RoundTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so the static scene is emptied before each
		/// one.
		/// </summary>
		public RoundTests()
		{
			Engine.ClearScene();
		}

		[Fact]
		public void AwakeSetsIdsToListIndexesAndLooksUpByEnumOrClass()
		{
			// With these counts there are three hairs and two shoes.
			MomResourcesManager manager = ExampleScene.CreateManager(3, 2, 1, 1, 1);
			Engine.FinishLoading();

			Assert.True(manager.IsValid());
			Assert.Equal(3, manager.GetResourceCount(MomResourcesManager.ResourceType.Hair));
			Assert.Equal(2, manager.GetResourceCount<ShoesResourceScriptableObject>());
			for (int i = 0; i < 3; ++i)
			{
				// After Awake, each id equals the resource's index in its list.
				Assert.Equal(i, manager.GetResourceFromId<HairResourceScriptableObject>(i).id);
			}
			Assert.Equal(1, manager.GetResourceFromId(MomResourcesManager.ResourceType.Shoes, 1).id);
			// Id 3 is one past the end of the three hairs, so the lookup finds nothing; INVALID_ID
			// finds nothing too.
			Assert.Null(manager.GetResourceFromId<HairResourceScriptableObject>(3));
			Assert.Null(manager.GetResourceFromId<ShoesResourceScriptableObject>(MomData.INVALID_ID));
		}

		[Fact]
		public void ManagerIsInvalidWithAnEmptyListOrANullEntry()
		{
			// IsValid is checked here without FinishLoading; an empty dress colour list is enough
			// to make it false.
			MomResourcesManager empty = ExampleScene.CreateManager(1, 1, 1, 0, 1);
			Assert.False(empty.IsValid());

			MomResourcesManager withNull = ExampleScene.CreateManager(1, 1, 1, 1, 1);
			// The shoes list is replaced after creation with one that holds a single null entry.
			Engine.SetSerializedField(withNull, "m_ShoesResources", new List<ShoesResourceScriptableObject> { null });
			Assert.False(withNull.IsValid());
		}

		[Fact]
		public void OtherLooksDifferFromTheMainOne()
		{
			// Only two looks exist, so an other look that could repeat the main one would show.
			ExampleScene.CreateManager(2, 1, 1, 1, 1);
			Engine.FinishLoading();

			// Twenty moms give one main look and nineteen others.
			GameMomData round = new MomGenerator(20).GenerateMomData();

			Assert.Equal(19, round.otherMomsData.Length);
			Assert.All(round.otherMomsData, other => Assert.True(other != round.mainMomData));
		}

		[Fact]
		public void OneLookPerListRepeatsIt()
		{
			ExampleScene.CreateManager(1, 1, 1, 1, 1);
			Engine.FinishLoading();

			// With one resource in each list, no look can differ from the main one, so every other
			// look repeats it.
			GameMomData round = new MomGenerator(3).GenerateMomData();

			Assert.Equal(2, round.otherMomsData.Length);
			Assert.All(round.otherMomsData, other => Assert.True(other == round.mainMomData));
		}

		[Fact]
		public void AnInvalidManagerWarnsAndGivesInvalidData()
		{
			// Zero shoes make the manager invalid.
			ExampleScene.CreateManager(1, 0, 1, 1, 1);
			Engine.FinishLoading();
			GameMomData round = default;

			// Capture redirects Console, so the warning is read from the output; the lambda sets
			// round.
			string output = TestScene.Capture(() => round = new MomGenerator(3).GenerateMomData());

			Assert.Contains("Warning: The mom resources manager was invalid", output);
			Assert.True(round.mainMomData == MomData.CreateInvalid());
			Assert.Empty(round.otherMomsData);
		}

		[Fact]
		public void TheExamplePlaysBothGrabsAndTheGizmo()
		{
			string output = TestScene.Capture(() => Program.Main(new[] { "3" }));

			Assert.Contains("Other moms (count = 2)", output);
			Assert.Contains("mom 1 stopped being grabbed; her sprites: hair", output);
			// Searching only after the grab message shows that mom 1 walks once she is let go.
			Assert.Contains("AI walking", output.Substring(output.IndexOf("Mom mom 1 grabbed")));
			Assert.Contains("mom 0 stopped being grabbed", output);
			Assert.Contains("Gizmo line from", output);
		}

		[Fact]
		public void MomDataEqualityRules()
		{
			MomData look = new MomData { hairId = 1, shoesId = 2, skinColorId = 0, dressColorId = 3, dressPatternId = 1 };
			MomData same = look;
			MomData other = look;
			// other differs from look only in dressPatternId.
			other.dressPatternId = 0;

			Assert.True(look == same && !(look != same));
			Assert.True(look != other && !(look == other));
			Assert.True(look.Equals((object)same));
			Assert.False(look.Equals(other));
			Assert.False(look.Equals(null));
			// Equals is false for null and for an object of another type.
			Assert.False(look.Equals("look"));
			Assert.Equal(look.GetHashCode(), same.GetHashCode());
			// Even a default GameMomData, with nothing set, prints a count of zero.
			Assert.Contains("(count = 0)", default(GameMomData).ToString());
		}
	}
}
