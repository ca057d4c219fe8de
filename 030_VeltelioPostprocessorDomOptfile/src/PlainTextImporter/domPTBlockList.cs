/*
 * Holds the mock blocks of one command, kept in the order they were parsed.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter
{
	public class domPTBlockList : List<domPTBlock>
	{
		public domPTBlockList()
		{
		}
	}
}
