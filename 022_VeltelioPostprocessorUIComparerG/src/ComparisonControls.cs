/*
 * Builds WinForms views and property-grid rows that show two option files side by side for
 * comparison. guiComparisonPropertyControl hosts two property grids in a vertical split and
 * re-raises their copy and remove requests as its own events. guiComparisonTextBasedView wraps a
 * text comparison control and routes its controller's progress and search events to document
 * hooks. guiComparisonTextView fills both sides from a text tuple and refreshes them by name. The
 * property line classes read values and names from wrapped objects through reflection and decide
 * whether a row differs and whether it may be merged to the opposite side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.uicDialogs;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Pairs two guiPropertyGrid instances, one per split panel, so left and right objects can be
  /// inspected together.
  /// </summary>
  public class guiComparisonPropertyControl :
    uicComparisonControlBase<guiPropertyGrid>
  {
    #region Construction
    public guiComparisonPropertyControl()
    {
      // Both grids dock to fill their panel, so the zero size and origin location are replaced by
      // the panel layout.
      this.Control1.Dock = DockStyle.Fill;
      this.Control1.Location = new Point(0, 0);
      this.Control1.Name = "m_propertyGrid1";
      this.Control1.Size = new Size(0, 0);
      this.Control1.TabIndex = 0;
      this.Control1.TabStop = true;

      this.Control2.Dock = DockStyle.Fill;
      this.Control2.Location = new Point(0, 0);
      this.Control2.Name = "m_propertyGrid2";
      this.Control2.Size = new Size(0, 0);
      this.Control2.TabIndex = 0;
      this.Control2.TabStop = true;

      this.m_splitContainerVertical.Panel1.Controls.Add(this.Control1);
      this.m_splitContainerVertical.Panel2.Controls.Add(this.Control2);

      // The grid's request is re-raised with this control as sender, so subscribers see the
      // comparison control rather than the individual grid.
      Control1.CopyList += (sender, args) => OnCopyList(this, args);
      Control2.CopyList += (sender, args) => OnCopyList(this, args);

      Control1.RemoveElementList += (sender, args) => OnRemoveElementList(this, args);
      // Attached directly rather than through a lambda; OnRemoveElementList ignores its sender and
      // raises with this, so the result matches the Control1 wiring.
      Control2.RemoveElementList += OnRemoveElementList;
    }

    #endregion

    #region Public Events
    public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> CopyList;
    public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> RemoveElementList;
    #endregion

    #region Event Handler Methods
    /// <summary>
    /// Raises CopyList only when there are subscribers, passing the merge handler list through
    /// unchanged.
    /// </summary>
    private void OnCopyList(object sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> args)
    {
      if (CopyList != null)
        CopyList(this, args);
    }

    private void OnRemoveElementList(object sender, uicParameterizedEventArgs<IEnumerable<IMergeHandler>> args)
    {
      if (RemoveElementList != null)
        RemoveElementList(this, args);
    }
    #endregion
  }

  /// <summary>
  /// Base for documents that compare text, hosting a guiComparerTextControl; subclasses choose the
  /// merge handler used on each side.
  /// </summary>
  public abstract class guiComparisonTextBasedView :
    guiComparerDocumentBase
  {
    #region Construction
    public guiComparisonTextBasedView(
      object a_obj,
      domComparerApplication a_application) :
      base(a_obj)
    {
      m_application = a_application;

      // Each side gets its own handler instance. CreateMergeHandler is virtual and runs here,
      // before any derived constructor body, so overrides must not rely on fields that body sets.
      m_comparisonControl = new guiComparerTextControl(a_application)
      {
        Control1 = { MergeHandler = CreateMergeHandler() },
        Control2 = { MergeHandler = CreateMergeHandler() }
      };

      m_comparisonControl.Dock = DockStyle.Fill;
      Controls.Add(m_comparisonControl);

      // The controller's lifecycle events drive the document's update hooks, which
      // IsUpdateCompleted and CancelUpdate also rely on.
      m_comparisonControl.TextController.Canceled += OnUpdateCanceled;
      m_comparisonControl.TextController.Started += (sender, args) => OnUpdateStarted();
      m_comparisonControl.TextController.ProgressChanged += (sender, args) => OnUpdateProgress(args.ProgressPercentage);
      m_comparisonControl.TextController.Completed += (sender, args) => OnUpdateCompleted();

      m_comparisonControl.Control1.SearchFinished += (sender, args) => OnSearchFinished(args);
      m_comparisonControl.Control2.SearchFinished += (sender, args) => OnSearchFinished(args);

      m_comparisonControl.Copy += (sender, args) => OnCopy(this, args);
      m_comparisonControl.RemoveElement += (sender, args) => OnRemoveElement(this, args);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Called twice during construction, once for each side of the text control.
    /// </summary>
    protected abstract ScriptMergeHandler CreateMergeHandler();

    public override void GoToLine()
    {
      base.GoToLine();

      using (uicGoToLineDlg dlg = new uicGoToLineDlg())
      {
        dlg.MaxLineValue = m_comparisonControl.LastActiveControl.TotalLinesCount;
        // The dialog works with 1-based lines while the control is 0-based, so a top visible line
        // of 0 is shown as 1.
        dlg.Line = m_comparisonControl.LastActiveControl.TopVisibleLinePosition + 1; // inner line numbers starts from 0

        if (dlg.ShowDialog(this) != DialogResult.OK)
          return;

        // Converts the user's 1-based entry back to 0-based.
        int line = dlg.Line - 1;

        // Clamps into the control's line range: with 500 lines, an entry of 600 becomes 599 and
        // then 499.
        line = Math.Max(line, 0);
        line = Math.Min(line, m_comparisonControl.LastActiveControl.TotalLinesCount - 1);

        //clear selection and move cursor to first position
        uicTextSelectionPosition caretPosition = new uicTextSelectionPosition(line, 0);
        // A selection whose start and end are the same position leaves only the caret at column 0
        // of the chosen line.
        m_comparisonControl.LastActiveControl.Selection = new uicTextSelection(caretPosition, caretPosition);
        m_comparisonControl.LastActiveControl.ScrollToSelection();
      }
    }

    public void SelectAll()
    {
      this.m_comparisonControl.SelectAll();
    }

    public override bool IsUpdateCompleted
    {
      // The document counts as updated whenever the text controller has no work running.
      get { return !m_comparisonControl.TextController.IsBusy; }
    }

    public void CopyTextToClipBoard()
    {
      m_comparisonControl.CopyTextToClipBoard();
    }

    public override void Clear()
    {
      base.Clear();
      m_comparisonControl.Clear();
    }

    public override void Find(string a_searchString, uicSearchSettings a_settings)
    {
      base.Find(a_searchString, a_settings);
      m_comparisonControl.Find(a_searchString, a_settings);
    }

    public void UpdateControlsBackColor()
    {
      m_comparisonControl.Control1.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
      m_comparisonControl.Control2.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
    }

    public override void CancelUpdate()
    {
      m_comparisonControl.TextController.Cancel();
    }
    #endregion

    #region Protected Member Variables

    protected domComparerApplication m_application;
    protected guiComparerTextControl m_comparisonControl;
    #endregion
  }

  /// <summary>
  /// Text comparison document for a domTextTuple, where the text may exist in only one of the two
  /// files.
  /// </summary>
  public class guiComparisonTextView : guiComparisonTextBasedView
  {
    #region Construction
    public guiComparisonTextView(
      domTextTuple a_obj,
      domComparerApplication a_application) :
      base(a_obj, a_application)
    {
      // A side whose text is null shows Strings.sEmpty.
      m_comparisonControl.Control1.Text = a_obj.First == null ? Strings.sEmpty : a_obj.First.Text;
      m_comparisonControl.Control2.Text = a_obj.Second == null ? Strings.sEmpty : a_obj.Second.Text;

      // Tag keeps the source domText so the modification handler can later reload each side from
      // its current text.
      m_comparisonControl.Control1.Tag = a_obj.First;
      m_comparisonControl.Control2.Tag = a_obj.Second;

      // The name is taken from whichever side exists and is later used to find the text again in
      // each file.
      m_sName = a_obj.First == null ? a_obj.Second.Name : a_obj.First.Name;
    }

    #endregion

    #region Public Methods
    public override void InitializeNotificationHandlers()
    {
      base.InitializeNotificationHandlers();
      
      // Edit
      Handlers.Add(eContext.ModificationMenu, eAction.MM_WRITEINCORRECTATTRIBUTE, o => {
        // Reloads both sides from the tagged objects; a side with no tag is filled with an empty
        // string.
        m_comparisonControl.Update(
          m_comparisonControl.Control1.Tag == null ? string.Empty : (m_comparisonControl.Control1.Tag as domText).Text,
          m_comparisonControl.Control2.Tag == null ? string.Empty : (m_comparisonControl.Control2.Tag as domText).Text);
      });
    }

    protected override ScriptMergeHandler CreateMergeHandler()
    {
      return new NestedTextMergeHandler();
    }

    public override bool IsLeftActive
    {
      get { return this.m_comparisonControl.Control1 == this.m_comparisonControl.LastActiveControl; }
    }

    public override void UpdateDocument(domComparisonOptFile a_comparison)
    {
      // Without a name there is nothing to look up, so the view is left unchanged.
      if (string.IsNullOrEmpty(m_sName))
        return;

      // The title shows the name for each file that contains it and Strings.sEmpty for a file that
      // does not.
      Text = string.Format(
        "{0}-{1}",
        a_comparison.First.Texts.ByName.ContainsKey(m_sName) ? m_sName : Strings.sEmpty,
        a_comparison.Second.Texts.ByName.ContainsKey(m_sName) ? m_sName : Strings.sEmpty);

      // Pulls the current text of each file by name; a file lacking the name contributes an empty
      // string.
      m_comparisonControl.Update(
        a_comparison.First.Texts.ByName.ContainsKey(m_sName) ? a_comparison.First.Texts.ByName[m_sName].Text : string.Empty,
        a_comparison.Second.Texts.ByName.ContainsKey(m_sName) ? a_comparison.Second.Texts.ByName[m_sName].Text : string.Empty);
    }

    public override void Accept(IComparisonDocumentVisitor a_visitor)
    {
      // Double dispatch, so the visitor's overload for guiComparisonTextView is chosen.
      a_visitor.Visit(this);
    }
    #endregion

    #region Member Variables
    private string m_sName;
    #endregion
  }

  /// <summary>
  /// Row for a list element, whose name and value come from attribute-marked properties of the
  /// wrapped object.
  /// </summary>
  public class guiPropertyLineListObject :
    guiPropertyLineBase
  {
    #region Construction
    public guiPropertyLineListObject(
      domComparerApplication a_application,
      IWrapper a_obj,
      bool a_isLeft) :
      base(a_obj, a_isLeft, a_application)
    { }

    #endregion

    #region Public Methods
    public override bool IsMergeAvailable
    {
      get { 
        // Merge needs the base check, a match with s_allowMergeAttribute, and the object's own
        // check against the opposite line's parent object.
        return base.IsMergeAvailable &&
               PropertyObject.GetAttributes().Matches(s_allowMergeAttribute) &&
               PropertyObject.IsMergeAvailable(
                   OptfileOpposite,
                   OppositeLine.ParentLine.PropertyObject,
                   Name,
                   null);
      }
    }

    public override string ValueString
    {
      get
      {
        if (PropertyObject == null)
          return string.Empty;

        string sResult = string.Empty;
        // Only the first property marked ItemValueAttribute is read; with none, the value is an
        // empty string.
        foreach (var property in domComparerByContent.FindProperties(PropertyObject.GetType(), typeof(ItemValueAttribute)))
        {
          sResult = property.GetValue(PropertyObject, new object[] { }).ToString();
          break;
        }

        return sResult;
      }
    }

    public override string Name
    {
      get
      {
        if (PropertyObject == null)
          return string.Empty;

        string sResult = string.Empty;
        // Same lookup as ValueString but with ListElementIdentifierAttribute, falling back to
        // Strings.sItem when no identifier is found or it is empty.
        foreach (var property in domComparerByContent.FindProperties(PropertyObject.GetType(), typeof(ListElementIdentifierAttribute)))
        {
          sResult = property.GetValue(PropertyObject, new object[] { }).ToString();
          break;
        }

        if (string.IsNullOrEmpty(sResult))
          sResult = Strings.sItem;

        return sResult;
      }
    }

    public override void RemoveElement()
    {
      // Assigns the application's modification manager as Modifier before Remove is called.
      PropertyObject.Modifier = m_application.ModificationManager;
      PropertyObject.Remove(PropertyObject);
    }

    /// <summary>
    /// Copies this element under the opposite line's parent object in the application's Optfile,
    /// passing a callback that runs commands through the modification manager.
    /// </summary>
    public override void CopyElement()
    {
      PropertyObject.Optfile = Optfile;
      PropertyObject.Modifier = m_application.ModificationManager;

      PropertyObject.Copy(
        m_application.Optfile,
        OppositeLine.ParentLine.PropertyObject,
        (mcId, parameters) => m_application.ModificationManager.ExecuteCommand(mcId, parameters));
    }

    public override bool IsDifferent
    {
      // A content comparison with the opposite object adds differences that the base check does
      // not detect.
      get { return base.IsDifferent || !domComparerByContent.Compare(PropertyObject, OppositeLine.PropertyObject); }
    }
    #endregion
  }

  /// <summary>
  /// Row for a nested object: it shows no value of its own and reports a difference when any child
  /// row differs.
  /// </summary>
  public class guiPropertyLineDomObject :
    guiPropertyLineSimple
  {
    #region Construction
    public guiPropertyLineDomObject(
      domComparerApplication a_application,
      IWrapper a_obj,
      bool a_isLeft,
      PropertyInfo a_property) :
      base(a_application, a_obj, a_isLeft, a_property)
    { }

    #endregion

    #region Public Methods
    public override string ValueString
    {
      get { return string.Empty; }
    }

    public override bool IsDifferent
    {
      get { return base.IsDifferent || HasDifferenceChild; }
    }
    #endregion

    public override bool IsMergeAvailable
    {
      get { 
        // No wrapped object means nothing to merge; otherwise the object's check is evaluated
        // before the base check.
        if (PropertyObject == null)
          return false;

            return PropertyObject.IsMergeAvailable(
              OptfileOpposite,
              OppositeLine.PropertyObject,
              Name,
              ValueObject) &&
              base.IsMergeAvailable; 
      }
    }
  }

  /// <summary>
  /// Row bound to a single reflected property of the wrapped object.
  /// </summary>
  public class guiPropertyLineSimple :
    guiPropertyLineBase
  {
    #region Construction
    public guiPropertyLineSimple(
      domComparerApplication a_application,
      IWrapper a_obj,
      bool a_isLeft,
      PropertyInfo a_property) :
      base(a_obj, a_isLeft, a_application)
    {
      m_property = a_property;
    }
    #endregion

    public override string ValueString
    {
      get { return ValueToString(ValueObject); }
    }

    public override bool IsEmpty
    {
      // A row with no property is empty even when the base row has an object.
      get { return base.IsEmpty || m_property == null; }
    }

    public virtual object ValueObject
    {
      // domEmptyObject marks a missing value, either when the row is empty or when the wrapper
      // lacks this property; otherwise the value is read through reflection.
      get { return IsEmpty || !PropertyObject.ContainsProperty(m_property) ? new domEmptyObject() : m_property.GetValue(PropertyObject, null); }
    }

    /// <summary>
    /// Writes this side's value into the opposite object through the same property, after pointing
    /// that object at the application's modification manager and Optfile.
    /// </summary>
    public override void CopyElement()
    {
      OppositeLine.PropertyObject.Modifier = m_application.ModificationManager;
      OppositeLine.PropertyObject.Optfile = m_application.Optfile;
      m_property.SetValue(OppositeLine.PropertyObject, ValueObject, null);
    }

    public override string Name
    {
      get
      {
        if (m_property == null)
          return string.Empty;
        
        // Uses the first DisplayNameAttribute, inherited ones included, so every bound property
        // must carry one.
        return (m_property.GetCustomAttributes(typeof(DisplayNameAttribute), true)[0] as DisplayNameAttribute).DisplayName;
      }
    }

    public override bool IsMergeAvailable
    {
      get {
          if (m_property == null)
              return false;
          
          if (PropertyObject.IsMergeAvailable(
              OptfileOpposite,
              OppositeLine.PropertyObject,
              Name,
              ValueObject) && base.IsMergeAvailable)
          {
            // Only properties marked AllowMergeAttribute can be merged, and then only when a row
            // exists on the other side.
            if(m_property.GetCustomAttributes(true).Any(o => o is AllowMergeAttribute))
            {
                return HasOpposite;
            }
          }

          return false;
      }
    }

    #region Member Variables
    /// <summary>
    /// Set once in the constructor; may be null, which makes the row empty and unmergeable.
    /// </summary>
    private PropertyInfo m_property;
    #endregion
  }
}
