/*
 * Wraps one character substitution, identified by Id and carrying Value. It can copy itself into
 * another optfile or remove itself, in both cases through modification commands.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	[AllowMerge]
	public class domSubstitutionWrapper : domWrapperBase
	{
		Optfile.domCharacterSubstitution m_obj;
		public domSubstitutionWrapper(Optfile.domCharacterSubstitution a_obj)
		{
			m_obj = a_obj;
		}

		[ListElementIdentifier]
		public string Id	{	get { return m_obj.Id; }	}

		[Comparable]
		[ItemValue]
		public string Value { get { return m_obj.Value; } }

		public override void Copy(Optfile.domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
		{
			// Matched by Id in the target optfile: an existing entry receives this Value, and
			// otherwise a new entry with this Id and Value is added. An Id that is already present
			// is therefore updated, not added again.
			if (a_optfile.CharacterSubstitutions.ContainsKey(m_obj.Id))
				a_execMC.Invoke(eModificationCommand.CharacterSubstitutionValue, a_optfile.CharacterSubstitutions[m_obj.Id], Value);
			else
				a_execMC.Invoke(eModificationCommand.CharacterSubstitutionAdd, new domCharacterSubstitution(Id, Value));
		}

		public override void Remove(params object[] a_params)
		{
			// Passes the wrapped entry itself to the remove command.
			domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CharacterSubstitutionRemove, m_obj);
		}
	}
}
