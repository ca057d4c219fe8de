// Stand-in for Microsoft.JScript.ForIn (JScript .NET runtime): for...in visits the index/names of a JScript
// object or array and the elements of a .NET collection.
using System.Collections;

namespace Microsoft.JScript
{
	public sealed class ForIn
	{
		public static IEnumerator JScriptGetEnumerator(object obj)
		{
			ScriptObject scriptObject = obj as ScriptObject;
			if (scriptObject != null)
				return scriptObject.ForInKeys().GetEnumerator();
			IEnumerable collection = obj as IEnumerable;
			if (collection != null && !(obj is string))
				return collection.GetEnumerator();
			return new object[0].GetEnumerator();
		}
	}
}
