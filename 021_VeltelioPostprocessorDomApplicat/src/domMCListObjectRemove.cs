using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	/// <summary>
	/// Implements removing an object from a list
	/// </summary>
	public class domMCListObjectRemove<O> : domMCCompoundBase
		where O : domNamedElement<IOptfileVisitor>
	{
		public domMCListObjectRemove(string a_id, string[] a_commandNames)
			: base(a_id)
		{
			m_commandNames = a_commandNames;
		}

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcRemoveBlockItem = a_modificationManager.Prototypes[m_commandNames[0]];
			m_mcRemoveBlockItem.Init(a_modificationManager);
		}

		/// <summary>
		/// The static field is shared by every command built for the same type argument O.
		/// </summary>
		protected static IModificationCommand s_mcRemoveObject = domModificationManager.CreateSimpleReversible("remove ListObject internal",
			delegate(System.Collections.IList a_parameters)
			{
				(a_parameters[0] as domMapList<O>).Remove((a_parameters[1] as O).Id);
			},
			delegate(System.Collections.IList a_parameters)
			{
				(a_parameters[0] as domMapList<O>).Add(a_parameters[1] as O);
			},
			null );

		protected string[] m_commandNames;
		protected IModificationCommand m_mcRemoveBlockItem;
		protected O m_object;
	}
}
