/*
 * Scans the types of every loaded assembly once, in Get, and stores the declared execution order
 * of each Unity component type. Lookups afterwards only read that table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Moon
{
	public class DefaultMoonDriverExecutionOrderMap : IMoonDriverExecutionOrderMap
	{
		private Dictionary<Type, int> m_orderByType;

		/// <summary>
		/// Builds the map from the DefaultExecutionOrder attribute on the loaded component types.
		/// </summary>
		[JetBrains.Annotations.UsedImplicitly]
		public static IMoonDriverExecutionOrderMap Get()
		{
			var map = new DefaultMoonDriverExecutionOrderMap { m_orderByType = new Dictionary<Type, int>() };
			foreach (Type type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(assembly => assembly.GetTypes()))
			{
				// With inherit set to false, a subclass of an attributed component gets an entry
				// only if it carries the attribute itself.
				if (typeof(Component).IsAssignableFrom(type) && type.GetCustomAttribute<DefaultExecutionOrder>(false) is DefaultExecutionOrder attribute)
				{
					map.m_orderByType.Add(type, attribute.order);
				}
			}

			return map;
		}

		public bool TryGetExecutionOrderFor(Type type, out int order)
		{
			// A type with no entry yields false and an order of 0.
			return m_orderByType.TryGetValue(type, out order);
		}
	}
}
