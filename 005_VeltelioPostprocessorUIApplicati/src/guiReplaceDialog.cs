/*
 * Dialog that replaces every use of one optfile item with another item of the same kind. The
 * constructor fills the category combo with all eFindFor values except Text and Format, and maps
 * each localised label back to its value. InitialiseItemComboboxes must run before Replace All,
 * either called by the caller or triggered by a category change, because it sets m_optfile and
 * fills both item lists. Replace All passes the chosen pair to the modification manager with the
 * matching eContext, raises OnReplaceAllDone with a fresh result list and closes the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System;

using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiReplaceDialog : guiEditorDialogBase
    {
        #region Fields

        /// <summary>
        /// Keyed by the localised description shown in the combo, so selections are turned back
        /// into enum values by their text. Two values with the same description would make
        /// Dictionary.Add throw in the constructor.
        /// </summary>
        private Dictionary<String, eFindFor> m_dictFindFor = new Dictionary<string,eFindFor>();
        private domOptfile                   m_optfile;
        private domFindResultList            m_resList;

        #endregion
                                   
        #region Construction and Destruction

        private IContainer components;

        private Label m_lbReplaceType;
        private ComboBox m_cbReplaceType;
        private Label m_lbFindWhat;
        private ComboBox m_cbFindWhat;
        private Label m_lbReplaceWith;
        private ComboBox m_cbReplaceWith;
        private Button m_btnFindNext;
        private Button m_btnReplace;
        private Button m_btnReplaceAll;

        public guiReplaceDialog()
        {
            InitializeComponent();

            guiLocaliser.LocaliseControl(this);

            //fill the enums
            Type replaceEnumType = typeof(eFindFor);

            foreach(Object obj in Enum.GetValues(replaceEnumType))
            {
                String strVal = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(replaceEnumType, obj);
                eFindFor THIS_IS_ENUM = (eFindFor)obj;

                // Text and Format are left out of the dictionary and the combo. Every other
                // eFindFor value is offered in enum order.
                switch(THIS_IS_ENUM)
                {
                    case eFindFor.Text:
                    case eFindFor.Format:
                        break;
                    default:
                        m_dictFindFor.Add(strVal, (eFindFor)obj);
                        m_cbReplaceType.Items.Add(strVal);
                        break;
                }
            }

            //initial value
            m_cbReplaceType.SelectedIndex = 0;
            Load += new EventHandler(guiReplaceDialog_Load);
        }

        /// <summary>
        /// Reloads both item lists from the application's current optfile for the selected
        /// category. Commands and parameters are sorted by Name, and the other categories keep
        /// their collection order. A category with no case here leaves the lists unchanged.
        /// </summary>
        public void InitialiseItemComboboxes()
        {
            // Read on every call, so a category change always lists items from the optfile that is
            // open now.
            m_optfile = guiGlobal.Instance.Application.Optfile;

            //fill the general tree
            switch (m_dictFindFor[m_cbReplaceType.SelectedItem.ToString()])
            {
                case eFindFor.Command:
                    AppendList(m_optfile.Commands.Values.OrderBy(o => o.Name));
                    break;
                case eFindFor.NestedText:
                    AppendList(m_optfile.Texts.ByName.Values);
                    break;
                case eFindFor.Parameter:
                    AppendList(m_optfile.Parameters.Values.OrderBy(o => o.Name));
                    break;
                case eFindFor.ScriptFunction:
                    AppendList(m_optfile.Script.Functions.Values);
                    break;
                case eFindFor.Structure:
                    AppendList(m_optfile.Structures.ByName.Values);
                    break;
                case eFindFor.Table:
                    AppendList(m_optfile.Tables.ByName.Values);
                    break;
            }
        
            RefreshAllowReplace();
        }

        #endregion

        /// <summary>
        /// Shows the dialog modally over a_owner, so the call returns only after Replace All or a
        /// user close.
        /// </summary>
        protected override void Rise(IWin32Window a_owner)
        {
            ShowDialog(a_owner);
        }

        #region Delegates and Events

        /// <summary>
        /// Raised once per Replace All, before the dialog closes, with the results gathered for
        /// that run.
        /// </summary>
        public event ParameterizedEventHandler<domFindResultList> OnReplaceAllDone;

        #endregion

        #region ovverided Event Handlers

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Puts the same items, in the same order, into both combos and selects the first in each.
        /// Because both lists then share index 0, RefreshAllowReplace keeps Replace All disabled
        /// until the user picks two different items.
        /// </summary>
        public void AppendList(IEnumerable a_list)
        {
            m_cbFindWhat.Items.Clear();
            m_cbReplaceWith.Items.Clear();

            IEnumerator en = a_list.GetEnumerator();

            while (en.MoveNext())
            {
                m_cbFindWhat.Items.Add(en.Current);
                m_cbReplaceWith.Items.Add(en.Current);
            }

            if (m_cbFindWhat.Items.Count > 0)
            {
                m_cbFindWhat.SelectedIndex = 0;
                m_cbReplaceWith.SelectedIndex = 0;
            }
        }

        #endregion

        private void m_cbReplaceType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            InitialiseItemComboboxes();
        }

        private void m_cbReplaceWith_SelectionChangeCommitted( object sender, EventArgs e )
        {
            RefreshAllowReplace();
        }

        /// <summary>
        /// Compares indices, not items. This works because AppendList fills both lists identically:
        /// indices 2 and 2 name the same item and disable the button, while 2 and 3 enable it.
        /// Empty lists also disable it.
        /// </summary>
        private void RefreshAllowReplace()
        {
            if (m_cbFindWhat.Items.Count == 0 || m_cbReplaceWith.Items.Count == 0)
            {
                m_btnReplaceAll.Enabled = false;
                return;    
            }

            if (m_cbReplaceWith.SelectedIndex == m_cbFindWhat.SelectedIndex)
            {
                m_btnReplaceAll.Enabled = false;
                return;
            }

            m_btnReplaceAll.Enabled = true;
        }

        private void m_cbFindWhat_SelectionChangeCommitted( object sender, EventArgs e )
        {
            RefreshAllowReplace();
        }

        private void guiReplaceDialog_Load( object sender, EventArgs e )
        {
        }
        
        #region Non-public methods

        /// <summary>
        /// A new result list is made on each click, so results from earlier runs are never passed
        /// on again.
        /// </summary>
        private void m_btnReplaceAll_Click( object sender, EventArgs e )
        {
            // Looks up the category from its displayed label through m_dictFindFor. Each of the
            // six categories maps to its own eContext.
            eFindFor replaceType = m_dictFindFor[m_cbReplaceType.SelectedItem.ToString()];

            m_resList = new domFindResultList();

            switch (replaceType)
            {
                case eFindFor.Command:
                    ExecuteReplace(eContext.Command);
                    break;
                case eFindFor.NestedText:
                    ExecuteReplace(eContext.Text);
                    break;
                case eFindFor.Parameter:
                    ExecuteReplace(eContext.Parameter);
                    break;
                case eFindFor.ScriptFunction:
                    ExecuteReplace(eContext.Script);
                    break;
                case eFindFor.Structure:
                    ExecuteReplace(eContext.Structure);
                    break;
                case eFindFor.Table:
                    ExecuteReplace(eContext.Table);
                    break;
            }

            // The null check is needed because raising an event with no subscribers would throw.
            if (OnReplaceAllDone != null )
            {
                OnReplaceAllDone(this, new uicParameterizedEventArgs<domFindResultList>(m_resList));
            }

            Close();

        }

        /// <summary>
        /// Passes the selected find and replace items, the optfile loaded by
        /// InitialiseItemComboboxes and m_resList. m_resList is the same list later handed to
        /// OnReplaceAllDone.
        /// </summary>
        private void ExecuteReplace(eContext a_context)
        {
            domModificationManagerEx.ExecuteCommand(guiGlobal.Instance.Application.ModificationManager,
                eModificationCommand.Replace,
                m_cbFindWhat.SelectedItem, m_cbReplaceWith.SelectedItem, m_optfile, a_context, m_resList);
        }


        /// <summary>
        /// Overriden to dispose components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void InitializeComponent()
        {
            this.m_lbReplaceType = new System.Windows.Forms.Label();
            this.m_cbReplaceType = new System.Windows.Forms.ComboBox();
            this.m_lbFindWhat = new System.Windows.Forms.Label();
            this.m_cbFindWhat = new System.Windows.Forms.ComboBox();
            this.m_lbReplaceWith = new System.Windows.Forms.Label();
            this.m_cbReplaceWith = new System.Windows.Forms.ComboBox();
            this.m_btnFindNext = new System.Windows.Forms.Button();
            this.m_btnReplace = new System.Windows.Forms.Button();
            this.m_btnReplaceAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lbReplaceType
            // 
            this.m_lbReplaceType.AutoSize = true;
            this.m_lbReplaceType.Location = new System.Drawing.Point(9, 13);
            this.m_lbReplaceType.Name = "m_lbReplaceType";
            this.m_lbReplaceType.Size = new System.Drawing.Size(64, 13);
            this.m_lbReplaceType.TabIndex = 0;
            this.m_lbReplaceType.Text = "sReplace_c";
            // 
            // m_cbReplaceType
            // 
            this.m_cbReplaceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbReplaceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbReplaceType.FormattingEnabled = true;
            this.m_cbReplaceType.Location = new System.Drawing.Point(12, 29);
            this.m_cbReplaceType.Name = "m_cbReplaceType";
            this.m_cbReplaceType.Size = new System.Drawing.Size(295, 21);
            this.m_cbReplaceType.TabIndex = 1;
            this.m_cbReplaceType.SelectionChangeCommitted += new System.EventHandler(this.m_cbReplaceType_SelectionChangeCommitted);
            // 
            // m_lbFindWhat
            // 
            this.m_lbFindWhat.AutoSize = true;
            this.m_lbFindWhat.Location = new System.Drawing.Point(9, 59);
            this.m_lbFindWhat.Name = "m_lbFindWhat";
            this.m_lbFindWhat.Size = new System.Drawing.Size(58, 13);
            this.m_lbFindWhat.TabIndex = 2;
            this.m_lbFindWhat.Text = "sFindWhat";
            // 
            // m_cbFindWhat
            // 
            this.m_cbFindWhat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbFindWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFindWhat.FormattingEnabled = true;
            this.m_cbFindWhat.Location = new System.Drawing.Point(12, 75);
            this.m_cbFindWhat.Name = "m_cbFindWhat";
            this.m_cbFindWhat.Size = new System.Drawing.Size(295, 21);
            this.m_cbFindWhat.TabIndex = 3;
            this.m_cbFindWhat.SelectionChangeCommitted += new System.EventHandler(this.m_cbFindWhat_SelectionChangeCommitted);
            // 
            // m_lbReplaceWith
            // 
            this.m_lbReplaceWith.AutoSize = true;
            this.m_lbReplaceWith.Location = new System.Drawing.Point(9, 108);
            this.m_lbReplaceWith.Name = "m_lbReplaceWith";
            this.m_lbReplaceWith.Size = new System.Drawing.Size(74, 13);
            this.m_lbReplaceWith.TabIndex = 4;
            this.m_lbReplaceWith.Text = "sReplaceWith";
            // 
            // m_cbReplaceWith
            // 
            this.m_cbReplaceWith.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbReplaceWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbReplaceWith.FormattingEnabled = true;
            this.m_cbReplaceWith.Location = new System.Drawing.Point(12, 124);
            this.m_cbReplaceWith.Name = "m_cbReplaceWith";
            this.m_cbReplaceWith.Size = new System.Drawing.Size(295, 21);
            this.m_cbReplaceWith.TabIndex = 5;
            this.m_cbReplaceWith.SelectionChangeCommitted += new System.EventHandler(this.m_cbReplaceWith_SelectionChangeCommitted);
            // 
            // m_btnFindNext
            // 
            this.m_btnFindNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnFindNext.Location = new System.Drawing.Point(71, 156);
            this.m_btnFindNext.Name = "m_btnFindNext";
            this.m_btnFindNext.Size = new System.Drawing.Size(75, 23);
            this.m_btnFindNext.TabIndex = 6;
            this.m_btnFindNext.Text = "sFindNext";
            this.m_btnFindNext.UseVisualStyleBackColor = true;
            this.m_btnFindNext.Visible = false;
            // 
            // m_btnReplace
            // 
            this.m_btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnReplace.Location = new System.Drawing.Point(152, 156);
            this.m_btnReplace.Name = "m_btnReplace";
            this.m_btnReplace.Size = new System.Drawing.Size(75, 23);
            this.m_btnReplace.TabIndex = 7;
            this.m_btnReplace.Text = "sReplace";
            this.m_btnReplace.UseVisualStyleBackColor = true;
            this.m_btnReplace.Visible = false;
            // 
            // m_btnReplaceAll
            // 
            this.m_btnReplaceAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnReplaceAll.Location = new System.Drawing.Point(233, 156);
            this.m_btnReplaceAll.Name = "m_btnReplaceAll";
            this.m_btnReplaceAll.Size = new System.Drawing.Size(75, 23);
            this.m_btnReplaceAll.TabIndex = 8;
            this.m_btnReplaceAll.Text = "sReplaceAll";
            this.m_btnReplaceAll.UseVisualStyleBackColor = true;
            this.m_btnReplaceAll.Click += new System.EventHandler(this.m_btnReplaceAll_Click);
            // 
            // guiReplaceDialog
            // 
            this.AcceptButton = this.m_btnReplaceAll;
            this.ClientSize = new System.Drawing.Size(319, 190);
            this.Controls.Add(this.m_lbReplaceType);
            this.Controls.Add(this.m_btnReplaceAll);
            this.Controls.Add(this.m_btnReplace);
            this.Controls.Add(this.m_btnFindNext);
            this.Controls.Add(this.m_cbReplaceWith);
            this.Controls.Add(this.m_lbReplaceWith);
            this.Controls.Add(this.m_cbFindWhat);
            this.Controls.Add(this.m_lbFindWhat);
            this.Controls.Add(this.m_cbReplaceType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(1000, 216);
            this.MinimumSize = new System.Drawing.Size(300, 216);
            this.Name = "guiReplaceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "sReplace";
            this.Load += new System.EventHandler(this.guiReplaceDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
