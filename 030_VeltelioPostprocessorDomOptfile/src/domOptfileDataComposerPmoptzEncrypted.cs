/*
 * Internal class holding one string constant and an empty constructor.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	internal class domOptfileDataComposerPmoptzEncrypted
	{
		public const string LICENCE_NAME = "DUCTPOST-2019.12-DUCTPOST";

		public domOptfileDataComposerPmoptzEncrypted ()
		{
		}
	}
}
