/*
 * Status bar control that reflects the active document view through a check result label, a tip
 * label, a progress bar with a cancel button, and the caret's line and column. The document
 * controller visits it with the active view; most Visit methods choose between the check label and
 * the tip, store the view and subscribe to its position changes, and TakeStandardView undoes the
 * subscription and resets the bar. Notifications for script text edits and block list changes
 * rerun syntax or condition marker checks with the control's own checker. Progress calls drive the
 * bar, and the cancel button sends a stop command through Modifier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.UILogic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Window that may be attached to the view that needs progressing
  /// </summary>
  public class guiStatusControl : System.Windows.Forms.UserControl, IModificationObject,
        INotificationListner, IDocumentVisitor
  {
    /// <summary>
    /// App that supports long processing operation
    /// </summary>
    private IModificationManager m_modifier = null;
    /// <summary>
    /// View whose selected position is shown in the status bar line
    /// </summary>
    private ISelectedPositionContainer m_selectedPositionView = null;
    /// <summary>
    /// Optfile checker to check scripts and blocklists integrity
    /// </summary>
    private Dom.UILogic.uilOptfileChecker m_checker;

    #region Designer members
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusStrip m_statusBar;
    private System.Windows.Forms.ToolStripStatusLabel m_tsslTip;
    /// <summary>
    /// Shows the outcome of the latest script or block list check; the Visit methods that change
    /// the bar show either this label or m_tsslTip and hide the other.
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel m_checkLabel;
    private System.Windows.Forms.ToolStripProgressBar m_tspProgress;
    private System.Windows.Forms.ToolStripDropDownButton m_tsbCancel;
    /// <summary>
    /// Holds the caret position text; TakeStandardView clears it.
    /// </summary>
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
    #endregion

    #region Domain members
    /// <summary>
    /// Notification handlers.
    /// </summary>
    private domNotificationHandlerList m_handlers = new domNotificationHandlerList();
    /// <summary>
    /// Resources member corresponding to the control.
    /// </summary>
    private System.ComponentModel.ComponentResourceManager resources =
    new System.ComponentModel.ComponentResourceManager(typeof(guiMainForm));
    #endregion

    #region Constructors & Destructor
    /// <summary>
    /// Constructor.
    /// </summary>
    public guiStatusControl()
    {
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();
      // Localisation runs after InitializeComponent, once the status items exist.
      guiLocaliser.LocaliseControl(this);
      InitialiseNotificationHandlers();

      // A checker of this control's own, used only for the quick checks shown in m_checkLabel.
      m_checker = new uilOptfileChecker();
    }
    #endregion

    #region Notification handling
    /// <summary>
    /// Handlers initialisation.
    /// </summary>
    private void InitialiseNotificationHandlers()
    {
      // Script text edits rerun the syntax check; a removed block or a changed block expression
      // reruns the condition marker check.
      this.Handlers.Add(eContext.Script, eAction.Text,
        new HandlerMethod(UpdateScriptStatus));

      this.Handlers.Add(eContext.Optfile, (eAction)eOptfileAction.actBlockRemoved,
        new HandlerMethod(UpdateBlockListStatus));

      this.Handlers.Add(eContext.BlockList, (eAction)eBlockListAction.actBlockExpressionChanged,
        new HandlerMethod(UpdateBlockListStatus));
    }

    private void UpdateScriptStatus(INotification a_notif)
    {
      // The notification parameters must be an object array whose second element is the edited
      // script.
      UpdateScriptStatus((a_notif.Parameters as object[])[1] as domScript);
    }

    private void UpdateScriptStatus(domScript a_script)
    {
      // Only a script view shows the check label here, so script edits are checked only while one
      // is the stored view.
      if (!(m_selectedPositionView is guiScriptView))
        return;

      // Update check label to current script (with script's blocklist)
      uilMessage message = m_checker.CheckScriptSyntax(a_script.Text, a_script.Language, a_script);

      // A null message means the script has no syntax error.
      if (message == null)
      {
        m_checkLabel.Image = Properties.Resources.m_tsbSuccess;
        m_checkLabel.Text = CommonResources.Properties.Strings.sNoErrorsFound;
      }
      else
      {
        // A syntax error must carry a uilPosition, or this cast throws. Row and Column are
        // one-based already and are shown as they are.
        uilPosition position = (uilPosition)message.AuxInformation;

        m_checkLabel.Image = Properties.Resources.m_tsbWrong;
        // The format string takes the message text, then row and column.
        m_checkLabel.Text = String.Format(CommonResources.Properties.Strings.s71193001,
                                          message.Text, position.Row, position.Column);
      }
    }

    private void UpdateBlockListStatus(INotification a_notif)
    {
      // The first parameter is either the block list or one of its blocks, whose Parent is used;
      // any other type leaves the label unchanged. Unlike the script check, this runs whatever
      // view is stored.
      if (((a_notif.Parameters as object[])[0] as object) is domBlockList)
        this.UpdateBlockListStatus((a_notif.Parameters as object[])[0] as domBlockList);
      else if (((a_notif.Parameters as object[])[0] as object) is domBlock)
        this.UpdateBlockListStatus(((a_notif.Parameters as object[])[0] as domBlock).Parent as domBlockList);
    }

    private void UpdateBlockListStatus(domBlockList a_blockList)
    {
      // A null result means no problem was found; otherwise only the message text is shown, with
      // no position.
      uilMessage message = m_checker.CheckConditionMarkers(a_blockList);

      if (message == null)
      {
        m_checkLabel.Image = Properties.Resources.m_tsbSuccess;
        m_checkLabel.Text = CommonResources.Properties.Strings.sNoErrorsFound;
      }
      else
      {
        m_checkLabel.Image = Properties.Resources.m_tsbWrong;
        m_checkLabel.Text = message.Text;
      }
    }
    #endregion

    #region Code execution analisys
    /// <summary>
    /// Process progress updating
    /// </summary>
    public void OnProcessingProgress(int a_iComplete, int a_iStagesCount)
    {
      m_tspProgress.Visible = true;
      m_tsbCancel.Visible = true;
      //Update statusbar to receive progress updating as soon as possible.
      m_statusBar.Update();
      // Percent done by integer division: 3 of 8 stages gives 300 / 8 = 37. A zero stage count
      // throws, and a_iComplete above the count gives a value past the bar's default 0 to 100
      // range, which the assignment rejects.
      m_tspProgress.Value = a_iComplete * 100 / a_iStagesCount;
    }

    /// <summary>
    /// Process complete handling
    /// </summary>
    public void OnProcessingComplete()
    {
      // Resetting before hiding lets the next run start from an empty bar.
      m_tspProgress.Value = 0;

      m_tspProgress.Visible = false;
      m_tsbCancel.Visible = false;
    }
    #endregion

    #region Common routines

    /// <summary>
    /// Handling selection changed event
    /// </summary>
    public void OnScriptSelectedPositionChanged(int a_iLine, int a_iCol)
    {
      toolStripStatusLabel4.Text = String.Format(CommonResources.Properties.Strings.s71193000,
                                  a_iLine + 1, a_iCol + 1);
    }

    /// <summary>
    /// Restores the standard status bar view
    /// </summary>
    public void TakeStandardView()
    {
      // Unsubscribing stops the previous view from writing its caret position into this bar.
      if (m_selectedPositionView != null)
      {
        m_selectedPositionView.OnSelectedPositionChanged -= OnScriptSelectedPositionChanged;
        m_selectedPositionView = null;
      }

      // Standard view: no position text, and the tip shown instead of the check label.
      toolStripStatusLabel4.Text = String.Empty;
      m_checkLabel.Visible = false;
      m_tsslTip.Visible = true;
    }
    #endregion

    #region User control events handling
    /// <summary>
    /// Wired to the button's MouseDown in InitializeComponent, so it fires on press; without a
    /// Modifier it does nothing.
    /// </summary>
    private void m_tsbCancel_Click(object sender, MouseEventArgs e)
    {
      if (Modifier != null)
        domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ApplicationStopProcessing);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Get Notification handlers list
    /// </summary>
    public domNotificationHandlerList Handlers
    {
      get
      {
        return m_handlers;
      }
    }
    #endregion

    #region IDocumentVisitor Members
    /// <summary>
    /// Command views show the check label and check their block list at once, so the label is
    /// current on arrival.
    /// </summary>
    public void Visit(guiCommandView a_obj)
    {
      m_tsslTip.Visible = false;
      m_checkLabel.Visible = true;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;

      UpdateBlockListStatus(a_obj.Command.Blocks);
    }

    /// <summary>
    /// Views without a check show the tip but still report the caret position.
    /// </summary>
    public void Visit(guiTableView a_obj)
    {
      m_tsslTip.Visible = true;
      m_checkLabel.Visible = false;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    public void Visit(guiStructureView a_obj)
    {
      m_tsslTip.Visible = true;
      m_checkLabel.Visible = false;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    public void Visit(guiPTCommandView a_obj)
    {
      m_tsslTip.Visible = true;
      m_checkLabel.Visible = false;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    /// <summary>
    /// The check label is shown but no check runs here, so it keeps its last text until a
    /// notification triggers one.
    /// </summary>
    public void Visit(guiPTOptfileView a_obj)
    {
      m_tsslTip.Visible = false;
      m_checkLabel.Visible = true;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    public void Visit(guiScriptView a_obj)
    {
      m_tsslTip.Visible = false;
      m_checkLabel.Visible = true;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;

      // Storing the view first matters: UpdateScriptStatus only checks while
      // m_selectedPositionView is a script view.
      UpdateScriptStatus(a_obj.TextHolder);
    }

    public void Visit(guiTextView a_obj)
    {
      m_tsslTip.Visible = true;
      m_checkLabel.Visible = false;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    public void Visit(guiHelpDocumentView a_obj)
    {
      m_tsslTip.Visible = true;
      m_checkLabel.Visible = false;

      m_selectedPositionView = a_obj;
      a_obj.OnSelectedPositionChanged += OnScriptSelectedPositionChanged;
    }

    /// <summary>
    /// These views leave the bar, the stored view and its subscription as they were.
    /// </summary>
    public void Visit(guiHelpDocumentWebBrowserView a_obj)
    {
      // Do nothing for now.
    }

    public void Visit(guiOutputView a_obj)
    {
      // Do nothing for now.
    }

    public void Visit(guiDebugOutputView a_obj)
    {
      // Do nothing for now.
    }

    public virtual void Visit(guiDebugGraphicalView a_obj)
    {
      // Do nothing for now.
    }

    public void Visit(guiFormatView a_obj)
    {
      // Do nothing for now.
    }

    public void Visit(guiComparisonOutputView a_obj)
    {
      // Do nothing for now.
    }

    public virtual void Visit(guiComparisonDebugOutputView a_obj)
    {
      // Do nothing for now.
    }
    #endregion

    #region IModificationObject Members

    /// <summary>
    /// Assigned from outside; while null, the cancel button has no effect.
    /// </summary>
    public IModificationManager Modifier
    {
      get
      {
        return m_modifier;
      }
      set
      {
        m_modifier = value;
      }
    }

    #endregion

    #region Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_statusBar = new System.Windows.Forms.StatusStrip();
      this.m_checkLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_tsslTip = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_tspProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.m_tsbCancel = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_statusBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_statusBar
      // 
      this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_checkLabel,
            this.m_tsslTip,
            this.m_tspProgress,
            this.m_tsbCancel,
            this.toolStripStatusLabel4});
      this.m_statusBar.Location = new System.Drawing.Point(0, 0);
      this.m_statusBar.Name = "m_statusBar";
      this.m_statusBar.Size = new System.Drawing.Size(594, 22);
      this.m_statusBar.TabIndex = 4;
      // 
      // m_checkLabel
      // 
      this.m_checkLabel.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.m_tsbSuccess;
      this.m_checkLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.m_checkLabel.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.m_checkLabel.Name = "m_checkLabel";
      this.m_checkLabel.Size = new System.Drawing.Size(351, 16);
      this.m_checkLabel.Spring = true;
      this.m_checkLabel.Text = "sNoErrorsFound";
      this.m_checkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_tsslTip
      // 
      this.m_tsslTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_tsslTip.Name = "m_tsslTip";
      this.m_tsslTip.Size = new System.Drawing.Size(69, 17);
      this.m_tsslTip.Spring = true;
      this.m_tsslTip.Visible = false;
      // 
      // m_tspProgress
      // 
      this.m_tspProgress.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.m_tspProgress.Name = "m_tspProgress";
      this.m_tspProgress.Size = new System.Drawing.Size(200, 16);
      this.m_tspProgress.Step = 1;
      this.m_tspProgress.Visible = false;
      // 
      // m_tsbCancel
      // 
      this.m_tsbCancel.AutoSize = false;
      this.m_tsbCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_tsbCancel.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Stop;
      this.m_tsbCancel.Name = "m_tsbCancel";
      this.m_tsbCancel.ShowDropDownArrow = false;
      this.m_tsbCancel.Size = new System.Drawing.Size(23, 20);
      this.m_tsbCancel.Text = "sCancel";
      this.m_tsbCancel.Visible = false;
      this.m_tsbCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_tsbCancel_Click);
      // 
      // toolStripStatusLabel4
      // 
      this.toolStripStatusLabel4.AutoSize = false;
      this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
      this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
      this.toolStripStatusLabel4.Size = new System.Drawing.Size(125, 17);
      // 
      // guiStatusControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.m_statusBar);
      this.Name = "guiStatusControl";
      this.Size = new System.Drawing.Size(594, 22);
      this.m_statusBar.ResumeLayout(false);
      this.m_statusBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
