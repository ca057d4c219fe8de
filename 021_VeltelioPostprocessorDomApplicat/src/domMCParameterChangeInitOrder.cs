/*
 * Moves one parameter to a new initialisation order and renumbers the others around it, in the
 * order in which they are enumerated. A change-order command is queued only for a parameter whose
 * order actually differs. That command is a clone of a prototype that Init fetches by the first
 * constructor name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Application
{
	public class domMCParameterChangeInitOrder : domMCCompoundBase
	{
		public domMCParameterChangeInitOrder(string a_sId, params string[] a_commandNames)
			: base(a_sId)
		{
			m_commandNames = a_commandNames;
		}

		public override IList Parameters
		{
			set
			{
				var a_params = value[0] as IEnumerable<domParameterBase>;
				var a_movingParam = value[1] as domParameterBase;
				var a_newOrder = (int)value[2];

				// For example, with A, B, C, D at 0 to 3 and D moved to 1: D becomes 1, A stays 0,
				// slot 1 is skipped, B becomes 2 and C becomes 3. Only D, B and C get commands.
				SetOrder(a_movingParam, a_newOrder );
				var iOrder = 0;
				foreach (domParameterBase param in a_params)
				{
					// The reserved slot is skipped once, as the counter reaches it. If the new
					// order is beyond the list, nothing is skipped.
					if (iOrder == a_newOrder)
						iOrder++;
					if (param != a_movingParam)
					{
						SetOrder(param, iOrder);
						iOrder++;
					}
				}
			}
		}
	
		#region IModificationCommand Members

		private void SetOrder(domParameterBase a_param, int a_order)
		{
			// Returns early when the order is already equal, so unchanged parameters add nothing
			// to the sequence.
			if (a_param.ParameterValue.InitialisationOrder.Equals(a_order)) return;
			IModificationCommand mc = m_mcChangeOrder.Clone() as IModificationCommand;
			mc.Parameters = new object[] { a_param, a_order };
			m_mcSequence.Add(mc);
		}

		private class domInitParamsSortComparer : IComparer
		{
			/// <summary>
			/// Orders by InitialisationOrder and breaks ties by Name.
			/// </summary>
			public int Compare(object x, object y)
			{
				domParameterBase paramX = x as domParameterBase;
				domParameterBase paramY = y as domParameterBase;
				if ( paramX.ParameterValue.InitialisationOrder == paramY.ParameterValue.InitialisationOrder )
					return string.Compare(paramX.Name, paramY.Name);
				return paramX.ParameterValue.InitialisationOrder - paramY.ParameterValue.InitialisationOrder;
			}
		}

		private int GetIndex(int a_iPrevIndex)
		{
			// Maps -1 to 0 and passes every other value through unchanged.
			if ( a_iPrevIndex == -1 )
				return 0;
			return a_iPrevIndex;
		}

		public override void Init(IModificationManager a_modificationManager)
		{
			m_mcChangeOrder = a_modificationManager.Prototypes[m_commandNames[0]];
			m_mcChangeOrder.Init(a_modificationManager);
		}

		private IModificationCommand m_mcChangeOrder;
		private string[] m_commandNames;
		#endregion
	}
}
