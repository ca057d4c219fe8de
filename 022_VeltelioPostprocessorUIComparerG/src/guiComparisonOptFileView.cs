/*
 * Hosts a comparison of two opt files in a dockable document, placing one fill-docked
 * guiComparisonOptfileControl inside the view and splitting its work between two controllers. The
 * constructor forwards the inner control's copy, remove, file-change and recompare events outward
 * with the view as sender. For a non-null comparison it also creates a property controller over
 * the control's two property grids and a tree controller over its two tree controls, and links
 * them so that selecting a node in the trees fills both grids. InitializeNotificationHandlers maps
 * many context/action pairs to a light redraw (UpdateProperties), a grid reload from the current
 * selection (ReloadProperties), or a targeted tree refresh. UpdateDocument clears the view, stores
 * the new comparison, retitles the dock page and loads both opt files into the tree controller,
 * whose background progress is reported through the base class's update hooks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Controls.GeneralControls;
using uic = Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Документ с сообщеним между двумя опт-файлами.
    /// </summary>
    public class guiComparisonOptFileView : guiComparerDocumentBase
    {
        /// <summary>
        /// The side-by-side control that owns both trees, both property grids and the last-active
        /// tracking; it is created first in the constructor and every other member reaches the UI
        /// through it.
        /// </summary>
        protected guiComparisonOptfileControl m_comparisonControl;
        /// <summary>
        /// Feeds a left/right pair of objects into PropertyGrid1 and PropertyGrid2. It is only
        /// assigned when the constructor gets a non-null comparison.
        /// </summary>
        private guiComparerPropertyController m_propertyController;
        /// <summary>
        /// Fills Control1 and Control2 from the two opt files in the background and exposes the
        /// current selection; like the property controller, it is only assigned when the comparison
        /// is non-null.
        /// </summary>
        private guiComparerTreeController m_treeController;
        /// <summary>
        /// The comparison being shown; UpdateTitle and UpdateDocument read it as a
        /// domComparisonTuple&lt;domOptfile&gt; to reach the First (left) and Second (right) opt
        /// files.
        /// </summary>
        private domComparisonOptFile m_comparison;

        /// <summary>
        /// Builds and wires the UI in a fixed order: inner control first, then its forwarded
        /// events, then, only for a non-null comparison, the title and the two controllers. The
        /// base constructor receives a_comparison before any null check here.
        /// </summary>
        public guiComparisonOptFileView(domComparisonOptFile a_comparison, domComparerApplication a_application)
            : base(a_comparison)
        {
            // Fill docking makes the comparison control take the whole client area of the
            // document.
            m_comparisonControl = new guiComparisonOptfileControl();
            m_comparisonControl.Dock = DockStyle.Fill;
            Controls.Add(m_comparisonControl);
            // The anonymous handler drops the inner control as sender and re-raises the list of
            // merge handlers through OnCopyList with the view itself as sender, so listeners see
            // the document rather than its child control.
            m_comparisonControl.CopyList += delegate(object sender, uic.uicParameterizedEventArgs<System.Collections.Generic.IEnumerable<IMergeHandler>> args)
            {
                OnCopyList(this, args); 
            };
            // Same re-raising as for CopyList: the removal list reaches OnRemoveElementList
            // unchanged, with the view as sender.
            m_comparisonControl.RemoveElementList += delegate(object sender, uic.uicParameterizedEventArgs<System.Collections.Generic.IEnumerable<IMergeHandler>> args)
            {
                OnRemoveElementList(this, args);
            };
            // These handlers raise the view's own LeftFileChanged and RightFileChanged events,
            // again with the view as sender.
            m_comparisonControl.LeftFileChanged += OnLeftFileChanged;
            m_comparisonControl.RightFileChanged += OnRightFileChanged;

            // Recompare from the inner control is forwarded through OnRecompare to the view's
            // public Recompare event.
            m_comparisonControl.Recompare += OnRecompare;

            CanBeClosed = false;
            m_comparison = a_comparison;
            // With a null comparison the constructor stops here: no title is set and neither
            // controller is created, so only the event forwarding above is in place.
            if (m_comparison == null)
                return;
            // Text is reset to the sEmpty resource string. UpdateTitle then writes the visible
            // title to DockPage and does nothing while DockPage is still null.
            Text = CommonResources.Properties.Strings.sEmpty;
            UpdateTitle();

            // PropertyGrid1 is passed before PropertyGrid2, so the first argument of each later
            // Update call lands in the left grid.
            m_propertyController = new guiComparerPropertyController(a_application, m_comparisonControl.PropertyGrid1, m_comparisonControl.PropertyGrid2);
            // Control1 and Control2 are passed in the same left/right order as the property grids,
            // keeping First on the left in both trees and grids.
            m_treeController = new guiComparerTreeController(m_comparisonControl.Control1, m_comparisonControl.Control2, a_application);

            // Started, ProgressChanged and Completed carry the BackgroundWorker argument types;
            // each handler drops the arguments and calls the matching base update hook. Only the
            // progress percentage is passed on.
            m_treeController.Started += delegate(object sender, DoWorkEventArgs args)
            {
                OnUpdateStarted();
            };

            // Cancellation is subscribed directly, so OnUpdateCanceled must accept the
            // controller's event signature as it stands.
            m_treeController.Canceled += OnUpdateCanceled;
            
            m_treeController.ProgressChanged += delegate(object sender, ProgressChangedEventArgs args)
            {
                OnUpdateProgress(args.ProgressPercentage);
            };

            m_treeController.Completed += delegate(object sender, RunWorkerCompletedEventArgs args)
            {
                OnUpdateCompleted();
            };

            // The selected node is a tuple of wrappers. Its First goes to the left grid and its
            // Second to the right grid, and either side may be absent when an element exists in
            // only one file.
            m_treeController.NodeSelected += delegate(object sender, uicParameterizedEventArgs<domComparisonTuple<Dom.OptfileComparer.Wrappers.IWrapper>> args)
            {
                m_propertyController.Update(args.Element.First, args.Element.Second);
            };

            // Unwraps the element from the event args and re-raises it through OnElementEdit,
            // which wraps it again with the view as sender.
            m_treeController.ElementEdit += delegate(object sender, uicParameterizedEventArgs<IAcceptor<Dom.OptfileComparer.ComparisonTuples.IComparisonTupleVisitor>> args)
            {
                OnElementEdit(args.Element);
            };
        }

        /// <summary>
        /// Метод регистрации обработчиков.
        /// </summary>
        public override void InitializeNotificationHandlers()
        {
            // Base handlers are registered first, and the pairs below are added to the same
            // Handlers table.
            base.InitializeNotificationHandlers();

            //Changed property objects.
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_MODIFYPOST, UpdateProperties);
            // Every POST-context edit (add, copy, insert, paste, delete, move, rename, drag,
            // clear, sort, attribute change) only calls UpdateProperties. That redraws the
            // comparison control and ignores the notification's contents.
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_ADDPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_COPYPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_INSERTPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_PASTEPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_DELETEPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_MOVEDOWNPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_MOVEUPPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_CHANGEATTRIBUTEPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_CHANGESORTPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_RENAMEPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_DRAGPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_CLEARPOST, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_POST, eAction.eACTION_SORTPOST, UpdateProperties);

            // A general change to an opt file uses the same light redraw as the finer-grained
            // opt-file actions registered below.
            Handlers.Add(eContext.Optfile, eAction.eACTION_CHANGE, UpdateProperties);

            // Only template modification in the cycle-template context is registered here; the
            // other template actions are grouped further down.
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_MODIFYTEMPLATE, UpdateProperties);

            // Opt-file structure edits (cycles, formats, links, methods, modal functions, output
            // parameters, parser tokens, sort plane) all use the light redraw; none of them
            // re-read the selection.
            Handlers.Add(eContext.Optfile, eAction.Clear, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDCYCLE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYCYCLE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDFORMAT, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEFORMAT, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYFORMAT, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_COPYFORMAT, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_UPDATELINKS, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDLINK, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETELINK, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYMETHOD, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDMETHOD, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYMODALFUNCTION, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDMODALFUNCTION, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_COPYMODALFUNCTION, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDOUTPUTPARAMETER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYOUTPUTPARAMETER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDPARSERTOKEN, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_RENAMEMODALFUNCTION, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYPARSERTOKEN, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEOUTPUTPARAMETER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEPARSERTOKEN, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_CHANGESORTPLANE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MOVEPARSERTOKEN, UpdateProperties);

            // Macro list edits (add, copy, rename, insert, delete, paste, split, move) only
            // redraw. Macro parameter edits are registered separately further down.
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_ADDMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_COPYMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_CHANGEPARAMETERS, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_CHANGEATTRIBUTES, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_RENAMEMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_INSERTMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_DELETEMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_PASTEMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_SPLITMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_MOVEDOWNMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_MOVEUPMACRO, UpdateProperties);

            // Macro group deletion, management and renaming use the same redraw.
            Handlers.Add(eContext.eCONTEXT_MACROGROUPS, eAction.eACTION_DELETEGROUP, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROGROUPS, eAction.eACTION_MANAGEGROUPS, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROGROUPS, eAction.eACTION_RENAMEGROUP, UpdateProperties);

            // Cycle edits in the cycles context redraw; cycle moves are registered further down
            // under the same context.
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_INSERTCYCLE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.Rename, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_COPYCYCLE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_PASTECYCLE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.Remove, UpdateProperties);

            // Category add, delete and rename are opt-file context actions and only redraw.
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDCATEGORY, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETECATEGORY, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_RENAMECATEGORY, UpdateProperties);

            // The remaining single-template actions, all with the light redraw.
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_ADDTEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_COPYTEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_DELETETEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_INSERTTEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_PASTETEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_MOVEDOWNTEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_MOVEUPTEMPLATE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_RENAMETEMPLATE, UpdateProperties);

            // Every toolbox action registered here maps to UpdateProperties.
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_COPYTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_DELETETOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_INSERTTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_MODIFYTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_PASTETOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_MOVEDOWNTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_MOVEUPTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_CLEARTOOLBOX, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_ADDTOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_RENAMETOOL, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOOLBOX, eAction.eACTION_SORTTOOLS, UpdateProperties);

            // Template-group actions and clearing all templates redraw in the same way.
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_MANAGETEMPLATEGROUPS, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_UPDATETEMPLATEGROUPS, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_CLEARTEMPLATES, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_DELETETEMPLATEGROUP, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLETEMPLATES, eAction.eACTION_ADDTEMPLATEGROUP, UpdateProperties);

            // These parameter notifications use ReloadProperties instead. It asks the tree
            // controller for both current selections and pushes them into the grids, so the grids
            // show objects again after posts or macros are removed or the selection changes.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_POSTREMOVED, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_MACROREMOVED, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATESELECT, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATEPROP, ReloadProperties);

            // Command, macro, global-variable and selection updates arriving in the parameters
            // context only need a redraw, not a fresh selection.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATECOMMAND, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATEMACRO, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATEGLOBALVARIABLES, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UPDATESELECTION, UpdateProperties);

            // Row redimensioning in canned cycle tables redraws; value, modify and select for
            // these tables are registered further down.
            Handlers.Add(eContext.eCONTEXT_CANNEDCYCLETABLES, eAction.eACTION_REDIMENSIONROW, UpdateProperties);

            // Every macro parameter edit, including set and select, maps to the light redraw.
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_SETMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_SELECTMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_ADDMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_COPYMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_DELETEMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_INSERTMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_PASTEMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_MOVEDOWNMACROPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_MACROS, eAction.eACTION_MOVEUPMACROPARAMETER, UpdateProperties);

            // Sorting and descriptor changes in the parameters context redraw. Setting a
            // descriptor is registered further down with ReloadProperties.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_CHANGESORT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_CHANGEDESCRIPTOR, UpdateProperties);

            // The RTCP context has only its modify action registered.
            Handlers.Add(eContext.eCONTEXT_RTCP, eAction.eACTION_MODIFYRTCP, UpdateProperties);

            // The three cycle move actions redraw.
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_MOVEDOWN, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_MOVEUP, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CYCLES, eAction.eACTION_MOVE, UpdateProperties);

            // A format-table modification redraws, while the generic modify and select actions for
            // the same context reload the grids from the current selection.
            Handlers.Add(eContext.eCONTEXT_FORMATTABLE, eAction.eACTION_MODIFYFORMATTABLE, UpdateProperties);
            // Generic modify and select in table-like contexts (format, correction, plain and
            // canned cycle tables) consistently use ReloadProperties.
            Handlers.Add(eContext.eCONTEXT_FORMATTABLE, eAction.eACTION_MODIFY, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_FORMATTABLE, eAction.eACTION_SELECT, ReloadProperties);

            // Line, goto, information line and register edits in the opt-file context all redraw.
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_COPYLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_PASTELINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_INSERTLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEITEM, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_COPYGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_INSERTGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_PASTEGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MOVEDOWNGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MOVEUPGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_RENAMEGOTO, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_ADDINFLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEINFLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYINFLINE, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_COPYREGISTER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_DELETEREGISTER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_INSERTREGISTER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_PASTEREGISTER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MOVEDOWNREGISTER, UpdateProperties);
            Handlers.Add(eContext.Optfile, eAction.eACTION_MODIFYREGISTER, UpdateProperties);

            // For correction tables, redimensioning and value changes redraw, while select and
            // modify reload the grids.
            Handlers.Add(eContext.eCONTEXT_CORRECTIONTABLES, eAction.eACTION_REDIMENSION, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CORRECTIONTABLES, eAction.eACTION_CHANGEVALUE, UpdateProperties);
            // Select and modify can change which objects are shown, so the grids are refilled from
            // the tree controller's selections.
            Handlers.Add(eContext.eCONTEXT_CORRECTIONTABLES, eAction.eACTION_SELECT, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_CORRECTIONTABLES, eAction.eACTION_MODIFY, ReloadProperties);

            // Plain tables follow the same split as correction tables: value change redraws,
            // select and modify reload.
            Handlers.Add(eContext.eCONTEXT_TABLES, eAction.eACTION_CHANGEVALUE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TABLES, eAction.eACTION_SELECT, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_TABLES, eAction.eACTION_MODIFY, ReloadProperties);

            // Token sort, rename and resort reload the grids. Selection update and add, delete and
            // modify of tokens only redraw.
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_CHANGESORT, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_RENAMETOKEN, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.Rename, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_RESORT, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_UPDATESELECT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_ADDTOKEN, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_DELETETOKEN, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_TOKENS, eAction.eACTION_MODIFYTOKEN, UpdateProperties);

            // Setting a descriptor reloads, while changing one (registered above) only redraws.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_SETDESCRIPTOR, ReloadProperties);

            // Command copy, delete, attribute change and insert redraw. Command modify and select
            // are handled further down by refreshing the commands tree.
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_COPYCOMMAND, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_DELETECOMMAND, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_CHANGEATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_INSERTCOMMAND, UpdateProperties);

            // Most parameter edits redraw. Unresolving token dependencies and renaming a parameter
            // reload the grids.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_CHANGEATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_ADDPARAMETER, UpdateProperties);
            // Reloads rather than redraws, so the grids are refilled from the current selections
            // after token dependencies are unresolved.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_UNRESOLVETOKENDEPENDENCIES, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_COPYPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_DELETEPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_INSERTPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_PASTEPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_MOVEDOWNPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_MOVEUPPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_SETPARAMETER, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_SELECTPARAMETER, UpdateProperties);
            // Renaming reloads so the grids are refilled from the current selections.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_RENAMEPARAMETER, ReloadProperties);

            // Canned cycle tables follow the table pattern: value change redraws, modify and
            // select reload.
            Handlers.Add(eContext.eCONTEXT_CANNEDCYCLETABLES, eAction.eACTION_CHANGEVALUE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_CANNEDCYCLETABLES, eAction.eACTION_MODIFY, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_CANNEDCYCLETABLES, eAction.eACTION_SELECT, ReloadProperties);

            // Word attribute, cell text, bit, scope, strictness and visibility edits redraw. Type
            // change and format rename reload.
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_MODIFYATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_SETATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_RESETATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_RENAMEWORD, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGEATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_ADDWORD, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_DELETEITEM, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_MODIFYCELLTEXT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_INSERTCELLTEXT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_APPENDCELLTEXT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_DELETECELLTEXT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGEBIT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGESCOPE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGESTRICT, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGEVISIBLE, UpdateProperties);
            // Changing a word's type reloads the grids rather than only redrawing them.
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_CHANGETYPE, ReloadProperties);
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_RENAMEFORMAT, ReloadProperties);

            // Tool-function attribute changes redraw; tool-function modify, select and instruction
            // updates refresh trees below.
            Handlers.Add(eContext.eCONTEXT_TOOLFUNCTION, eAction.eACTION_CHANGEATTRIBUTE, UpdateProperties);

            // Table-context row, column, clear, merge and attribute edits redraw. Table modify,
            // select and delete refresh the tables tree below.
            Handlers.Add(eContext.Table, eAction.eACTION_CHANGEATTRIBUTE, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_ADDROW, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_COPYROW, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_INSERTROW, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_PASTEROW, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_CLEARTABLE, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_REDIMENSIONCOLUMN, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_MERGE, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_ADDCOLUMN, UpdateProperties);
            Handlers.Add(eContext.Table, eAction.eACTION_DELETECOLUMN, UpdateProperties);

            // Global variable add, delete and rename redraw; the Update action for the same
            // context refreshes the script below.
            Handlers.Add(eContext.eCONTEXT_GLOBALVARIABLES, eAction.eACTION_ADDVARIABLE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_GLOBALVARIABLES, eAction.eACTION_DELETEVARIABLE, UpdateProperties);
            Handlers.Add(eContext.eCONTEXT_GLOBALVARIABLES, eAction.eACTION_RENAMEVARIABLE, UpdateProperties);

            //Update controls
            Handlers.Add(eContext.eCONTEXT_KIN, eAction.Add, (a_notification) =>
            {
                // Adding kinematics rebuilds that part of the tree first and then reloads the
                // grids from the tree controller's selections, so the reload runs after the tree
                // update.
                this.m_treeController.UpdateKinematics();
                this.ReloadProperties(a_notification);
            });
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_MODIFY, (notif) =>
            {
                // The first notification parameter is passed straight to the tree controller, so
                // these command notifications must carry at least one parameter.
                m_treeController.UpdateCommands(notif.Parameters[0]);
            });
            Handlers.Add(eContext.eCONTEXT_COMMANDS, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateCommands(notif.Parameters[0]);
            });
            // Parameter modify and select pass the first notification parameter to
            // UpdateParameters and also require at least one parameter.
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateParameters(notif.Parameters[0]);
            });
            Handlers.Add(eContext.eCONTEXT_PARAMETERS, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateParameters(notif.Parameters[0]);
            });

            // Word modify and select rebuild the formats part of the tree and ignore the
            // notification's contents.
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateFormats();
            });
            Handlers.Add(eContext.eCONTEXT_WORDS, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateFormats();
            });

            // Table modify, select and delete each rebuild the tables part of the tree.
            Handlers.Add(eContext.Table, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateTables();
            });
            Handlers.Add(eContext.Table, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateTables();
            });
            // Deletion is handled like modify and select: the tables tree is rebuilt.
            Handlers.Add(eContext.Table, eAction.eACTION_DELETE, (notif) =>
            {
                m_treeController.UpdateTables();
            });
            // Tool-function modify and select rebuild the structures part of the tree.
            Handlers.Add(eContext.eCONTEXT_TOOLFUNCTION, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateStructures();
            });
            Handlers.Add(eContext.eCONTEXT_TOOLFUNCTION, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateStructures();
            });
            // An instruction update in the tool-function context refreshes the tables tree, not
            // the structures tree.
            Handlers.Add(eContext.eCONTEXT_TOOLFUNCTION, eAction.eACTION_UPDATEINSTRUCTION, (notif) =>
            {
                m_treeController.UpdateTables();
            });

            // Variable modify, select and type change all refresh the text view through
            // UpdateText.
            Handlers.Add(eContext.eCONTEXT_VARIABLES, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateText();
            });
            Handlers.Add(eContext.eCONTEXT_VARIABLES, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateText();
            });
            Handlers.Add(eContext.eCONTEXT_VARIABLES, eAction.eACTION_MODIFYTYPE, (notif) =>
            {
                m_treeController.UpdateText();
            });

            // Help modify, select and append refresh the help document in the tree controller.
            Handlers.Add(eContext.eCONTEXT_HELP, eAction.eACTION_MODIFY, (notif) =>
            {
                m_treeController.UpdateHelpDocument();
            });
            Handlers.Add(eContext.eCONTEXT_HELP, eAction.eACTION_SELECT, (notif) =>
            {
                m_treeController.UpdateHelpDocument();
            });
            Handlers.Add(eContext.eCONTEXT_HELP, eAction.eACTION_APPEND, (notif) =>
            {
                m_treeController.UpdateHelpDocument();
            });
            // An update of global variables refreshes the script view.
            Handlers.Add(eContext.eCONTEXT_GLOBALVARIABLES, eAction.Update, (notif) =>
            {
                m_treeController.UpdateScript();
            });
        }

        /// <summary>
        /// Indication that left visualiser is active now.
        /// </summary>
        public override bool IsLeftActive
        {
            get
            {
                // Reference comparison against the inner control's last active control. It returns
                // false when the right side was active last or, presumably, when neither side has
                // been activated yet.
                return m_comparisonControl.Control1 == m_comparisonControl.LastActiveControl;
            }
        }

        /// <summary>
        /// Method for updating of property controls.
        /// </summary>
        /// <param name="a_notification">Notification.</param>
        private void UpdateProperties(INotification a_notification)
        {
            // Ignores the notification and only asks the comparison control to redraw; neither the
            // grids' objects nor the tree selection are changed.
            m_comparisonControl.UpdateView();
        }

        /// <summary>
        /// Method for resetting if property controls.
        /// </summary>
        /// <param name="a_notification">Notification.</param>
        private void ReloadProperties(INotification a_notification)
        {
            // Pulls both selections from the tree controller into the grids, then refreshes both
            // trees. Unlike UpdateProperties it re-reads the selection, so renamed or replaced
            // objects appear in the grids.
            m_propertyController.Update(m_treeController.FistSelectedObject, m_treeController.SecondSelectedObject);
            m_comparisonControl.Control1.Refresh();
            m_comparisonControl.Control2.Refresh();
        }

        public void OpenDocumentList(System.Collections.Generic.IEnumerable<string> a_fileNames, object a_sender = null)
        {
            // Passes the file list and the optional sender straight to the comparison control;
            // a_sender defaults to null.
            m_comparisonControl.OpenDocumentList(a_fileNames, a_sender);
        }

        public guiComparisonOptfileControl ComparisonControl
        {
            // Exposes the inner control itself, so callers can reach its grids and trees directly.
            get{ return m_comparisonControl; } 
        }

        /// <summary>
        /// Методы, напрямую вызываемые из формы сравнения
        /// </summary>

        public event EventHandler Recompare;
        /// <summary>
        /// Событие
        /// отсылает сообщение
        /// </summary>
        /// <param name="args"></param>
        private void OnRecompare(object a_sender, EventArgs args)
        {
            // The null check covers the case with no subscribers. When there are subscribers, the
            // view is passed as sender in place of the inner control and the original EventArgs is
            // reused.
            if (this.Recompare != null)
            {
                this.Recompare(this, args);
            }
        }

        /// <summary>
        /// Raised by OnLeftFileChanged whenever the inner control reports a new left file; the
        /// string argument is forwarded as-is.
        /// </summary>
        public event ParameterizedEventHandler<string> LeftFileChanged;
        /// <summary>
        /// Методы, напрямую вызываемые из формы сравнения
        /// </summary>
        ///Обработчики событий
        protected void OnLeftFileChanged(object sender, uicParameterizedEventArgs<string> arg)
        {
            // Re-raises the same argument object with the view as sender, and only when someone
            // has subscribed.
            if (this.LeftFileChanged != null)
                LeftFileChanged(this, arg);
        }

        /// <summary>
        /// Right-side counterpart of LeftFileChanged, raised by OnRightFileChanged.
        /// </summary>
        public event ParameterizedEventHandler<string> RightFileChanged;
        /// <summary>
        /// Methods, directly called from the comparison form
        /// </summary>
        /// Event handlers
        protected void OnRightFileChanged(object sender, uicParameterizedEventArgs<string> arg)
        {
            // Same forwarding as the left side: same argument, view as sender, skipped with no
            // subscribers.
            if (this.RightFileChanged != null)
                RightFileChanged(this, arg);
        }
        
        /// <summary>
        /// Carries the element the tree controller asked to edit. It is raised only through
        /// OnElementEdit.
        /// </summary>
        public event uic.ParameterizedEventHandler<IAcceptor<Dom.OptfileComparer.ComparisonTuples.IComparisonTupleVisitor>> ElementEdit;
        /// <summary>
        /// Событие
        /// отсылает сообщение
        /// </summary>
        /// <param name="a_obj"></param>
        protected void OnElementEdit(IAcceptor<Dom.OptfileComparer.ComparisonTuples.IComparisonTupleVisitor> a_obj)
        {
            // Wraps a_obj in new event args each time; with no subscribers the element is dropped.
            if (this.ElementEdit != null)
            {
                this.ElementEdit(this, new uicParameterizedEventArgs<IAcceptor<Dom.OptfileComparer.ComparisonTuples.IComparisonTupleVisitor>>(a_obj));
            }
        }

        private void UpdateControlsHandler(INotification a_notification)
        {
            UpdateDocument(a_notification.Parameters[0] as domComparisonOptFile);
        }

        /// <summary>
        /// Метод очистки контролов
        /// </summary>
        public override void Clear()
        {
            // base.Clear runs before the title refresh. The tree and property controllers are then
            // emptied, so both must exist, which requires a non-null comparison at construction.
            base.Clear();
            UpdateTitle();
            m_treeController.Clear();
            m_propertyController.Clear();
        }

        /// <summary>
        /// Метод обновления контролов для отображения переданного обьекта.
        /// </summary>
        /// <param name="a_comparison">Сообщение для отображения</param>
        public override void UpdateDocument(domComparisonOptFile a_comparison)
        {
            // Clear runs while m_comparison still holds the old comparison, so the intermediate
            // title comes from the old files. The new comparison is stored and the title set
            // again.
            Clear();
            m_comparison = a_comparison;
            UpdateTitle(); 
            
            // The comparison must be a non-null domComparisonTuple<domOptfile>; otherwise the as
            // cast yields null and reading First throws NullReferenceException. First fills
            // Control1 and Second fills Control2.
            m_treeController.Update((m_comparison as domComparisonTuple<domOptfile>).First, (m_comparison as domComparisonTuple<domOptfile>).Second);

        }

        /// <summary>
        /// Builds the dock-page title as the left name, " - ", then the right name. For example,
        /// files named left.opt and right.opt give "left.opt - right.opt"; with no Second it
        /// becomes "left.opt - " followed by the sEmpty resource string.
        /// </summary>
        private void UpdateTitle()
        {
            // Before the view is docked, or with no comparison, the title is left unchanged.
            if (DockPage == null || m_comparison == null)
                return;
            // Starting from the sEmpty resource ensures a missing First still produces a title
            // that begins with that string before " - ".
            DockPage.Text = CommonResources.Properties.Strings.sEmpty;
            if ((m_comparison as domComparisonTuple<domOptfile>).First != null)
            {
                DockPage.Text = (m_comparison as domComparisonTuple<domOptfile>).First.Name;
            }

            DockPage.Text += " - ";

            if ((m_comparison as domComparisonTuple<domOptfile>).Second != null)
            {
                DockPage.Text += (m_comparison as domComparisonTuple<domOptfile>).Second.Name;
            }
            else
            {
                DockPage.Text += CommonResources.Properties.Strings.sEmpty;
            }
            
            // The chained assignment copies the finished text to both the tab text and the tooltip
            // so all three stay the same.
            DockPage.ToolTipText = DockPage.TabText = DockPage.Text;
        }

        public override void CancelUpdate()
        {
            // Only the tree controller does background work, so cancelling it cancels the whole
            // update.
            m_treeController.Cancel();
        }

        public override bool IsUpdateCompleted
        {
            get 
            {
                // The update counts as complete whenever the tree controller's background work is
                // not busy, including before any update has started.
                return !m_treeController.IsBusy;
            }
        }

        public override void Accept(IComparisonDocumentVisitor a_visitor)
        {
            // Passes itself so the visitor's Visit overload for this view type is the one that
            // runs.
            a_visitor.Visit(this);
        }
    }
}
