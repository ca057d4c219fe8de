/*
 * Shows a domScript in a text editor with autocomplete and language-aware formatting, and keeps
 * the editor and the script text in step. Editor settings come from guiSettings. They are
 * reapplied whenever its script-settings event fires, until Dispose unsubscribes. Script
 * notifications reload the editor from TextHolder.UiText, except that removal and text changes are
 * skipped while m_isTextChanging is set. A function selection scrolls to that function's name and
 * highlights it.
 */
using System;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Controls.ScriptEditor;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  public class guiScriptView : guiTextViewBase<domScript>
  {
    /// <summary>
    /// Runs once for the type, before the first view is built, so every editor shares the same
    /// assembly list and the same keyword roots. Each keyword root is a script-visible name, such
    /// as core or optfile, paired with an interface type.
    /// </summary>
    static guiScriptView()
    {
      Edit.AddAssemblyName(typeof(domGuid).Assembly.FullName);
      Edit.AddAssemblyName(typeof(Veltelio.Postprocessor.Dom.Kinematics.domKinematics).Assembly.FullName);
      Edit.AddAssemblyName(typeof(Veltelio.Postprocessor.Dom.Optfile.domOptfile).Assembly.FullName);
      Edit.AddAssemblyName(typeof(Interop.vellaTo.IPBProgram).Assembly.FullName);

      Edit.CollectKeywords("core", typeof(Interop.vellaTo.INCBCore));
      Edit.CollectKeywords("Workplane", typeof(Interop.vellaTo.IPBWorkplane));
      Edit.CollectKeywords("prompter", typeof(Interop.vellaTo.IPBPrompter));
      Edit.CollectKeywords("activeTableObject", typeof(Interop.vellaTo.IPBParametrized));
      Edit.CollectKeywords("optfile", typeof(IOptfileRO));
      Edit.CollectKeywords("program", typeof(Interop.vellaTo.IPBProgram));
    }

    public guiScriptView(domScript a_obj) : base(a_obj)
    {
      Text = "Script";

      // Autocomplete gets the script's parent optfile as its context.
      m_textView.AutoComplete.Optfile = a_obj.Parent;
      m_textView.AutoCompleteEnabled = true;

      DefineScriptSettings();
      guiSettings.Instance.OnScriptSettingsChanged += Settings_OnScriptSettingsChanged;
      // The language is set before UpdateTextControl loads the text, so the formatter already
      // knows the language when the text arrives.
      m_textView.Document.Formatter.SetLanguage(a_obj.Language.ToString(), m_textView.Document.Rows);
      UpdateTextControl();
    }

    private void Settings_OnScriptSettingsChanged(object sender, EventArgs e)
    {
      DefineScriptSettings();
    }

    private void DefineScriptSettings()
    {
      m_textView.WordWrap = guiSettings.ScriptWordWrap;
      m_textView.TabSize = guiSettings.ScriptTabSize;
      m_textView.KeepTabs = guiSettings.ScriptKeepTabs;
    }

    private void UpdateTextControl()
    {
      m_textView.Document.Text = TextHolder.UiText;
    }

    public override void InitializeNotificationHandlers()
    {
      // Parameters[0] carries the new language name, and the text is reloaded after the switch.
      Handlers.Add(eContext.Script, eAction.Language, a_notification =>
      {
        m_textView.Document.Formatter.SetLanguage(a_notification.Parameters[0].ToString(), m_textView.Document.Rows);
        UpdateTextControl();
      });

      Handlers.Add(eContext.Script, eAction.Remove, a_notification =>
      {
        // Skips the reload while m_isTextChanging is set, so a change made while that flag is up
        // does not overwrite the editor's current text.
        if (!m_isTextChanging)
          UpdateTextControl();
      });

      Handlers.Add(eContext.Script, eAction.Text, a_notification =>
      {
        if (!m_isTextChanging)
          UpdateTextControl();
      });

      Handlers.Add(eContext.Script, eAction.SCRIPT_TEXT_INITIATE_REPLACE, TextChangedHandler);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (Visible)
      {
        Focus();
      }
    }

    public override guiControlPageBase DockPage
    {
      get
      {
        return base.DockPage;
      }
      set
      {
        base.DockPage = value;
        Focus();
      }
    }

    public override object DocumentSelection
    {
      get
      {
        return base.DocumentSelection;
      }
      set
      {
        base.DocumentSelection = value;
        // Only a domFunction selection moves the editor, and its Id is used as the name to find.
        domFunction l_function = value as domFunction;
        if (l_function != null)
        {
          SelectFunction(l_function.Id);
        }
      }
    }

    public override void Accept(IDocumentVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    public void SelectFunction(string a_name)
    {
      int l_index = new domScriptParser(((domModificationManager)Modifier).NotificationManager, TextHolder.Language).GetFunctionNameIndex(m_textView.Document.Text, a_name);
      // -1 means the parser found no such function, and the view then stays as it is.
      if (l_index == -1)
        return;

      Position<Document> l_pos = m_textView.Document.IndexToPosition(l_index);
      m_textView.ActiveView.EnsureVisible(Math.Min(m_textView.Document.Rows.Count - 1, l_pos.Line + m_textView.ActiveView.CalcCurrentPageRowCount() - 1));
      // The selection runs from the match to the index plus the name length, covering just the
      // name.
      m_textView.ActiveView.Selection.SetSelection(l_pos, m_textView.Document.IndexToPosition(l_index + a_name.Length));
    }

    public void AddScriptFunctionHandler(Object sender, EventArgs args)
    {
      guiNewElementHelper.CreateScriptFunction(this.Modifier, TextHolder, guiNewElementHelper.DefaultFunctionName);
    }

    protected override void Dispose(bool disposing)
    {
      // Unsubscribing from the singleton's event keeps it from holding this view and calling into
      // it after disposal.
      guiSettings.Instance.OnScriptSettingsChanged -= Settings_OnScriptSettingsChanged;
      base.Dispose(disposing);
    }
  }
}
