// Stand-in for Microsoft.JScript.GlobalObject (JScript .NET runtime): the global Error constructor.
namespace Microsoft.JScript
{
	public class GlobalObject
	{
		private static readonly ErrorConstructor s_error = new ErrorConstructor();

		public static ErrorConstructor Error
		{
			get { return s_error; }
		}
	}
}
