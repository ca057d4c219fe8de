/*
 * Removes a named object from a map list in the optfile as one compound command. It finds every
 * place that references the object and climbs from each to its outermost block aggregator. It then
 * queues one block-item removal per distinct aggregator, an optional debug-tooltip removal, and
 * finally the removal from the list. Init fetches the prototypes named in the constructor and must
 * run before Parameters. Each set rebuilds the sequence from scratch.
 */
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
		public domMCListObjectRemove(string a_id, params string[] a_commandNames)
			: base(a_id)
		{
			m_commandNames = a_commandNames;
		}

		public override void Init(IModificationManager a_modificationManager)
		{
			// The first name is required. A second name enables the tooltip step; with only one
			// name, m_mcRemoveTooltip stays null and that step is skipped.
			m_mcRemoveBlockItem = a_modificationManager.Prototypes[m_commandNames[0]];
			m_mcRemoveBlockItem.Init(a_modificationManager);
			if (m_commandNames.Length > 1)
			{
				m_mcRemoveTooltip = a_modificationManager.Prototypes[m_commandNames[1]];
				m_mcRemoveTooltip.Init(a_modificationManager);
			}
		}

		/// <summary>
		/// Parameters: [0] the list, [1] the object. The block items that use the object are
		/// removed first (one command per block list), then a parameter leaves the debug
		/// tooltips, then the object leaves the list.
		/// </summary>
		public override System.Collections.IList Parameters
		{
			set
			{
				domMapList<O> list = value[0] as domMapList<O>;
				m_object = value[1] as O;
				domOptfile optfile = (value[0] as IChildRO).Parent as domOptfile;

				m_mcSequence.Clear();

				List<IBlockAggregator> aggregators = new List<IBlockAggregator>();
				// ToList takes a snapshot of the finder's results before any commands are built
				// from them.
				foreach (object item in domElementFinder.Instance.Find(m_object, optfile).ToList())
				{
					// The block list that holds the item (a block is an aggregator inside it)
					object parent = (item as IChildRO)?.Parent;
					// Climbs to the nearest ancestor that is an aggregator. An item with no such
					// ancestor ends with parent null and is ignored.
					while (parent != null && !(parent is IBlockAggregator))
					{
						parent = (parent as IChildRO)?.Parent;
					}
					// Keeps climbing while the parent is also an aggregator, so a block nested in
					// a block list resolves to the outermost list. For example, an item in block B
					// inside list L, both aggregators, yields L.
					while ((parent as IChildRO)?.Parent is IBlockAggregator)
					{
						parent = (parent as IChildRO).Parent;
					}
					// Several items in the same list add that list only once, so each list gets a
					// single removal command.
					if (parent != null && !aggregators.Contains(parent as IBlockAggregator))
					{
						aggregators.Add(parent as IBlockAggregator);
					}
				}

				IModificationCommand mc;
				foreach (IBlockAggregator aggregator in aggregators)
				{
					mc = m_mcRemoveBlockItem.Clone() as IModificationCommand;
					mc.Parameters = new object[] { m_object, aggregator };
					m_mcSequence.Add(mc);
				}

				// The tooltip step is queued only when a tooltip command exists and the object's
				// Id is among the debug tooltip parameters.
				if (m_mcRemoveTooltip != null && optfile.DebugTooltipParameters.Contains(m_object.Id))
				{
					mc = m_mcRemoveTooltip.Clone() as IModificationCommand;
					mc.Parameters = new object[] { new[] { m_object.Id } };
					m_mcSequence.Add(mc);
				}

				// The list removal goes last, after the object's uses have been taken out of the
				// block lists.
				mc = s_mcRemoveObject.Clone() as IModificationCommand;
				mc.Parameters = new object[] { list, m_object };
				m_mcSequence.Add(mc);
			}
		}

		/// <summary>
		/// Static per closed type O. Execute removes the object by Id; undo adds the same object
		/// back.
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
		protected IModificationCommand m_mcRemoveTooltip;
		protected O m_object;
	}
}
