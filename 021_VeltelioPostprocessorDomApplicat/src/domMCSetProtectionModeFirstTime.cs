/*
 * Sets the protection mode and, only when the mode is Password, the password as well. Both
 * commands are cloned from the "protection mode" and "protection password" prototypes that Init
 * fetches. value[1] is read only in the Password case. The indexes 0 and 1 assume the sequence is
 * empty when Parameters is set.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCSetProtectionModeFirstTime:domMCCompoundBase
	{
		public domMCSetProtectionModeFirstTime(string a_sId)
			: base(a_sId)
		{


		}

		public override System.Collections.IList Parameters
		{
			set
			{
				m_mcSequence.Add((System.ICloneable)m_mcSetProtectionMode.Clone() as IModificationCommand);
				m_mcSequence[0].Parameters = new object[] { value[0] };
				// This unboxing cast requires value[0] to be a boxed eProtectionMode.
				if ((eProtectionMode)value[0] == eProtectionMode.Password)
				{
					m_mcSequence.Add((System.ICloneable)m_mcSetPassword.Clone() as IModificationCommand);
					m_mcSequence[1].Parameters = new object[] { value[1] };
				}
			}
		}

		#region IModificationCommand Members

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcSetProtectionMode = a_modificationManager.Prototypes[
				"protection mode"];
			m_mcSetProtectionMode.Init(a_modificationManager);
			m_mcSetPassword = a_modificationManager.Prototypes[
				"protection password"];
			m_mcSetPassword.Init(a_modificationManager);
		}

		#endregion

		private IModificationCommand m_mcSetProtectionMode;
		private IModificationCommand m_mcSetPassword;
	}
}
