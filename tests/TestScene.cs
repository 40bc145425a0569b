using System;
using System.Collections.Generic;
using System.IO;
using Cinemachine;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Builds what a scene would hold, as a loaded scene sets it, before FinishLoading.
	/// </summary>
	internal static class TestScene
	{
		/// <summary>
		/// A manager whose hair, shoes, skin colour, dress colour and dress pattern lists hold
		/// counts[0] to counts[4] resources.
		/// </summary>
		public static MomResourcesManager CreateManager(params int[] counts)
		{
			MomResourcesManager manager = Engine.AddToScene<MomResourcesManager>(new GameObject("resources"));
			Engine.SetSerializedField(manager, "m_HairResources", CreateResources<HairResourceScriptableObject>(counts[0]));
			Engine.SetSerializedField(manager, "m_ShoesResources", CreateResources<ShoesResourceScriptableObject>(counts[1]));
			Engine.SetSerializedField(manager, "m_SkinColorResources", CreateResources<SkinColorResourceScriptableObject>(counts[2]));
			Engine.SetSerializedField(manager, "m_DressColorResources", CreateResources<DressColorResourceScriptableObject>(counts[3]));
			Engine.SetSerializedField(manager, "m_DressPatternResources", CreateResources<DressPatternResourceScriptableObject>(counts[4]));
			return manager;
		}

		public static List<T> CreateResources<T>(int count) where T : MomResourceScriptableObject, new()
		{
			List<T> resources = new List<T>();
			for (int i = 0; i < count; ++i)
			{
				T resource = new T { frontSprite = new Sprite(), backSprite = new Sprite() };
				if (resource is SkinColorResourceScriptableObject skin)
				{
					skin.happyFaceSprite = new Sprite();
					skin.angryFaceSprite = new Sprite();
				}
				resources.Add(resource);
			}
			return resources;
		}

		/// <summary>
		/// The main camera with its brain, and the player with its virtual camera, held by the
		/// GameplayManager.
		/// </summary>
		public static void CreateCameraAndPlayer()
		{
			Engine.AddToScene<CinemachineBrain>(Engine.AddToScene<Camera>(new GameObject("main camera")).gameObject);
			GameObject player = new GameObject("player");
			player.transform.position = new Vector3(0, 0, 5);
			Engine.AddToScene<CinemachineVirtualCamera>(player);
			GameplayManager gameplayManager = Engine.AddToScene<GameplayManager>(new GameObject("gameplay"));
			Engine.SetSerializedField(gameplayManager, "m_Player", player);
		}

		public static TestMom CreateMom(string name)
		{
			GameObject gameObject = new GameObject(name);
			TestMom mom = new TestMom
			{
				mom = Engine.AddToScene<Mom>(gameObject),
				visual = Engine.AddToScene<MomVisual>(gameObject),
				feedback = Engine.AddToScene<MomGrabbedFeedback>(gameObject),
				ai = Engine.AddToScene<AILogic>(gameObject),
				camera = Engine.AddToScene<CinemachineVirtualCamera>(new GameObject(name + " camera")),
				goodSound = Engine.AddToScene<AudioSource>(new GameObject(name + " good sound")),
				badSound = Engine.AddToScene<AudioSource>(new GameObject(name + " bad sound")),
				impulse = Engine.AddToScene<CinemachineImpulseSource>(new GameObject(name + " impulse")),
				particles = Engine.AddToScene<ParticleSystem>(new GameObject(name + " particles")),
				outlineBack = new Sprite(),
				outlineFront = new Sprite()
			};
			Engine.SetSerializedField(mom.mom, "m_MomGrabbedFeedback", mom.feedback);
			Engine.SetSerializedField(mom.mom, "m_AiLogic", mom.ai);
			string[] parts = { "Hair", "Shoes", "Body", "Dress", "Patterns", "Outline", "Face" };
			for (int i = 0; i < parts.Length; ++i)
			{
				mom.renderers[i] = Engine.AddToScene<SpriteRenderer>(new GameObject(name + " " + parts[i]));
				Engine.SetSerializedField(mom.visual, "m_" + parts[i] + "SpriteRenderer", mom.renderers[i]);
			}
			Engine.SetSerializedField(mom.visual, "m_OutlineBackSprite", mom.outlineBack);
			Engine.SetSerializedField(mom.visual, "m_OutlineFrontSprite", mom.outlineFront);
			Engine.SetSerializedField(mom.feedback, "m_VirtualCamera", mom.camera);
			Engine.SetSerializedField(mom.feedback, "m_MomVisual", mom.visual);
			Engine.SetSerializedField(mom.feedback, "m_GoodMomAudioSource", mom.goodSound);
			Engine.SetSerializedField(mom.feedback, "m_BadMomAudioSource", mom.badSound);
			Engine.SetSerializedField(mom.feedback, "m_BadMomImpulseSource", mom.impulse);
			Engine.SetSerializedField(mom.feedback, "m_GoodMomParticleSystem", mom.particles);
			return mom;
		}

		/// <summary>
		/// Runs frames until done is true, a thousand at the most.
		/// </summary>
		public static void RunFramesUntil(Func<bool> done)
		{
			for (int frame = 0; frame < 1000 && !done(); ++frame)
			{
				Engine.RunFrame();
			}
			Assert.True(done());
		}

		/// <summary>
		/// What the action prints.
		/// </summary>
		public static string Capture(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
	}

	/// <summary>
	/// A mom's behaviours and what her scene links to them.
	/// </summary>
	internal class TestMom
	{
		public Mom mom;
		public MomVisual visual;
		public MomGrabbedFeedback feedback;
		public AILogic ai;
		public CinemachineVirtualCamera camera;
		public AudioSource goodSound;
		public AudioSource badSound;
		public CinemachineImpulseSource impulse;
		public ParticleSystem particles;
		/// <summary>
		/// Hair, shoes, body, dress, patterns, outline and face.
		/// </summary>
		public SpriteRenderer[] renderers = new SpriteRenderer[7];
		public Sprite outlineBack;
		public Sprite outlineFront;
	}
}
