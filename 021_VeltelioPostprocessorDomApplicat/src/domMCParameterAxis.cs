/*
 * Moves a parameter and its paired min parameter to a new axis. If a pair in the command table
 * already sits on that axis, that pair is moved to the parameter's old axis, so the two pairs swap
 * axes. Each step is a clone of one change-axis prototype that Init fetches by the first
 * constructor name.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCParameterAxis : domMCCompoundBase
	{
		public domMCParameterAxis(string a_sId, params string[] a_commandNames)
			: base(a_sId)
		{
			m_commandNames = a_commandNames;
		}

		public override System.Collections.IList Parameters
		{
			set
			{
				domParameterAxis param = value[0] as domParameterAxis;
				domParameterAxis min = value[1] as domParameterAxis;
				Kinematics.domAxisBase axisBase = value[2] as Kinematics.domAxisBase;
				// Parameters: [0] the parameter, [1] its min partner, [2] the target axis, and [3]
				// the table of parameter/min pairs.
				var commandTable = value[3] as List<KeyValuePair<domParameterAxis, domParameterAxis>>;

				domParameterAxis commandTableParam = null;
				domParameterAxis commandTableMin = null;

				// The old axis is saved here because it is the target for the swapped pair.
				Kinematics.domAxisBase paramOldAxis = param.Axis;

				// Pairs are matched with Equals on the key's axis. If several pairs match, the
				// last one wins.
				foreach ( KeyValuePair<domParameterAxis, domParameterAxis> pair in commandTable )
					if ( axisBase.Equals(pair.Key.Axis) )
					{
						commandTableParam = pair.Key;
						commandTableMin = pair.Value;
					}				
				
				m_mcSequence.Add((System.ICloneable)m_mcChangeAxis.Clone()
					as IModificationCommand);
				// The fixed indexes 0 to 3 address the clones just added only when the sequence is
				// empty on entry.
				m_mcSequence[0].Parameters = new object[] { param, axisBase };
				m_mcSequence.Add((System.ICloneable)m_mcChangeAxis.Clone()
					as IModificationCommand);
				m_mcSequence[1].Parameters = new object[] { min, axisBase };

				// Reference comparison. For example, if the parameter is on X and moves to Y, and
				// pair (P2, M2) is on Y, then P2 and M2 go to X. No swap is queued when no pair
				// matches, or when the matching pair is already on the old axis.
				if ( commandTableParam != null && (object)commandTableParam.Axis != (object)paramOldAxis )
				{
					m_mcSequence.Add((System.ICloneable)m_mcChangeAxis.Clone()
						as IModificationCommand);
					m_mcSequence[2].Parameters = new object[] { commandTableParam, paramOldAxis };
					m_mcSequence.Add((System.ICloneable)m_mcChangeAxis.Clone()
						as IModificationCommand);
					m_mcSequence[3].Parameters = new object[] { commandTableMin, paramOldAxis };
				}
			}
		}

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcChangeAxis = a_modificationManager.Prototypes[m_commandNames[0]];
			m_mcChangeAxis.Init(a_modificationManager);
		}

		private string[] m_commandNames;

		private IModificationCommand m_mcChangeAxis;
	}
}
