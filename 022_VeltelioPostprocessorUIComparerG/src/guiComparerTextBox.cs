/*
 * A comparison text pane with a context menu for merging differences. A mouse-up finds the diff
 * block under the pointer and mirrors that choice into the opposite pane. On a right click it
 * enables the copy, get and remove items from the opposite block's extent, then shows the menu.
 * Menu clicks raise Copy or RemoveElement with a merge handler: this pane's own for copy-to and
 * remove, the opposite pane's for get-from. OppositeTextBox, MergeHandler and NameOpposite are
 * read by these handlers and must be set before the menu is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparerTextBox.
  /// </summary>
  public class guiComparerTextBox : uicComparerTextBox
  {
    #region Fields

    private ScriptMergeHandler m_mergeHandler;
    private ToolStripMenuItem m_itemCopyTo;
    private ToolStripMenuItem m_itemGetFrom;
    private ToolStripMenuItem m_itemRemove;

    #endregion // Fields

    #region Constructors

    public guiComparerTextBox()
    {
      m_itemRemove = new ToolStripMenuItem("Remove Diff");
      m_itemCopyTo = new ToolStripMenuItem();
      m_itemGetFrom = new ToolStripMenuItem();

      m_itemRemove.Click += (object sender, EventArgs args) =>
      {
        OnRemoveElement(MergeHandler);
      };
      m_itemCopyTo.Click += (object obj, EventArgs args) =>
      {
        OnCopy(MergeHandler);
      };
      m_itemGetFrom.Click += (object obj, EventArgs args) =>
      {
        // Get-from raises this pane's Copy event with the opposite pane's handler, so the listener
        // copies in the other direction.
        OnCopy(OppositeTextBox.MergeHandler);
      };

      ContextMenuStrip.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), m_itemCopyTo, m_itemGetFrom, m_itemRemove });
    }

    #endregion // Constructors

    #region Properties

    public ScriptMergeHandler MergeHandler
    {
      get { return m_mergeHandler; }
      set
      {
        m_mergeHandler = value;
        // The value must not be null, because Parent is set on it at once.
        m_mergeHandler.Parent = this;
      }
    }

    public domComparerApplication Application { get; set; }

    public uicComparisonTextBlockDiff ActiveTextDiff { get; set; }

    public uicComparisonTextBlockDiff GetTextDiffFromPoint(Point point)
    {
      if (m_diffItemList.Count == 0)
      {
        return null;
      }
      uicTextSelectionPosition pos = GetCharPositionFromPoint(point, false);
      return m_diffItemList.FirstOrDefault(o => o.FirstLine <= pos.Line && o.LastLine >= pos.Line);
    }
    
    public string NameOpposite { get; set; }

    #endregion //Properties

    #region MouseEvent Overrides

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // This runs for every button, so a left click also updates the active block in both panes
      // before the base handling.
      ActiveTextDiff = GetTextDiffFromPoint(e.Location);
      if (ActiveTextDiff != null)
      {
        OppositeTextBox.ActiveTextDiff = ActiveTextDiff.OppositeDiff;
      }
      base.OnMouseUp(e);
      
      if (e.Button != MouseButtons.Right)
      {
        return;
      }
      m_itemCopyTo.Enabled = (ActiveTextDiff != null);
      // A LastLine of -1 on the opposite block means it has no lines, so there is nothing to get
      // and the block can only be removed; otherwise get is offered and remove is not.
      m_itemGetFrom.Enabled = (ActiveTextDiff != null) && (ActiveTextDiff.OppositeDiff.LastLine != -1);
      m_itemRemove.Enabled = (ActiveTextDiff != null) && (ActiveTextDiff.OppositeDiff.LastLine == -1);
      m_itemCopyTo.Text = string.Format("Copy Diff to {0}", NameOpposite);
      m_itemGetFrom.Text = string.Format("Get Diff from {0}", NameOpposite);
      ContextMenuStrip.Show(this, PointToClient(Cursor.Position));
    }

    public guiComparerTextBox OppositeTextBox { get; set; }
    public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> Copy;
    private void OnCopy(IMergeHandler a_obj)
    {
      if (Copy != null)
      {
        Copy(this, new uicParameterizedEventArgs<IMergeHandler>(a_obj));
      }
    }

    public event EventHandler<uicParameterizedEventArgs<IMergeHandler>> RemoveElement;
    private void OnRemoveElement(IMergeHandler a_obj)
    {
      if (RemoveElement != null)
      {
        RemoveElement(this, new uicParameterizedEventArgs<IMergeHandler>(a_obj));
      }
    }

    #endregion // MouseEvent Overrides

    #region Methods

    public string GetLinesText(uicOutputDataList<uicTextLineInfo> a_lines, Predicate<uicTextLineInfo> a_predicate)
    {
      // Joins the text of the matching lines in order with Environment.NewLine; if no line
      // matches, the result is an empty string.
      return string.Join(Environment.NewLine, a_lines.Where(o => a_predicate(o)).Select(o => o.Text));
    }

    #endregion // Methods

    public bool IsLeft { get; set; }
  }
}
