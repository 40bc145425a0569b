/*
 * Builds in code the objects a scene would hold: a resources manager, the main camera with its
 * brain, the player and its gameplay manager, and moms whose behaviours and linked objects are
 * wired as a loaded scene would wire them. Each link goes through Engine.SetSerializedField by
 * field name, so a misspelt name throws MissingFieldException when the scene is built. Awake runs
 * on none of these until the caller calls Engine.FinishLoading, which Program and the tests do
 * after building.
 */
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;

namespace Game.Example
{
	/// <summary>
	/// Builds in code what a scene would hold, setting serialized fields as a loaded scene does;
	/// Engine.FinishLoading then calls Awake.
	/// </summary>
	public static class ExampleScene
	{
		/// <summary>
		/// A manager whose hair, shoes, skin colour, dress colour and dress pattern lists hold
		/// counts[0] to counts[4] resources, with blank sprites named after the part, side and index.
		/// </summary>
		public static MomResourcesManager CreateManager(params int[] counts)
		{
			// The manager's Awake waits for Engine.FinishLoading, so lookups that depend on it
			// must come after that call.
			MomResourcesManager manager = Engine.AddToScene<MomResourcesManager>(new GameObject("resources"));
			// counts needs at least five entries; fewer throws IndexOutOfRangeException at the
			// first missing index.
			Engine.SetSerializedField(manager, "m_HairResources", CreateResources<HairResourceScriptableObject>("hair", counts[0]));
			Engine.SetSerializedField(manager, "m_ShoesResources", CreateResources<ShoesResourceScriptableObject>("shoes", counts[1]));
			Engine.SetSerializedField(manager, "m_SkinColorResources", CreateResources<SkinColorResourceScriptableObject>("skin", counts[2]));
			Engine.SetSerializedField(manager, "m_DressColorResources", CreateResources<DressColorResourceScriptableObject>("dress colour", counts[3]));
			Engine.SetSerializedField(manager, "m_DressPatternResources", CreateResources<DressPatternResourceScriptableObject>("dress pattern", counts[4]));
			return manager;
		}

		/// <summary>
		/// A count of zero gives an empty list, which the tests use to make a manager invalid. For
		/// part "hair" and count 2 this gives "hair 0" and "hair 1", with sprites such as "hair 0
		/// front" and "hair 0 back".
		/// </summary>
		private static List<T> CreateResources<T>(string part, int count) where T : MomResourceScriptableObject, new()
		{
			List<T> resources = new List<T>();
			for (int i = 0; i < count; ++i)
			{
				T resource = new T
				{
					name = part + " " + i,
					frontSprite = new Sprite { name = part + " " + i + " front" },
					backSprite = new Sprite { name = part + " " + i + " back" }
				};
				// Only skin resources carry faces; the scene tests expect the happy face on the
				// main mom and the angry face on the others.
				if (resource is SkinColorResourceScriptableObject skin)
				{
					skin.happyFaceSprite = new Sprite { name = part + " " + i + " happy face" };
					skin.angryFaceSprite = new Sprite { name = part + " " + i + " angry face" };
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
			// The brain goes on the camera's own game object; each LateUpdate it makes the enabled
			// virtual camera of highest priority live.
			Engine.AddToScene<CinemachineBrain>(Engine.AddToScene<Camera>(new GameObject("main camera")).gameObject);
			GameObject player = new GameObject("player camera");
			// The gizmo test expects the main mom's line to end at this position.
			player.transform.position = new Vector3(0, 0, -10);
			Engine.AddToScene<CinemachineVirtualCamera>(player);
			GameplayManager gameplayManager = Engine.AddToScene<GameplayManager>(new GameObject("gameplay"));
			// m_Player holds the game object, not its virtual camera.
			Engine.SetSerializedField(gameplayManager, "m_Player", player);
		}

		/// <summary>
		/// Mom, MomVisual, AILogic and MomGrabbedFeedback share the mom's game object, so
		/// GetComponent among them finds each other. The camera, sounds, impulse source, particles
		/// and renderers each get their own object, named after the mom.
		/// </summary>
		public static ExampleMom CreateMom(string name, Vector3 position)
		{
			GameObject gameObject = new GameObject(name);
			gameObject.transform.position = position;
			ExampleMom mom = new ExampleMom
			{
				mom = Engine.AddToScene<Mom>(gameObject),
				visual = Engine.AddToScene<MomVisual>(gameObject),
				ai = Engine.AddToScene<AILogic>(gameObject),
				camera = Engine.AddToScene<CinemachineVirtualCamera>(new GameObject(name + " camera")),
				goodSound = Engine.AddToScene<AudioSource>(new GameObject(name + " good sound")),
				badSound = Engine.AddToScene<AudioSource>(new GameObject(name + " bad sound")),
				impulse = Engine.AddToScene<CinemachineImpulseSource>(new GameObject(name + " impulse")),
				particles = Engine.AddToScene<ParticleSystem>(new GameObject(name + " particles")),
				outlineBack = new Sprite { name = "outline back" },
				outlineFront = new Sprite { name = "outline front" }
			};
			// The feedback is added after the other three, and FinishLoading calls Awake in the
			// order components were added.
			MomGrabbedFeedback feedback = Engine.AddToScene<MomGrabbedFeedback>(gameObject);
			Engine.SetSerializedField(mom.mom, "m_MomGrabbedFeedback", feedback);
			Engine.SetSerializedField(mom.mom, "m_AiLogic", mom.ai);
			// The order sets the renderer indexes: 5 is the outline and 6 is the face, as Program
			// and SceneTests read them. Each field name is built from a part, for example
			// "m_HairSpriteRenderer".
			string[] parts = { "Hair", "Shoes", "Body", "Dress", "Patterns", "Outline", "Face" };
			for (int i = 0; i < parts.Length; ++i)
			{
				mom.renderers[i] = Engine.AddToScene<SpriteRenderer>(new GameObject(name + " " + parts[i]));
				Engine.SetSerializedField(mom.visual, "m_" + parts[i] + "SpriteRenderer", mom.renderers[i]);
			}
			Engine.SetSerializedField(mom.visual, "m_OutlineBackSprite", mom.outlineBack);
			Engine.SetSerializedField(mom.visual, "m_OutlineFrontSprite", mom.outlineFront);
			Engine.SetSerializedField(feedback, "m_VirtualCamera", mom.camera);
			Engine.SetSerializedField(feedback, "m_MomVisual", mom.visual);
			Engine.SetSerializedField(feedback, "m_GoodMomAudioSource", mom.goodSound);
			Engine.SetSerializedField(feedback, "m_BadMomAudioSource", mom.badSound);
			Engine.SetSerializedField(feedback, "m_BadMomImpulseSource", mom.impulse);
			Engine.SetSerializedField(feedback, "m_GoodMomParticleSystem", mom.particles);
			return mom;
		}
	}

	/// <summary>
	/// A mom's behaviours and what her scene links to them.
	/// </summary>
	public class ExampleMom
	{
		/// <summary>
		/// These hold the same objects that were set into the serialized fields, so the tests can
		/// check what the behaviours did to them.
		/// </summary>
		public Mom mom;
		public MomVisual visual;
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
		/// <summary>
		/// The tests expect outlineFront while she is grabbed and outlineBack otherwise.
		/// </summary>
		public Sprite outlineBack;
		public Sprite outlineFront;
	}
}
