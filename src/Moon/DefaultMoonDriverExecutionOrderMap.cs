using System;
using System.Collections.Generic;

namespace Moon
{
	public class DefaultMoonDriverExecutionOrderMap : IMoonDriverExecutionOrderMap
	{
		/// <summary>
		/// Keyed by the exact component Type. A subclass does not share its base's entry unless one
		/// is added for it.
		/// </summary>
		private Dictionary<Type, int> m_orderByType;

		[JetBrains.Annotations.UsedImplicitly]
		public static IMoonDriverExecutionOrderMap Get()
		{
			return null;
		}

		/// <summary>
		/// Follows the Try pattern. When it returns false, order is 0, so check the result before
		/// using the value.
		/// </summary>
		public bool TryGetExecutionOrderFor(Type type, out int order)
		{
			order = 0;
			return false;
		}
	}
}
