/*
 * Comparison document for a pair of structures, built on the block item list base view. The
 * constructor creates a structure-specific controller over the shared comparison control. It
 * initialises that controller with the two structure names and uses the empty placeholder string
 * for a missing side. UpdateDocument turns off the vertical ruler on both sides before the base
 * refresh. Accept dispatches to the visitor's structure overload.
 */
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparisonStructureView : guiComparisonBlockItemListViewBase
    {
        public guiComparisonStructureView (domStructureTuple a_obj, domComparerApplication a_application)
            : base(a_obj, a_application)
        {
            m_blockListViewController = new guiComparerStructureViewController(a_application, m_comparisonControl);
            InitBlockListViewController(new Dom.Fundamental.domComparisonTuple<string>(
                a_obj.First == null ? CommonResources.Properties.Strings.sEmpty : a_obj.First.Name, 
                a_obj.Second == null ? CommonResources.Properties.Strings.sEmpty : a_obj.Second.Name));
        }

        public override void UpdateDocument (domComparisonOptFile a_comparison)
        {
            m_comparisonControl.Control1.BlockListVisitor.ShowVerticalRuller = false;
            m_comparisonControl.Control2.BlockListVisitor.ShowVerticalRuller = false;
            base.UpdateDocument(a_comparison);
        }

        public override void Accept (IComparisonDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
