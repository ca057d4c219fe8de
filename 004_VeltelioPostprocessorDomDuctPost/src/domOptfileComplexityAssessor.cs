/*
 * Counts option-file elements as a domOptfileVisitor walk passes over it, then turns the counts
 * into a weight and a number of exceeded limits. Each counting Visit...Start adds one to its
 * field, except the script visit, which adds that script's lines. The list, command and block
 * start visits return true; the item, parameter, script and table start visits return false. Read
 * the results after the walk. The counts only grow, so an assessor used for a second walk adds to
 * its earlier totals.
 */
namespace Veltelio.Postprocessor.Dom.DuctPostImporter
{
	#region Includes
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// Weighs an option file by its user commands, user parameters, blocks, block items, script lines
	/// and tables, each against a fixed limit. The weight is the mean of count / limit in percent, so
	/// a file at every limit weighs 100. The limit of script lines is critical.
	/// </summary>
	public class domOptfileComplexityAssessor : domOptfileVisitor
	{
		#region Fields
		private const int c_limitUserCommands = 30;
		private const int c_limitUserParameters = 30;
		private const int c_limitBlocks = 200;
		private const int c_limitBlockItems = 1500;
		private const int c_limitScriptLines = 300;
		private const int c_limitTables = 10;

		private int m_userCommands;
		private int m_userParameters;
		private int m_blocks;
		private int m_blockItems;
		private int m_scriptLines;
		private int m_tables;
		#endregion

		#region Constructors
		public domOptfileComplexityAssessor()
		{
		}
		#endregion

		#region Public properties
		public bool CriticalLimitExceeded
		{
			// Only script lines are checked here: 301 lines set this even when every other count
			// is zero.
			get { return m_scriptLines > c_limitScriptLines; }
		}

		public int NumberOfExceededLimits
		{
			get
			{
				int exceeded = 0;
				foreach (double share in Shares)
				{
					// A share counts as exceeded only above 1, so a count equal to its limit, such
					// as 30 user commands, does not.
					exceeded += (share > 1) ? 1 : 0;
				}
				return exceeded;
			}
		}

		public double OptfileWeight
		{
			get
			{
				double sum = 0;
				foreach (double share in Shares)
				{
					sum += share;
				}
				// Shares has six entries, so the divisor is 6. For example, 15 user commands (0.5)
				// and 150 script lines (0.5), with the rest zero, give 1.0 * 100 / 6 ≈ 16.7.
				return sum * 100 / Shares.Length;
			}
		}
		#endregion

		#region domOptfileVisitor
		public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
		{
			return true;
		}

		public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
		{
			return true;
		}

		public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
		{
			m_userCommands++;
			return true;
		}

		public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
		{
			return true;
		}

		public override bool VisitBlockStart(IBlockRO a_block)
		{
			m_blocks++;
			return true;
		}

		public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			m_blockItems++;
			return false;
		}

		public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
		{
			m_blockItems++;
			return false;
		}

		public override bool VisitParameterListStart(IParameterListRO a_list)
		{
			return true;
		}

		public override bool VisitParameterUserStart(IParameterUserRO a_param)
		{
			m_userParameters++;
			return false;
		}

		public override bool VisitScriptStart(IScriptRO a_script)
		{
			// Lines are counted by splitting on '\n': "a\nb" adds 2, a trailing newline adds one
			// more, and null or empty text adds none.
			m_scriptLines += string.IsNullOrEmpty(a_script.Text) ? 0 : a_script.Text.Split('\n').Length;
			return false;
		}

		public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
		{
			return true;
		}

		public override bool VisitTableStart(ITableRO a_table)
		{
			m_tables++;
			return false;
		}
		#endregion

		#region Private properties
		private double[] Shares
		{
			get
			{
				// The double casts avoid integer division, which would truncate 150 / 200 to 0
				// instead of 0.75. A new array is built on each read, in the order user commands,
				// user parameters, blocks, block items, script lines, tables.
				return new double[] { (double)m_userCommands / c_limitUserCommands, (double)m_userParameters / c_limitUserParameters,
					(double)m_blocks / c_limitBlocks, (double)m_blockItems / c_limitBlockItems,
					(double)m_scriptLines / c_limitScriptLines, (double)m_tables / c_limitTables };
			}
		}
		#endregion
	}
}
