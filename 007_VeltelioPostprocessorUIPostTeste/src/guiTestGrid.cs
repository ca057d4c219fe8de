/*
 * Shows the project's tests as grid rows whose Tag holds the matching guiTestItem, so the toolbar
 * commands and callbacks can get from a row to its item and back. m_items and the grid rows are
 * kept in step by Add, Clear and RemoveSelected. Runs go to guiProcessingHelper, which reports
 * back through the IProcessCustomer and ITestItemContainer members. Those members pass their UI
 * work through OnUiThread, so they can be called from a worker thread. Edits and removals set the
 * parent's NeedSave flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	/// <summary>
	/// The tests of the project: one row per option file and CLDATA pair with its ignored lines and
	/// result, the commands on the selected rows, the log and the project note.
	/// </summary>
	/// <remarks>
	/// Processing callbacks may come from other threads; they are passed to the UI thread.
	/// </remarks>
	public class guiTestGrid : UserControl, IProcessCustomer, ITestItemContainer
	{
		/// <summary>
		/// Column indexes must match the order of Columns.Add in InitializeComponent, because
		/// validation and result updates address cells by these numbers.
		/// </summary>
		private const int COL_OPTFILE = 0;
		private const int COL_CLDATA = 1;
		private const int COL_NC_IGNORED = 2;
		private const int COL_MSG_IGNORED = 3;
		private const int COL_RESULT = 4;

		private guiMain m_parent;
		private guiProcessingHelper m_processingHelper;
		private List<guiTestItem> m_items = new List<guiTestItem>();

		private DataGridView m_grid;
		private ToolStrip m_toolStrip;
		private ToolStripLabel m_tslStatus;
		private RichTextBox m_rtbLog;
		private RichTextBox m_rtbNote;
		private OpenFileDialog m_openDialog;

		#region Constructors

		public guiTestGrid(guiMain a_parent)
		{
			m_parent = a_parent;
			m_processingHelper = new guiProcessingHelper(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			m_grid = new DataGridView();
			m_grid.Dock = DockStyle.Fill;
			m_grid.AllowUserToAddRows = false;
			m_grid.AllowUserToDeleteRows = false;
			m_grid.RowHeadersVisible = false;
			m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			m_grid.Columns.Add("Optfile", "Option file");
			m_grid.Columns.Add("Cldata", "CLDATA");
			m_grid.Columns.Add("NCIgnoredLines", "Ignored NC lines");
			m_grid.Columns.Add("MsgIgnoredLines", "Ignored message lines");
			m_grid.Columns.Add("Result", "Result");
			m_grid.Columns[COL_OPTFILE].ReadOnly = true;
			m_grid.Columns[COL_CLDATA].ReadOnly = true;
			m_grid.Columns[COL_RESULT].ReadOnly = true;
			m_grid.CellValidating += m_grid_CellValidating;
			m_grid.CellDoubleClick += (sender, e) => ViewOutput();

			m_tslStatus = new ToolStripLabel();
			m_toolStrip = new ToolStrip();
			m_toolStrip.Items.Add(new ToolStripButton("Add...", null, (sender, e) => AddTest()));
			m_toolStrip.Items.Add(new ToolStripButton("Remove", null, (sender, e) => RemoveSelected()));
			m_toolStrip.Items.Add(new ToolStripSeparator());
			m_toolStrip.Items.Add(new ToolStripButton("Run", null, (sender, e) => RunSelected()));
			m_toolStrip.Items.Add(new ToolStripButton("View", null, (sender, e) => ViewOutput()));
			m_toolStrip.Items.Add(new ToolStripButton("Compare", null, (sender, e) => CompareOutput()));
			m_toolStrip.Items.Add(new ToolStripButton("Wrong control", Properties.Resources.m_tsbWrong, (sender, e) => RemoveControlFiles()));
			m_toolStrip.Items.Add(new ToolStripSeparator());
			m_toolStrip.Items.Add(m_tslStatus);

			m_rtbLog = new RichTextBox();
			m_rtbLog.Dock = DockStyle.Fill;
			m_rtbLog.ReadOnly = true;
			m_rtbNote = new RichTextBox();
			m_rtbNote.Dock = DockStyle.Fill;
			m_rtbNote.TextChanged += (sender, e) => { if (m_rtbNote.Focused) m_parent.NeedSave = true; };

			var v_tabs = new TabControl();
			v_tabs.Dock = DockStyle.Fill;
			v_tabs.TabPages.Add("Log");
			v_tabs.TabPages.Add("Note");
			v_tabs.TabPages[0].Controls.Add(m_rtbLog);
			v_tabs.TabPages[1].Controls.Add(m_rtbNote);

			var v_split = new SplitContainer();
			v_split.Dock = DockStyle.Fill;
			v_split.Orientation = Orientation.Horizontal;
			v_split.SplitterDistance = 300;
			v_split.Panel1.Controls.Add(m_grid);
			v_split.Panel1.Controls.Add(m_toolStrip);
			v_split.Panel2.Controls.Add(v_tabs);

			m_openDialog = new OpenFileDialog();
			Controls.Add(v_split);
		}

		#endregion
		#region Properties

		public guiProcessingHelper ProcessingHelper
		{
			get { return m_processingHelper; }
		}

		public RichTextBox RtbNote
		{
			get { return m_rtbNote; }
		}

		public IEnumerable<guiTestItem> Values
		{
			get { return m_items; }
		}

		#endregion
		#region Methods

		public void Add(string a_sOptfile, string a_sCldata, string a_sNCIgnoredLines, string a_sMsgIgnoredLines)
		{
			var v_item = new guiTestItem(a_sOptfile, a_sCldata, a_sNCIgnoredLines, a_sMsgIgnoredLines, this);
			m_items.Add(v_item);
			// The result cell starts empty until UpdateItemStatus fills it, and the Tag is how
			// every later lookup finds this row's item.
			int v_iRow = m_grid.Rows.Add(v_item.Optfile, v_item.Cldata, v_item.GetNCIgnoredLines(), v_item.GetMsgIgnoredLines(), string.Empty);
			m_grid.Rows[v_iRow].Tag = v_item;
		}

		public void Clear()
		{
			m_items.Clear();
			m_grid.Rows.Clear();
		}

		/// <summary> Runs every test of the grid, in its order </summary>
		public void RunAll()
		{
			Run(m_items);
		}

		private void Run(List<guiTestItem> a_items)
		{
			// An empty selection returns before the counters are cleared, so the status of the
			// previous run stays shown.
			if (a_items.Count == 0)
			{
				return;
			}
			ProcessingHelper.ClearCounters();
			ProcessingHelper.ProcessSequence(a_items, a_items.Count);
		}

		private List<guiTestItem> SelectedItems
		{
			get
			{
				var v_list = new List<guiTestItem>();
				foreach (DataGridViewRow v_row in m_grid.SelectedRows)
				{
					// Inserting at the front reverses the enumeration order: rows enumerated as C,
					// B, A give the list A, B, C.
					v_list.Insert(0, (guiTestItem)v_row.Tag);
				}
				return v_list;
			}
		}

		private guiTestItem CurrentItem
		{
			// Null when no row is current, and then ViewOutput and CompareOutput do nothing.
			get { return m_grid.CurrentRow == null ? null : (guiTestItem)m_grid.CurrentRow.Tag; }
		}

		private void RunSelected()
		{
			// Unlike RunAll, this waits for the parent's ready flag, which the IsProcessorReady
			// setter keeps up to date.
			if (m_parent.IsReady)
			{
				Run(SelectedItems);
			}
		}

		/// <summary> Adds a test of an option file and a CLDATA file chosen from the project's input folders </summary>
		private void AddTest()
		{
			string v_sOptfile = ChooseFile(guiPTConfig.Inst.FolderOptfile, "Option files|*.pmopt;*.pmoptz");
			// The CLDATA dialog opens only after an option file is chosen, and cancelling either
			// dialog adds no test.
			string v_sCldata = v_sOptfile == null ? null : ChooseFile(guiPTConfig.Inst.FolderCldata, "CLDATA files|*.cut;*.cxm");
			if (v_sCldata != null)
			{
				m_parent.AddRow(v_sOptfile, v_sCldata, string.Empty, string.Empty);
			}
		}

		/// <summary> The name of a file chosen in a_sFolder; a file elsewhere is copied there first </summary>
		private string ChooseFile(string a_sFolder, string a_sFilter)
		{
			m_openDialog.InitialDirectory = a_sFolder;
			m_openDialog.Filter = a_sFilter;
			if (m_openDialog.ShowDialog(this) != DialogResult.OK)
			{
				return null;
			}
			string v_sName = Path.GetFileName(m_openDialog.FileName);
			string v_sTarget = Path.Combine(a_sFolder, v_sName);
			// A file of the same name already in the folder is kept, so choosing a different file
			// with that name elsewhere does not replace it.
			if (!File.Exists(v_sTarget))
			{
				File.Copy(m_openDialog.FileName, v_sTarget);
			}
			return v_sName;
		}

		private void RemoveSelected()
		{
			foreach (var v_item in SelectedItems)
			{
				foreach (DataGridViewRow v_row in m_grid.Rows)
				{
					// Rows are matched to items by reference, and the loop stops at the first
					// match.
					if (v_row.Tag == v_item)
					{
						m_grid.Rows.Remove(v_row);
						break;
					}
				}
				m_items.Remove(v_item);
				m_parent.NeedSave = true;
			}
		}

		private void ViewOutput()
		{
			var v_item = CurrentItem;
			if (v_item != null && v_item.ContainsOutput)
			{
				Process.Start(guiPTConfig.Inst.Viewer, Quote(v_item.Output));
			}
		}

		private void CompareOutput()
		{
			var v_item = CurrentItem;
			if (v_item != null && v_item.ContainsOutput && File.Exists(v_item.Control))
			{
				// The comparer gets the control path first and the output path second, each quoted
				// as one argument.
				Process.Start(guiPTConfig.Inst.Comparer, Quote(v_item.Control) + " " + Quote(v_item.Output));
			}
		}

		private static string Quote(string a_sPath)
		{
			// Quoting keeps paths with spaces as one argument, and backslashes become the
			// platform's separator.
			return "\"" + a_sPath.Replace('\\', Path.DirectorySeparatorChar) + "\"";
		}

		/// <summary> The control files of the selected tests are wrong: the next run makes them anew </summary>
		private void RemoveControlFiles()
		{
			foreach (var v_item in SelectedItems)
			{
				v_item.RemoveControlFiles();
				WriteLog(string.Format("{0}: Control files of [{1}] have been removed.", DateTime.Now.ToShortTimeString(), v_item));
			}
		}

		private void m_grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex != COL_NC_IGNORED && e.ColumnIndex != COL_MSG_IGNORED)
			{
				return;
			}
			var v_item = (guiTestItem)m_grid.Rows[e.RowIndex].Tag;
			string v_sValue = Convert.ToString(e.FormattedValue);
			string v_sOld = e.ColumnIndex == COL_NC_IGNORED ? v_item.GetNCIgnoredLines() : v_item.GetMsgIgnoredLines();
			// An unchanged value skips the setter, so just leaving a cell does not mark the
			// project as needing a save.
			if (v_sValue == v_sOld)
			{
				return;
			}
			bool v_bValid = e.ColumnIndex == COL_NC_IGNORED ? v_item.SetNCIgnoredLines(v_sValue) : v_item.SetMsgIgnoredLines(v_sValue);
			if (v_bValid)
			{
				m_parent.NeedSave = true;
			}
			else
			{
				// Cancelling keeps the cell in edit mode until the item accepts the value or the
				// edit is abandoned.
				e.Cancel = true;
			}
		}

		/// <summary> Calls a_action on the UI thread </summary>
		private void OnUiThread(Action a_action)
		{
			if (InvokeRequired)
			{
				// Invoke is synchronous, so the worker thread waits until the UI thread has run
				// the action.
				Invoke(a_action);
			}
			else
			{
				a_action();
			}
		}

		#endregion
		#region IProcessCustomer members

		public bool IsProcessorReady
		{
			set { OnUiThread(() => m_parent.IsReady = value); }
		}

		public bool OnProcessorWorks
		{
			set
			{
				OnUiThread(() =>
				{
					// The grid is read-only during a run, so the ignored-lines cells cannot change
					// under the processor.
					m_grid.ReadOnly = value;
					m_parent.ProgressMain.Value = 0;
				});
			}
		}

		public void OnProgress(int a_iStep, int a_iTotal, int a_iStage)
		{
			OnUiThread(() =>
			{
				// Maximum is at least 1 and Value is clamped into 0..Maximum: step 7 of total 5
				// shows 5 of 5, and total 0 gives Maximum 1.
				m_parent.ProgressMain.Maximum = Math.Max(a_iTotal, 1);
				m_parent.ProgressMain.Value = Math.Min(Math.Max(a_iStep, 0), m_parent.ProgressMain.Maximum);
			});
		}

		public void OnCompleteSequence()
		{
			WriteLog(string.Format("{0}: Run has ended.", DateTime.Now.ToShortTimeString()));
		}

		/// <summary> Appends to the log pane and to the project's log file </summary>
		public void WriteLog(string a_sMsg)
		{
			// The newline is added only when it is missing, so each message takes one line in the
			// pane and in the file.
			if (!a_sMsg.EndsWith(Environment.NewLine))
			{
				a_sMsg += Environment.NewLine;
			}
			OnUiThread(() => m_rtbLog.AppendText(a_sMsg));
			// The pane always gets the message, but the log file is written only while the project
			// folder exists.
			if (Directory.Exists(guiPTConfig.Inst.ProjectFolder))
			{
				File.AppendAllText(guiPTConfig.Inst.PathLog, a_sMsg);
			}
		}

		/// <summary> a_step tests of a_count are done </summary>
		public void SetStatus(int a_step, int a_passed, int a_failed, int a_count)
		{
			// a_step is zero-based and shown plus one, so step 2 of 10 reads "3/10".
			OnUiThread(() => m_tslStatus.Text = string.Format("{0}/{1}   passed: {2}   failed: {3}", a_step + 1, a_count, a_passed, a_failed));
		}

		#endregion
		#region ITestItemContainer members

		public void UpdateItemStatus(guiTestItem a_item)
		{
			OnUiThread(() =>
			{
				foreach (DataGridViewRow v_row in m_grid.Rows)
				{
					if (v_row.Tag == a_item)
					{
						var v_result = a_item.TestResult;
						// Processing errors add " (errors)" to the result text, and results other
						// than the three colored ones clear the cell color.
						v_row.Cells[COL_RESULT].Value = a_item.ProcessedWithErrors ? v_result + " (errors)" : v_result.ToString();
						v_row.Cells[COL_RESULT].Style.BackColor =
							v_result == eTestResult.Failed ? Color.LightPink :
							v_result == eTestResult.Succeded ? Color.LightGreen :
							v_result == eTestResult.Initialized ? Color.LightYellow : Color.Empty;
					}
				}
			});
		}

		#endregion
	}
}
