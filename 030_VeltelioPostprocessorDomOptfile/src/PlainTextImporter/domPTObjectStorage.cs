/*
 * Maps names to parsed mock objects, so each name holds at most one object.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTObjectStorage : Dictionary<string, domPTObject>
	{
		public domPTObjectStorage()
		{
		}
	}
}
