using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Veltelio.Postprocessor.Controls.GeneralControls;

using ccmn = Veltelio.Postprocessor.CommonResources.Properties.Constants;

namespace Veltelio.Postprocessor.Controls.OutputView
{
	public class uicComparerDebugOutputView : uicDebugView
	{
		#region Fields

		private List<uicComparisonTextBlockDiff> m_diffItemList = new List<uicComparisonTextBlockDiff>();

		#endregion

		#region Constructors

		public uicComparerDebugOutputView()
		{
			// The comparer always shows the same command set in both panes, so the per-pane toggle
			// is hidden.
			m_showInactiveCommandsMenuItem.Visible = false;
		}

		#endregion Constructors

		#region Properties

		#region Overrides of uicDebugView

		public int CellHorisontalOffset
		{
			get
			{
				return 200;
			}
		}

		public override void Clear()
		{
			AbsoluteNumderByTextLineNumber.Clear();
			DiffItemList.Clear();
			base.Clear();
		}

		public override void LoadFile(string a_path)
		{
			CreateDataProvider();
			DataProvider.LoadFile(a_path, new dbgComparerDebugModelReader(m_optFile, a_path));
		}

		public override int GetCommandNumber(int a_lineNumber)
		{
			return 0;
		}

		protected override uicDebugSelection GetSelectionByTextLineNumber(int a_textLineNumber)
		{
			return uicDebugSelection.Empty;
		}
		#endregion
		#region Diff

		public List<uicComparisonTextBlockDiff> DiffItemList
		{
			get
			{
				return m_diffItemList;
			}
			set
			{
				m_diffItemList = value;
			}
		}

		/// <summary>
		/// Получение номера первой строки следующего диф.блока.
		/// </summary>
		/// <returns>Номер первой строки следующего отличия, или -1 если ни одного отличия нет.</returns>
		int NextDiffLine
		{
			get
			{
				// Returns the first diff block starting at or after the last visible line, or -1
				// when there are none.
				if (m_diffItemList.Count == 0)
					return -1;
				// Отличия есть.
				uicComparisonTextBlockDiff diffLine = m_diffItemList.Find(o => (o.FirstLine >= (TopVisibleLinePosition + VisibleLinesCount - 1)));
				if (diffLine == null) // не нашли.
					return -1;
				// Нашли
				return diffLine.FirstLine;
			}
		}

		/// <summary>
		/// Получение номера первой строки предыдущего диф.блока.
		/// </summary>
		/// <returns>Номер первой строки предыдущего отличия, или -1 если ни одного отличия нет.</returns>
		int PreviouseDiffLine
		{
			get
			{
				// Returns the last diff block starting at or above the top visible line, or -1
				// when there are none.
				if (m_diffItemList.Count == 0)
					return -1;
				// Отличия есть.
				uicComparisonTextBlockDiff diffLine = m_diffItemList.FindLast(o => o.FirstLine <= TopVisibleLinePosition);
				if (diffLine == null)
					return -1;
				// Нашли
				return diffLine.FirstLine;
			}
		}

		#endregion
		#endregion

		#region Methods

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters")]
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case ccmn.iWM_KeyDown: // A key has been pressed
					{
						// Only Control alone matches. Ctrl+Shift or other combinations go on
						// to the base handler.
						if (ModifierKeys == Keys.Control)
						{
							switch (m.WParam.ToInt32())
							{
								case ccmn.iVK_Prior:
								case ccmn.iVK_Next:
									{
										Int32 lineNumber = -1;
										if (m.WParam.ToInt32() == ccmn.iVK_Prior)
										{
											lineNumber = PreviouseDiffLine;
										}
										else if (m.WParam.ToInt32() == ccmn.iVK_Next)
										{
											lineNumber = NextDiffLine;
										}
										if (lineNumber == -1)
											return;
										// Scrolls so the target diff sits about half a page below
										// the top. With LargeChange 30, a diff at line 200 puts
										// the top at line 185.
										VScrollTo(lineNumber - (Int32)(Math.Floor(VScrollBar.LargeChange / 2f)));
										return;
									}
							}
							// Any other Ctrl key is passed on to the base handler.
							break;
						}
						break;
					}
			}

			base.WndProc(ref m);
		}

		#endregion Methods
	}
}
