/*
 * Sets the automatic withdrawal flag and the withdrawal distance together. value[0] goes to the
 * "retract withdrawal distance automatic" command and value[1] to the "retract withdrawal
 * distance" command, queued in that order. Both are clones of prototypes that Init fetches, so
 * Init must run before Parameters.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCWithdrawalDistanceEx : domMCCompoundBase
	{
		public domMCWithdrawalDistanceEx(string a_id)
			: base(a_id)
		{
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				// A fresh clone is made per set, so the prototypes themselves keep no parameters.
				IModificationCommand mc = (System.ICloneable)m_mcWithdrawalDistanceAutomatic.Clone()
					as IModificationCommand;
				mc.Parameters = new object[] { value[0] };
				m_mcSequence.Add(mc);
				mc = (System.ICloneable)m_mcWithdrawalDistance.Clone()
					as IModificationCommand;
				mc.Parameters = new object[] { value[1] };
				m_mcSequence.Add(mc);
			}
		}

		#region IModificationCommand Members

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcWithdrawalDistanceAutomatic = a_modificationManager.Prototypes[
				"retract withdrawal distance automatic"];
			m_mcWithdrawalDistanceAutomatic.Init(a_modificationManager);
			m_mcWithdrawalDistance = a_modificationManager.Prototypes[
				"retract withdrawal distance"];
			m_mcWithdrawalDistance.Init(a_modificationManager);
		}

		#endregion

		protected IModificationCommand m_mcWithdrawalDistance;
		protected IModificationCommand m_mcWithdrawalDistanceAutomatic;
	}
}
