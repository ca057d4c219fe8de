/*
 * Creates domText instances. It supplies an empty prototype list, so new texts come only through
 * CreateText.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domTextFactory : domFactoryWithPrototypeList< domTextFactory, domTextList >
	{
		public domTextFactory()	{ }

		public override domTextList CreatePrototypes() { return CreateEmptyList(); }

		public domText CreateText( string a_sId, string a_sName )
		{
			return new domText( a_sId, a_sName );
		}
	}
}
