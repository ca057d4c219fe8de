/*
 * A two-pane text comparison control built on the generic comparison control. The constructor
 * styles both panes from the shared comparer settings, links them as opposites, and forwards their
 * Copy and RemoveElement events through its own events. It then lays the panes out with their diff
 * rulers and only afterwards creates the text controller that Update delegates to. Select-all,
 * clipboard and search commands go to whichever pane was active last. The explicit interface
 * members expose the panes, rulers and splitter to code that works through IComparerTextControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparerTextControl.
  /// </summary>
  public class guiComparerTextControl : uicComparisonTextControl<guiComparerTextBox>, 
    IComparerTextControl<guiComparerTextBox>
  {
    #region Fields

    /// <summary>
    /// controller for server comparison
    /// </summary>
    protected uicComparisonTextController<guiComparerTextBox> m_textController;

    #endregion // Fields

    #region Constructors

    public guiComparerTextControl(domComparerApplication a_application)
    {
      // Each pane gets a side-specific style factory, and all three text styles and the back color
      // come from guiComparerSettings.Instance, so both panes share one palette.
      Control1.StyleFactory = new uicComparerStyledRangesFactoryLeft(Control1);
      ((uicComparerStyledRangesFactoryLeft)Control1.StyleFactory).TextStyleNormal =
        guiComparerSettings.Instance.TextStyleNormal;
      ((uicComparerStyledRangesFactoryLeft)Control1.StyleFactory).TextStyleReplaced =
        guiComparerSettings.Instance.TextStyleReplaced;
      ((uicComparerStyledRangesFactoryLeft)Control1.StyleFactory).TextStyleInserted =
        guiComparerSettings.Instance.TextStyleInserted;
      Control1.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;

      Control2.StyleFactory = new uicComparerStyledRangesFactoryRight(Control2);
      ((uicComparerStyledRangesFactoryRight)Control2.StyleFactory).TextStyleNormal =
        guiComparerSettings.Instance.TextStyleNormal;
      ((uicComparerStyledRangesFactoryRight)Control2.StyleFactory).TextStyleReplaced =
        guiComparerSettings.Instance.TextStyleReplaced;
      ((uicComparerStyledRangesFactoryRight)Control2.StyleFactory).TextStyleInserted =
        guiComparerSettings.Instance.TextStyleInserted;
      Control2.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;

      Control1.ShowLineNumbers = true;
      Control2.ShowLineNumbers = true;
      
      // NameOpposite feeds the context-menu text, so the left pane offers "Copy Diff to Right" and
      // the right pane "Copy Diff to Left".
      Control1.NameOpposite = "Right";
      Control2.NameOpposite = "Left";
      Control1.IsLeft = true;
      Control2.IsLeft = false;
      
      // Both panes share one handler per event, and the pane stays the sender, so listeners can
      // tell the sides apart by sender or IsLeft.
      Control1.Copy += OnCopy;
      Control2.Copy += OnCopy;

      Control1.RemoveElement += OnRemoveElement;
      Control2.RemoveElement += OnRemoveElement;

      // The menu handlers and the active-diff mirroring in each pane dereference OppositeTextBox,
      // so the pair must be linked before any mouse input.
      Control1.OppositeTextBox = Control2;
      Control2.OppositeTextBox = Control1;
      
      Control1.Application = a_application;
      Control2.Application = a_application;

      // InitialiseControls sets the panes' fonts and adds them to the splitter panels; the next
      // line then copies Control1.LineHeight to the splitter.
      InitialiseControls();

      ((uicComparerTextBoxSplitContainer)SplitContainerVertical).LineHeight = Control1.LineHeight;
      LastActiveControl = Control1;

      // The controller is created last, after both panes are configured, and receives this
      // control.
      m_textController =
        new uicComparisonTextController<guiComparerTextBox>(this);
    }
    public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> RemoveElement;
    /// <summary>
    /// Re-raises a pane's event with the pane as sender, not this control.
    /// </summary>
    public void OnRemoveElement(object a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
    {
      if (RemoveElement != null)
      {
        RemoveElement(a_sender, a_args);
      }
    }

    public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> Copy;
    public void OnCopy(object a_sender, uicParameterizedEventArgs<IMergeHandler> a_args)
    {
      if (Copy != null)
      {
        Copy(a_sender, a_args);
      }
    }

    #endregion // Constructors

    #region Properties

    public uicComparisonTextController<guiComparerTextBox> TextController
    {
      get { return m_textController; }
    }

    #endregion // Properties

    #region Methods

    /// <summary>
    /// update a_controls with text, highlight differences.
    /// </summary>
    public virtual void Update(string a_text1, string  a_text2)
    {
      m_textController.Update(a_text1, a_text2, 0, 0);
    }

    /// <summary>
    /// The panes are emptied and their data updated first, then the base state is cleared and the
    /// whole control repainted.
    /// </summary>
    public override void Clear()
    {
      Control1.Clear();
      Control2.Clear();
      
      Control1.UpdateData();
      Control2.UpdateData();
      
      base.Clear();
      
      Refresh();
    }

    public void SelectAll()
    {
      // LastActiveControl starts as Control1 from the constructor; the null checks make these
      // commands do nothing when no pane is active.
      if (LastActiveControl != null)
      {
        LastActiveControl.SelectAll();
      }
    }

    /// <summary>
    /// copy active text field to clipboard
    /// </summary>
    public void CopyTextToClipBoard()
    {
      if (LastActiveControl != null)
      {
        LastActiveControl.CopyTextToClipboard();
      }
    }

    public void Find(string a_searchString, uicSearchSettings a_settings)
    {
      if (LastActiveControl != null)
      {
        LastActiveControl.SearchProvider.FindText(a_searchString, a_settings);
      }
    }

    /// <summary>
    /// initialise both controls.
    /// </summary>
    private void InitialiseControls()
    {
      AutoScaleDimensions = new SizeF(96, 96);
      AutoScaleMode = AutoScaleMode.Dpi;

      // create a font - consolas if possible. most other fixed fonts don't include subscripts.
      const string sFontName = "Consolas";
      // The Font constructor substitutes another family when Consolas is not installed, which
      // shows up as a different Name, so the check falls back to Courier New at the same 10-point
      // size.
      Font font = new Font(sFontName, 10);
      if (font.Name != sFontName)
      {
        font = new Font("Courier New", 10);
      }
      // Both panes fill their panel, take tab order 0 and 1, and share the one font instance.
      Control1.Dock = DockStyle.Fill;
      Control1.Location = new Point(0, 0);
      Control1.Name = "Control1";
      Control1.Size = new Size(0, 0);
      Control1.TabIndex = 0;
      Control1.TabStop = true;
      Control1.BorderStyle = BorderStyle.Fixed3D;
      Control1.Font = font;

      Control2.Dock = DockStyle.Fill;
      Control2.Location = new Point(0, 0);
      Control2.Name = "Control2";
      Control2.Size = new Size(0, 0);
      Control2.TabIndex = 1;
      Control2.TabStop = true;
      Control2.BorderStyle = BorderStyle.Fixed3D;
      Control2.Font = font;

      DiffRuler1.TextStyleReplaced = guiComparerSettings.Instance.TextStyleReplaced;
      DiffRuler1.TextStyleInserted = guiComparerSettings.Instance.TextStyleInserted;
      // Each splitter panel holds one pane and its ruler, and both rulers use the same replaced
      // and inserted styles as the panes.
      SplitContainerVertical.Panel1.Controls.AddRange(new Control[] { Control1, DiffRuler1 });
      DiffRuler2.TextStyleReplaced = guiComparerSettings.Instance.TextStyleReplaced;
      DiffRuler2.TextStyleInserted = guiComparerSettings.Instance.TextStyleInserted;
      SplitContainerVertical.Panel2.Controls.AddRange(new Control[] { Control2, DiffRuler2 });
    }
    #endregion //Methods

    #region IComparerTextControl<guiComparerTextBox> Members

    uicComparerTextBoxSplitContainer IComparerTextControl<guiComparerTextBox>.TextBoxSplitter
    {
      // Because this uses as, it returns null if the splitter is some other type.
      get { return SplitContainerVertical as uicComparerTextBoxSplitContainer; }
    }

    guiComparerTextBox IComparerTextControl<guiComparerTextBox>.Control1
    {
      get { return Control1; }
    }

    guiComparerTextBox IComparerTextControl<guiComparerTextBox>.Control2
    {
      get { return Control2; }
    }

    uicDiffRuler IComparerTextControl<guiComparerTextBox>.DiffRuler1
    {
      get { return DiffRuler1; }
    }

    uicDiffRuler IComparerTextControl<guiComparerTextBox>.DiffRuler2
    {
      get { return DiffRuler2; }
    }

    #endregion //IComparerTextControl<guiComparerTextBox> Members
  }
}
