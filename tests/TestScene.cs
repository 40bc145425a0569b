using System;
using System.Collections.Generic;
using System.IO;
using Game;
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
}
