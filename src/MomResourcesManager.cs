/*
 * Singleton holding the editor-filled lists of appearance options, one list per ResourceType, and
 * resolving MomData ids to assets. An id is simply the option's index in its list, and Awake
 * writes that index into each asset. Lookups go either by the ResourceType enum or by asset class,
 * which is mapped to the enum first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game
{
	public class MomResourcesManager : Singleton<MomResourcesManager>
	{
		public enum ResourceType
		{
			Hair,
			Shoes,
			SkinColor,
			DressColor,
			DressPattern
		}

		[SerializeField]
		private List<HairResourceScriptableObject> m_HairResources = new List<HairResourceScriptableObject>();
		[SerializeField]
		private List<ShoesResourceScriptableObject> m_ShoesResources = new List<ShoesResourceScriptableObject>();
		[SerializeField]
		private List<SkinColorResourceScriptableObject> m_SkinColorResources = new List<SkinColorResourceScriptableObject>();
		[SerializeField]
		private List<DressColorResourceScriptableObject> m_DressColorResources = new List<DressColorResourceScriptableObject>();
		[SerializeField]
		private List<DressPatternResourceScriptableObject> m_DressPatternResources = new List<DressPatternResourceScriptableObject>();

		/// <summary>
		/// Every list must be non-null, not IsEmpty, and free of null entries; MomGenerator refuses
		/// to roll moms otherwise.
		/// </summary>
		public bool IsValid()
		{
			return m_HairResources != null && !m_HairResources.IsEmpty() && !m_HairResources.Contains(null) &&
				m_ShoesResources != null && !m_ShoesResources.IsEmpty() && !m_ShoesResources.Contains(null) &&
				m_SkinColorResources != null && !m_SkinColorResources.IsEmpty() && !m_SkinColorResources.Contains(null) &&
				m_DressColorResources != null && !m_DressColorResources.IsEmpty() && !m_DressColorResources.Contains(null) &&
				m_DressPatternResources != null && !m_DressPatternResources.IsEmpty() && !m_DressPatternResources.Contains(null);
		}

		private ResourceType GetResourceTypeFromClass<T>()
		{
			if (typeof(T) == typeof(HairResourceScriptableObject))
			{
				return ResourceType.Hair;
			}
			if (typeof(T) == typeof(ShoesResourceScriptableObject))
			{
				return ResourceType.Shoes;
			}
			if (typeof(T) == typeof(SkinColorResourceScriptableObject))
			{
				return ResourceType.SkinColor;
			}
			if (typeof(T) == typeof(DressColorResourceScriptableObject))
			{
				return ResourceType.DressColor;
			}
			if (typeof(T) == typeof(DressPatternResourceScriptableObject))
			{
				return ResourceType.DressPattern;
			}

			// Any other class falls back to Hair.
			return ResourceType.Hair;
		}

		public int GetResourceCount<T>() where T : MomResourceScriptableObject
		{
			return GetResourceCount(GetResourceTypeFromClass<T>());
		}

		public int GetResourceCount(ResourceType type)
		{
			List<MomResourceScriptableObject> resourceList = GetResourceListFromType(type);
			if (resourceList == null)
			{
				// Reached only for a ResourceType value outside the five named ones.
				return 0;
			}

			return resourceList.Count;
		}

		public T GetResourceFromId<T>(int id) where T : MomResourceScriptableObject
		{
			return (T)GetResourceFromId(GetResourceTypeFromClass<T>(), id);
		}

		public MomResourceScriptableObject GetResourceFromId(ResourceType type, int id)
		{
			List<MomResourceScriptableObject> resourceList = GetResourceListFromType(type);

			// Out-of-range ids, including INVALID_ID (-1), give null instead of throwing.
			if(id > resourceList.Count - 1 || id < 0)
			{
				return null;
			}

			return resourceList[id];
		}

		private List<MomResourceScriptableObject> GetResourceListFromType(ResourceType type)
		{
			switch (type)
			{
				case ResourceType.Hair:
					// Each call builds a new list holding the same asset references, so writes to
					// the assets persist while changes to the list itself do not.
					return m_HairResources.Cast<MomResourceScriptableObject>().ToList();
				case ResourceType.Shoes:
					return m_ShoesResources.Cast<MomResourceScriptableObject>().ToList();
				case ResourceType.SkinColor:
					return m_SkinColorResources.Cast<MomResourceScriptableObject>().ToList();
				case ResourceType.DressColor:
					return m_DressColorResources.Cast<MomResourceScriptableObject>().ToList();
				case ResourceType.DressPattern:
					return m_DressPatternResources.Cast<MomResourceScriptableObject>().ToList();
			}

			return null;
		}

		protected override void Awake()
		{
			base.Awake();

			// Ids are written to the shared asset objects so that id matches the index
			// GetResourceFromId expects; for example, the third hair asset gets id 2.
			InitializeIds(GetResourceListFromType(ResourceType.Hair));
			InitializeIds(GetResourceListFromType(ResourceType.Shoes));
			InitializeIds(GetResourceListFromType(ResourceType.SkinColor));
			InitializeIds(GetResourceListFromType(ResourceType.DressColor));
			InitializeIds(GetResourceListFromType(ResourceType.DressPattern));
		}

		private void InitializeIds(List<MomResourceScriptableObject> momResources)
		{
			for (int i = 0; i < momResources.Count; ++i)
			{
				momResources[i].id = i;
			}
		}
	}
}
