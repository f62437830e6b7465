/*
 * A Try-style lookup that gives an execution order for a type through order.
 */
using System;

namespace Moon
{
	public interface IMoonDriverExecutionOrderMap
	{
		bool TryGetExecutionOrderFor(Type type, out int order);
	}
}
