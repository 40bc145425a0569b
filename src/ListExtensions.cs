using System.Collections.Generic;

namespace Game
{
	public static class ListExtensions
	{
		/// <summary>
		/// True when the list holds no element.
		/// </summary>
		public static bool IsEmpty<T>(this List<T> list)
		{
			return list.Count == 0;
		}
	}
}
