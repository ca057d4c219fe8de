// Stand-in for Microsoft.JScript.Globals (JScript .NET runtime): array literals.
namespace Microsoft.JScript
{
	public sealed class Globals
	{
		public static ArrayObject ConstructArrayLiteral(object[] args)
		{
			return new ArrayObject(args);
		}
	}
}
