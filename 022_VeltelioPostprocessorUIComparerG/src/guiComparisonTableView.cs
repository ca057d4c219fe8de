/*
 * Comparison document for a pair of tables, shaped like the structure view but with a
 * table-specific controller. The constructor passes the two table names to the controller,
 * substituting the empty placeholder string when a side is null. UpdateDocument hides both
 * vertical rulers before the base refresh. InitializeNotificationHandlers extends the base handler
 * table so that register, flag, text and comment notifications refresh a single cell property.
 */
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparisonTableView : guiComparisonBlockItemListViewBase
    {
        public guiComparisonTableView (domTableTuple a_obj, domComparerApplication a_application)
            : base(a_obj, a_application)
        {
            // The controller wraps m_comparisonControl, which the base constructor has already
            // made available here, and is then initialised with the side names.
            m_blockListViewController = new guiComparerTableViewController(a_application, m_comparisonControl);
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

        /// <summary>
        /// The base handlers are registered first and kept. Each added entry maps a (context,
        /// action) pair to UpdateCellProperty on the notification's first parameter, so these
        /// notifications must carry at least one parameter.
        /// </summary>
        public override void InitializeNotificationHandlers ()
        {
            base.InitializeNotificationHandlers();

            // The enum casts convert the Dom.Fundamental context and ComparisonAction values into
            // the key types the handler table uses.
            Handlers.Add((eContext) Dom.Fundamental.eContext.Description,
                             (eAction) ComparisonAction.SelectRegisterRow,
                             notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                          (eAction) ComparisonAction.ChangeFlag, 
                          notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.ChangeFlagMask, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.AddNewFlag, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.RemoveFlagRow, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.AddFlagRow,
                         notif => UpdateCellProperty(notif.Parameters[0]));
            
            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.ChangeText, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            // ChangeNumber is keyed on the Comment context rather than Flag, so a ChangeNumber
            // notification raised under Flag reaches none of the handlers added here.
            Handlers.Add((eContext) Dom.Fundamental.eContext.Comment,
                         (eAction) ComparisonAction.ChangeNumber, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.InsertTextRow, 
                         notif => UpdateCellProperty(notif.Parameters[0]));

            Handlers.Add((eContext) Dom.Fundamental.eContext.Flag,
                         (eAction) ComparisonAction.RemoveTextRow, 
                         notif => UpdateCellProperty(notif.Parameters[0]));
        }

        /// <summary>
        /// Double dispatch: it selects the visitor's table overload, which for the search toolbar
        /// leaves the toolbar unchanged.
        /// </summary>
        public override void Accept (IComparisonDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
    }
}
