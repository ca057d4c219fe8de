/*
 * Copies a collection item by item: it creates a new L and adds each source item's Clone() result
 * cast to C. Map lists are read through their Values. A Clone() that returns something other than
 * a C adds null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public static class domCloner
	{
		public static object CloneMapList<L, C>(L a_source)
			where L : class, IMapList<C>, new()
			where C : class, IIdentified, ICloneable
		{
			L target = new L();

			foreach (C source in a_source.Values)
				target.Add(source.Clone() as C);

			return target;
		}

		public static object CloneArrayList<L, C>(L a_source)
			where L : class, IList<C>, new()
			where C : class, ICloneable
		{
			L target = new L();

			foreach (C source in a_source)
				target.Add(source.Clone() as C);

			return target;
		}
	}
}
