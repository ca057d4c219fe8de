/*
 * Builds unique string ids: "guid" followed by a new Guid's hex digits with the hyphens stripped.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public static class domGuid
	{
		public static string Create()
		{
			return "guid" + System.Guid.NewGuid().ToString().Replace("-", "");
		}
	}
}
