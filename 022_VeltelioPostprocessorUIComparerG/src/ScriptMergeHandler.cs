/*
 * Merge handlers rebuild the whole text of one side of a text comparison and pass it to the
 * application's modification manager as a single command. CopyElement splices the active
 * difference's lines from this box into the opposite box's text, keeping the opposite lines that
 * come before and after the matching difference. RemoveElement rebuilds this box's own text
 * without the active difference's lines. The subclasses keep this text building and change only
 * the command that is sent and the Tag passed as its target. Both operations return without doing
 * anything when no difference is active.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
	public class ScriptMergeHandler : IMergeHandler
	{
		public ScriptMergeHandler()
		{
		}

		public virtual bool IsLeft
		{
			get { return Parent.IsLeft; }
		}

		/// <summary>
		/// Every member reads through Parent, so it must be assigned before IsLeft or either merge
		/// operation is used.
		/// </summary>
		public virtual guiComparerTextBox Parent { get; set; }

		public virtual bool IsMergeAvailable
		{
			get { return true; }
		}

		public virtual void CopyElement()
		{
			if (Parent.ActiveTextDiff == null)
				return;

			var scriptText = ( string.Join(Environment.NewLine, new[]
			{
				Parent.GetLinesText(Parent.OppositeTextBox.Lines, o => o.Position < Parent.ActiveTextDiff.OppositeDiff.FirstLine),
				Parent.GetLinesText(Parent.Lines, o => o.Position >= Parent.ActiveTextDiff.FirstLine && o.Position <= Parent.ActiveTextDiff.LastLine),
				Parent.GetLinesText(Parent.OppositeTextBox.Lines, o => o.Position > (Parent.ActiveTextDiff.OppositeDiff.LastLine != -1 ? Parent.ActiveTextDiff.OppositeDiff.LastLine : Parent.ActiveTextDiff.OppositeDiff.FirstLine - 1))
			}.Where(o => !string.IsNullOrEmpty(o)) ) );

			ExecuteCommandCopy(scriptText);
		}

		protected virtual void ExecuteCommandCopy(string a_text)
		{
			ExecuteCommand(a_text);
		}

		protected virtual void ExecuteCommandRemove(string a_text)
		{
			ExecuteCommand(a_text);
		}

		/// <summary>
		/// The base version sends ScriptText with only the first parameter, which is the rebuilt
		/// text.
		/// </summary>
		protected virtual void ExecuteCommand(params object[] a_param)
		{
			Parent.Application.ModificationManager.ExecuteCommand(eModificationCommand.ScriptText, a_param[0]);
		}

		public virtual void RemoveElement()
		{
			if (Parent.ActiveTextDiff == null)
				return;

			// This keeps this box's lines before and after the active difference. When LastLine is
			// -1 the tail starts at FirstLine, so nothing is removed.
			var scriptText = (string.Join(Environment.NewLine, new[]
			{
				Parent.GetLinesText(Parent.Lines, o => o.Position < Parent.ActiveTextDiff.FirstLine),
				Parent.GetLinesText(Parent.Lines, o => o.Position > (Parent.ActiveTextDiff.LastLine != -1 ? Parent.ActiveTextDiff.LastLine : Parent.ActiveTextDiff.FirstLine - 1))
			}.Where(o => !string.IsNullOrEmpty(o))));

			ExecuteCommandRemove(scriptText);
		}
	}

	/// <summary>
	/// Sends TextValueText with a target Tag and then the text. Copy targets the opposite box's Tag
	/// because it rewrites the opposite side, and remove targets this box's Tag.
	/// </summary>
	public class NestedTextMergeHandler : ScriptMergeHandler
	{
		public NestedTextMergeHandler()
		{
		}

		protected override void ExecuteCommandCopy(string a_text)
		{
			ExecuteCommand(Parent.OppositeTextBox.Tag, a_text);
		}

		protected override void ExecuteCommandRemove(string a_text)
		{
			ExecuteCommand(Parent.Tag, a_text);
		}

		protected override void ExecuteCommand(params object[] a_param)
		{
			Parent.Application.ModificationManager.ExecuteCommand(eModificationCommand.TextValueText, a_param[0], a_param[1]);
		}
	}

	/// <summary>
	/// Works like the nested-text handler but sends HelpDocumentHtmlChange with the same
	/// Tag-then-text order.
	/// </summary>
	public class HelpDocumentMergeHandler : ScriptMergeHandler
	{
		public HelpDocumentMergeHandler()
		{
		}

		protected override void ExecuteCommandCopy(string a_text)
		{
			ExecuteCommand(Parent.OppositeTextBox.Tag, a_text);
		}

		protected override void ExecuteCommandRemove(string a_text)
		{
			ExecuteCommand(Parent.Tag, a_text);
		}

		protected override void ExecuteCommand(params object[] a_param)
		{
			Parent.Application.ModificationManager.ExecuteCommand(eModificationCommand.HelpDocumentHtmlChange, a_param[0], a_param[1]);
		}
	}
}
