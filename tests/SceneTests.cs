/*
 * Drives a scene with two resources per list, the camera and player, and two moms, a main one and
 * another, both showing the same look. The tests check the sprites swap on grab and release, that
 * grabbing the other mom gives the bad feedback and lets her go, that grabbing the main mom gives
 * the good feedback and keeps her, and that only the main mom draws a gizmo. Each test gets a
 * fresh scene from the constructor.
 */
using UnityEngine;
using Game.Example;
using Xunit;

namespace Game.Tests
{
	public class SceneTests
	{
		private readonly MomResourcesManager m_Manager;
		private readonly ExampleMom m_MainMom;
		private readonly ExampleMom m_OtherMom;
		private readonly MomData m_Look = new MomData { hairId = 1, shoesId = 0, skinColorId = 1, dressColorId = 0, dressPatternId = 1 };
		/// <summary>
		/// Counts OnStoppedGrabbing from either mom.
		/// </summary>
		private int m_StoppedGrabbing = 0;

		public SceneTests()
		{
			Engine.ClearScene();
			m_Manager = ExampleScene.CreateManager(2, 2, 2, 2, 2);
			ExampleScene.CreateCameraAndPlayer();
			m_MainMom = ExampleScene.CreateMom("main mom", new Vector3(0, 0, 0));
			m_OtherMom = ExampleScene.CreateMom("other mom", new Vector3(2, 0, 0));
			Engine.FinishLoading();
			m_MainMom.mom.isMainMom = true;
			m_MainMom.visual.data = m_Look;
			m_OtherMom.visual.data = m_Look;
			m_MainMom.mom.OnStoppedGrabbing += () => ++m_StoppedGrabbing;
			m_OtherMom.mom.OnStoppedGrabbing += () => ++m_StoppedGrabbing;
			// One frame runs Start on every enabled behaviour before a test begins.
			Engine.RunFrame();
		}

		/// <summary>
		/// Renderers 0 to 4 show the look's parts and 5 shows the outline; 6 shows the face only
		/// from the front, happy for the main mom and angry otherwise.
		/// </summary>
		private void AssertSprites(ExampleMom mom, bool front)
		{
			// Every id in m_Look is 0 or 1, inside the two resources per list.
			MomResourceScriptableObject[] parts =
			{
				m_Manager.GetResourceFromId<HairResourceScriptableObject>(m_Look.hairId),
				m_Manager.GetResourceFromId<ShoesResourceScriptableObject>(m_Look.shoesId),
				m_Manager.GetResourceFromId<SkinColorResourceScriptableObject>(m_Look.skinColorId),
				m_Manager.GetResourceFromId<DressColorResourceScriptableObject>(m_Look.dressColorId),
				m_Manager.GetResourceFromId<DressPatternResourceScriptableObject>(m_Look.dressPatternId)
			};
			for (int i = 0; i < parts.Length; ++i)
			{
				Assert.Same(front ? parts[i].frontSprite : parts[i].backSprite, mom.renderers[i].sprite);
			}
			Assert.Same(front ? mom.outlineFront : mom.outlineBack, mom.renderers[5].sprite);
			SkinColorResourceScriptableObject skin = (SkinColorResourceScriptableObject)parts[2];
			Sprite face = mom.mom.isMainMom ? skin.happyFaceSprite : skin.angryFaceSprite;
			Assert.Same(front ? face : null, mom.renderers[6].sprite);
		}

		[Fact]
		public void DrawsTheBackThenTheFrontWithAFaceWhenGrabbed()
		{
			foreach (ExampleMom mom in new[] { m_MainMom, m_OtherMom })
			{
				AssertSprites(mom, false);
				mom.visual.OnHandGrabbed();
				AssertSprites(mom, true);
				mom.visual.OnHandReleased();
				AssertSprites(mom, false);
			}
		}

		[Fact]
		public void GrabbingAnotherMomZoomsShakesAndLetsHerWalkOnAfter()
		{
			// Grabbing twice shows a grab can be repeated; the impulse count goes up by one each
			// time.
			for (int grab = 1; grab <= 2; ++grab)
			{
				m_OtherMom.mom.Grab();
				float x = m_OtherMom.mom.transform.position.x;
				Assert.Equal(100, m_OtherMom.camera.Priority);
				Assert.True(RenderSettings.fog);
				Assert.Equal(Color.red, RenderSettings.fogColor);
				AssertSprites(m_OtherMom, true);

				// RunFramesUntil fails the test if this takes more than a thousand frames.
				TestScene.RunFramesUntil(() => m_OtherMom.impulse.impulseCount == grab);
				Assert.True(m_OtherMom.badSound.isPlaying);
				Assert.Equal(0.2f, RenderSettings.fogDensity);
				// An unchanged x means she did not walk while grabbed.
				Assert.Equal(x, m_OtherMom.mom.transform.position.x);
				Assert.Equal(grab - 1, m_StoppedGrabbing);

				TestScene.RunFramesUntil(() => m_StoppedGrabbing == grab);
				Assert.Equal(1, m_OtherMom.camera.Priority);
				Assert.False(RenderSettings.fog);
				AssertSprites(m_OtherMom, false);
				// One frame after release, her x has grown, so she walks again.
				Engine.RunFrame();
				Assert.True(m_OtherMom.mom.transform.position.x > x);
			}
			Assert.False(m_OtherMom.goodSound.isPlaying || m_OtherMom.particles.isPlaying);
		}

		[Fact]
		public void GrabbingTheMainMomPlaysTheGoodFeedbackAndKeepsHerGrabbed()
		{
			m_MainMom.mom.Grab();
			Assert.Equal(Color.magenta, RenderSettings.fogColor);
			TestScene.RunFramesUntil(() => m_StoppedGrabbing == 1);

			Assert.True(m_MainMom.goodSound.isPlaying && m_MainMom.particles.isPlaying);
			Assert.False(m_MainMom.badSound.isPlaying);
			Assert.Equal(0, m_MainMom.impulse.impulseCount);
			// A second grab of the main mom prints nothing.
			Assert.Equal("", TestScene.Capture(m_MainMom.mom.Grab));
			// 300 frames of 0.02 s are six seconds, long enough to show she is never let go.
			for (int frame = 0; frame < 300; ++frame)
			{
				Engine.RunFrame();
			}
			Assert.Equal(1, m_StoppedGrabbing);
			Assert.Equal(100, m_MainMom.camera.Priority);
			Assert.True(RenderSettings.fog);
			Assert.Equal(0.2f, RenderSettings.fogDensity);
			AssertSprites(m_MainMom, true);
			Assert.False(m_MainMom.ai.enabled);
		}

		[Fact]
		public void OnlyTheMainMomDrawsALineToThePlayer()
		{
			// With the player at (0, 0, -10), the only line expected runs from here; the other mom
			// draws none.
			m_MainMom.mom.transform.position = new Vector3(1, 0, 0);

			string lines = TestScene.Capture(Engine.DrawGizmos);

			// Removing carriage returns makes the comparison match on any newline convention.
			Assert.Equal("Gizmo line from (1, 0, 0) to (0, 0, -10)\n", lines.Replace("\r", ""));
		}
	}
}
