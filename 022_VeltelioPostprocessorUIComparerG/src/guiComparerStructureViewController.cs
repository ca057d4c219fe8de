using System;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Controller for structure diff window. Compares the items of the two structures.
    /// </summary>
    public class guiComparerStructureViewController : guiComparerBlockListControllerBase
    {
        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_application">Comparer application instance.</param>
        /// <param name="a_control">Control for comparison.</param>
        public guiComparerStructureViewController(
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

        #region Private methods

        /// <summary>
        /// Returns null when the file has no structure of that name, and that null becomes one side of the tuple.
        /// </summary>
        private domBlockItemList GetItems(domOptfile a_optfile, String a_name)
        {
            if (a_optfile.Structures.ContainsName(a_name))
                return a_optfile.Structures.ByName[a_name].Items;

            return null;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Processes comparison update.
        /// </summary>
        public override void UpdateComparison()
        {
            // The names are swapped when either non-empty name is missing from its own file, as in
            // the table controller.
            if (NamesTuple.First != Strings.sEmpty && !m_optFileComparison.First.Structures.ContainsName(NamesTuple.First)
                || NamesTuple.Second != Strings.sEmpty && !m_optFileComparison.Second.Structures.ContainsName(NamesTuple.Second))
            {
                String name = NamesTuple.First;
                NamesTuple.First = NamesTuple.Second;
                NamesTuple.Second = name;
            }

            m_comparison = new domBlockItemListTuple(
                GetItems(OptFileComparison.First, NamesTuple.First),
                GetItems(OptFileComparison.Second, NamesTuple.Second)
            );
        }

        #endregion //Public methods

        #region Private members

        private domBlockItemListTuple m_comparison;

        #endregion // Private members
    }
}
