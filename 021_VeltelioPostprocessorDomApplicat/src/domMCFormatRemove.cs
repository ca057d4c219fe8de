/*
 * Removes a format from an optfile's format list as one compound command. First, the parameters
 * returned by FindByFormat are switched to the format with id "0"; then the format itself leaves
 * the list. The switch step is a clone of a prototype that Init looks up by the first constructor
 * name, so Init must run before Parameters is set.
 */
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>
	/// Implements removing format from a list
	/// </summary>
	public class domMCFormatRemove : domMCCompoundBase
	{
		public domMCFormatRemove(string a_id, params string[] a_commandNames)
			: base(a_id)
		{
			m_commandNames = a_commandNames;
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				// Parameters: [0] the format list, whose parent must be the optfile, and [1] the
				// format to remove.
				domFormatList formatList = value[0] as domFormatList;
				domOptfile optfile = formatList.Parent as domOptfile;
				domFormat format = value[1] as domFormat;

				var paramsUsingFormat = optfile.Parameters.FindByFormat(format);

				// The parameters are re-pointed before the format is removed, so that by the time
				// the format leaves the list nothing found by FindByFormat still uses it.
				IModificationCommand mc = m_mcChangeFormat.Clone() as IModificationCommand;
				mc.Parameters = new object[] { paramsUsingFormat, optfile.Formats["0"] };
				m_mcSequence.Add(mc);

				// The setter appends to m_mcSequence without clearing it first.
				mc = s_mcRemoveFormat.Clone() as IModificationCommand;
				mc.Parameters = new object[] { formatList, format };
				m_mcSequence.Add(mc);
			}	
		}

		/// <summary>
		/// Shared prototype. Execute removes the format by its Id; undo adds the same format object
		/// back to the list.
		/// </summary>
		private static IModificationCommand s_mcRemoveFormat = domModificationManager.CreateSimpleReversible("remove format internal",
			delegate(System.Collections.IList a_parameters)
			{
				(a_parameters[0] as domFormatList).Remove((a_parameters[1] as domFormat).Id);
			},
			delegate(System.Collections.IList a_parameters)
			{
				(a_parameters[0] as domFormatList).Add(a_parameters[1] as domFormat);
			},
			null );
		/// <summary>
		/// Filled in Init from the manager's prototypes and cloned once per Parameters set.
		/// </summary>
		private IModificationCommand m_mcChangeFormat;

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcChangeFormat = a_modificationManager.Prototypes[m_commandNames[0]];
			m_mcChangeFormat.Init(a_modificationManager);
		}

		private string[] m_commandNames;
	}
}
