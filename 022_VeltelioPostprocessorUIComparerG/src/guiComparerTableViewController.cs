/*
 * Builds the side-by-side comparison of one named table from each of the two option files, and
 * sizes both grids to fit it. UpdateComparison picks the table names, swapping them if they look
 * reversed, and stores the resulting pair in m_comparison. The Comparison property and the grid
 * visitor both read that pair, so UpdateComparison has to run before the grids are visited.
 */
using System;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Controller for table diff window. Takes care of proper comparison and display of tables.
    /// </summary>
    public class guiComparerTableViewController : guiComparerBlockListControllerBase
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_application">Comparer application instance.</param>
        /// <param name="a_control">Control for comparison.</param>
        public guiComparerTableViewController(
            domComparerApplication a_application,
            guiComparisonBlockListControl a_control
        ) : base(a_application, a_control)
        {
        }

        #endregion //Construction

        #region Public properties

        /// <summary>
        /// Gets comparison.
        /// </summary>
        public override IBlockAggregatorTuple Comparison
        {
            get { return m_comparison; }
        }

        #endregion //Public properties

        #region Visitor methods
        /// <summary>
        /// Visits block list tuple start handler.
        /// </summary>
        /// <param name="a_obj">Value, visited by acceptor.</param>
        /// <returns>True if sub-elements should be iterated, false otherwise.</returns>
        public override bool VisitBlockItemListTupleStart(domBlockItemListTuple a_obj)
        {
            // The column count is the number of items in the pair plus one, so 3 items give 4
            // columns; both sides get the same count so their columns stay aligned.
            int columns = m_comparison.Items.Count + 1;

            m_control.Control1.Grid.FixedColumns = 0;
            m_control.Control2.Grid.FixedColumns = 0;

            m_control.Control1.BlockListVisitor.SetMaxColumnCount(columns);
            m_control.Control2.BlockListVisitor.SetMaxColumnCount(columns);
            return base.VisitBlockItemListTupleStart(a_obj);
        }

        /// <summary>
        /// Returns the column list of the named table, or null when this file has no table by that
        /// name.
        /// </summary>
        private domBlockItemList GetTable(domOptfile a_optfile, String a_name)
        {
            if (a_optfile.Tables.ContainsName(a_name))
                return a_optfile.Tables.ByName[a_name].Columns;

            return null;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Processes comparison update.
        /// </summary>
        public override void UpdateComparison()
        {
            // If a non-empty name is not found in its own file, the two names are swapped. For
            // example, First "A" and Second "B", where the first file holds only "B", become First
            // "B" and Second "A". The swap is not checked again, so a name still not found gives a
            // null side.
            if(NamesTuple.First != Strings.sEmpty && !m_optFileComparison.First.Tables.ContainsName(NamesTuple.First)
                || NamesTuple.Second != Strings.sEmpty && !m_optFileComparison.Second.Tables.ContainsName(NamesTuple.Second))
            {
                String name = NamesTuple.First;
                NamesTuple.First = NamesTuple.Second;
                NamesTuple.Second = name;
            }

            // Either side may be null when its name is empty or not found.
            m_comparison = new domBlockItemListTuple(
                GetTable(OptFileComparison.First, NamesTuple.First), 
                GetTable(OptFileComparison.Second, NamesTuple.Second)
            );
        }

        #endregion //Public methods

        #region Private members

        /// <summary>
        /// Stays null until UpdateComparison runs.
        /// </summary>
        private domBlockItemListTuple m_comparison;

        #endregion // Private members
    }
}
