/*
 * Shows the results of optfile integrity checks in a docked message list and turns each result
 * into a link target. The constructor subscribes to the window's own checker, and
 * RunIntegrityChecks runs that checker over the application's optfile with the chosen check
 * settings. A started check empties the list, and each message, warning or error is appended with
 * a location dictionary built by PrepareLocationInfo. Clicks in the list come back through the
 * view's OpenDocument and OpenHelp events and are passed on through this window's events of the
 * same names. Notifications for the check dialogs also empty the list.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.MessageView;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.UILogic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.CommonResources;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiCheckResultMessageList : guiToolWindow
  {
    private System.ComponentModel.IContainer components;
    private uicMessageView m_messageView;
    /// <summary>
    /// Owned by this window; only checks run through this instance reach the list.
    /// </summary>
    private uilOptfileChecker m_checker = new uilOptfileChecker();
    /// <summary>
    /// Raised with the value a location entry maps to: the referenced object, a domFindTextInfo for
    /// a script position, or an eSettings value.
    /// </summary>
    public event ParameterizedEventHandler<object> OpenDocument;
    public event ParameterizedEventHandler<object> OpenHelp;

    public guiCheckResultMessageList()
    {
      m_sId = "IntegrityResult";
      InitializeComponent();
      Text = CommonResources.Properties.Strings.sIntegrityList;
      // The window is its own dock page content, and its handle is created here rather than when
      // it is first shown.
      this.DockPage.Content = this;
      this.CreateHandle();

      // The handlers stay attached for the window's lifetime, so every run of m_checker feeds this
      // list.
      m_checker.CheckStarted += new EventHandler(m_checker_CheckStarted);
      m_checker.CheckFinished += new EventHandler(m_checker_CheckFinished);
      m_checker.Warning += new MessageEventHandler(m_checker_Warning);
      m_checker.Error += new MessageEventHandler(m_checker_Error);
      m_checker.Message += new MessageEventHandler(m_checker_Message);

    }

    #region Inherited from guiToolWindow

    public override void InitializeNotificationHandlers()
    {
      // Each of the four registrations empties the list; the script syntax check is registered
      // under both the container and the dialog context.
      Handlers.Add(eContext.ctxGuiContainer, (eAction)eDialog.dlgModelCheckIntegrity,
        new HandlerMethod(CleanWindow));
      Handlers.Add(eContext.ctxGuiContainer, (eAction)eDialog.dlgScriptCheckSyntax,
        new HandlerMethod(CleanWindow));
      Handlers.Add(eContext.ctxGuiDialog, (eAction)eDialog.dlgScriptCheckSyntax,
        new HandlerMethod(CleanWindow));
      Handlers.Add(eContext.Optfile, (eAction)eDialog.dlgModelCheckIntegrity,
        new HandlerMethod(CleanWindow));
    }


    public void CleanWindow(INotification a_notification)
    {
      // The notification's content is not used.
      m_messageView.Clear();
    }    
    #endregion

    #region Event handlers
    void m_checker_CheckStarted(object sender, EventArgs e)
    {
      // Emptying on start keeps the results of an earlier run out of the new list.
      this.m_messageView.Clear();
    }

    /// <summary>
    /// Returns at most one entry, mapping a display label to the object a click should open. A null
    /// reference gives an empty dictionary, an INamed reference maps its name to itself, and a
    /// script maps either a Ln/Col label to a text position or an empty label to the script.
    /// </summary>
    private Dictionary<string, object> PrepareLocationInfo(uilMessageEventArgs a_e)
    {
      Dictionary<string, object> reference = new Dictionary<string, object>();
      
      if (a_e.Message.Reference != null)
      {
        string locationString = string.Empty;
        if (a_e.Message.Reference is INamed)
          locationString += (a_e.Message.Reference as INamed).Name;
        else if (a_e.Message.Reference is domScript)
        {
          if (a_e.Message.AuxInformation is uilPosition)
          {
            uilPosition p = (uilPosition)a_e.Message.AuxInformation;
            int iResPos = 0;
            // Each match is one line including its terminator, and the last line, which has none,
            // is matched too. Row is one-based. For "ab\ncd\nef", Row 3 and Column 2 give 6 + 2 - 1 =
            // 7, the 'f'. If Row is above the match count, the offset counts from 0.
            System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches((a_e.Message.Reference as domScript).UiText, "(.*[\\r\\n]|.*$)", System.Text.RegularExpressions.RegexOptions.CultureInvariant);
            if (mc.Count >= p.Row)
              iResPos = mc[p.Row - 1].Index;
            iResPos = iResPos + p.Column - 1;            

            // The same character offset is passed as both entries of the array.
            domFindTextInfo info = new domFindTextInfo(a_e.Message.Reference, string.Empty, new int[] { iResPos, iResPos });
            locationString += String.Format("Script. Ln: {0} Col: {1} ", p.Row, p.Column);
            reference.Add(locationString, info);
            return reference;
          }
        }
        else if (a_e.Message.AuxInformation is eCheckSettings)
        {
          // Reached only when the reference is neither INamed nor a script; the label is the
          // localised description of the mapped setting, and any other aux value gives an empty
          // dictionary.
          eSettings genSettings = FromCheckToOptfileSettings((eCheckSettings)a_e.Message.AuxInformation);
          reference.Add(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSettings), genSettings), genSettings);

          return reference;
        }
        else
        {
          return reference;
        }

        // Reached for INamed references and for scripts without a uilPosition; for the latter the
        // label stays empty.
        reference.Add(locationString, a_e.Message.Reference);
      }
      return reference;
    }

    /// <summary>
    /// Maps seven check kinds to eSettings values, used as the location target of checks that point
    /// at settings.
    /// </summary>
    public eSettings FromCheckToOptfileSettings(eCheckSettings a_check)
    {
      switch (a_check)
      {
        case eCheckSettings.History:
          return eSettings.InfoRevisionHistory;
        case eCheckSettings.SettingsGeneral:
          return eSettings.ProgramGeneral;
        case eCheckSettings.SettingsFeedRates:
          return eSettings.ProgramFeedRates;
        case eCheckSettings.SettingsArcsSplines:
          return eSettings.ProgramArcsAndSplines;
        case eCheckSettings.SettingsKinematics:
          return eSettings.MachineKinematics;
        case eCheckSettings.SettingsMultiAxis:
          return eSettings.ProgramMultiaxisConfiguration;
        case eCheckSettings.SettingsRetractReconfigure:
          return eSettings.ProgramJoinUp;
        // Checks without a matching setting map to None.
        default:
          return eSettings.None;
      }
    }

    void m_checker_Message(object sender, uilMessageEventArgs e)
    {
      // Plain messages join Id and Text with a space and carry no help link; errors and warnings
      // use a colon and pass HelpUrl.
      this.m_messageView.AppendMessage(String.Format("{0} {1}", e.Message.Id, e.Message.Text),          
          this.PrepareLocationInfo(e));
    }

    void m_checker_Error(object sender, uilMessageEventArgs e)
    {
      m_messageView.AppendError(String.Format("{0}: {1}", e.Message.Id, e.Message.Text), 
          this.PrepareLocationInfo(e), e.Message.HelpUrl);
    }

    void m_checker_Warning(object sender, uilMessageEventArgs e)
    {
      m_messageView.AppendWarning(String.Format("{0}: {1}", e.Message.Id, e.Message.Text), 
          this.PrepareLocationInfo(e), e.Message.HelpUrl);
    }

    /// <summary>
    /// Nothing happens on finish; the list keeps its results until the next start or a clearing
    /// notification.
    /// </summary>
    void m_checker_CheckFinished(object sender, EventArgs e)
    {      
    }

    void m_messageView_OpenDocument(object sender, uicParameterizedEventArgs<object> e)
    {      
      // Forwarded only when there is a subscriber and the clicked entry has a value; the sender
      // becomes this window.
      if (OpenDocument != null && e.Element != null)
      {
        OpenDocument(this, new uicParameterizedEventArgs<object>(e.Element));
      }
    }

    void m_messageView_OpenHelp(object sender, uicParameterizedEventArgs<string> e)
    {      
      if (OpenHelp != null && e.Element != null)
      {
        // Unlike OpenDocument, the view's sender is kept, and the help string is rewrapped as an
        // object argument.
        OpenHelp(sender, new uicParameterizedEventArgs<object>(e.Element));
      }
    }
    #endregion

    #region Overrides
    public void RunIntegrityChecks(Dictionary<eCheckSettings, uilCheckContextItem> a_settings)
    {
      // Checks the optfile held by the global application instance; the settings dictionary
      // selects which checks run.
      m_checker.Check(guiGlobal.Instance.Application.Optfile, a_settings);

      // The page is brought forward after the check call returns.
      this.DockPage.Activate();
    }

    public override string SelectedText
    {
      get
      {
        // This window offers no selected text.
        return string.Empty;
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiCheckResultMessageList));
      this.m_messageView = new Veltelio.Postprocessor.Controls.MessageView.uicMessageView();
      this.SuspendLayout();
      // 
      // m_dockPage
      // 
      this.m_dockPage.Location = new System.Drawing.Point(88, 116);
      // 
      // m_messageView
      // 
      this.m_messageView.BackColor = System.Drawing.Color.White;
      this.m_messageView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_messageView.Location = new System.Drawing.Point(0, 3);
      this.m_messageView.Name = "m_messageView";
      this.m_messageView.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.m_messageView.Size = new System.Drawing.Size(337, 370);
      this.m_messageView.TabIndex = 0;
      this.m_messageView.OpenDocument += new System.EventHandler<Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<object>>(this.m_messageView_OpenDocument);
      this.m_messageView.OpenHelp += new System.EventHandler<Veltelio.Postprocessor.Controls.GeneralControls.uicParameterizedEventArgs<string>>(this.m_messageView_OpenHelp);
      // 
      // guiCheckResultMessageList
      // 
      this.Controls.Add(this.m_messageView);
      this.DefaultDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "guiIntegrityMessageList";
      this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.Size = new System.Drawing.Size(337, 376);
      this.Text = Veltelio.Postprocessor.CommonResources.Properties.Strings.s71133076;
      this.ResumeLayout(false);
    }
    #endregion
  }
  
}
