/*
 * Holds one test case: an optfile and cldata pair, the paths of its output, message and control
 * files, the line numbers to ignore in NC and message comparisons, and its NC and message results.
 * The parent container is told to redraw the item through UpdateView. Ignored lines are kept
 * twice, as the original strings for saving and as parsed integers for comparing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public class guiTestItem : IEquatable<guiTestItem>
	{
		private ITestItemContainer m_parent;
		private string m_id;
		private string m_sOptfile;
		private string m_sCldata;
		protected bool m_bProcessedWithErrors;

		private string m_sOutput = string.Empty;
		private string m_sMessage = string.Empty;

		private string[] m_arrNCIgnoredLines = new string[0];
		private List<int> m_listNCIgnoredLines = new List<int>();

		private string[] m_arrMsgIgnoredLines = new string[0];
		private List<int> m_listMsgIgnoredLines = new List<int>();

		private string m_sControl = string.Empty;

		protected eTestResult m_testResultNC = eTestResult.Skipped;
		protected eTestResult m_testResultMsg = eTestResult.Skipped;

		#region Public Methods

		public guiTestItem(string a_sOptfile, string a_sCldata, string a_sNCIgnoredLines,
			string a_sMsgIgnoredLines, ITestItemContainer a_parent)
		{
			m_parent = a_parent;
			m_sOptfile = a_sOptfile;
			m_sCldata = a_sCldata;
			SetNCIgnoredLines(a_sNCIgnoredLines);
			SetMsgIgnoredLines(a_sMsgIgnoredLines);
			// The Id joins the file names without extensions, cldata first. For example, part.cut
			// and mill.pmopt give "part~mill".
			m_id = Path.GetFileNameWithoutExtension(a_sCldata) + "~" + Path.GetFileNameWithoutExtension(a_sOptfile);
		}

		public string Id { get { return m_id; } }
		public string Optfile { get { return m_sOptfile; } }
		public string Cldata { get { return m_sCldata; } }

		public string Output { get { return m_sOutput; } set { m_sOutput = value; } }

		public bool ContainsOutput
		{
			get
			{
				// True only when a path is set and that file exists on disk at the time of the
				// call.
				if (!string.IsNullOrEmpty(m_sOutput) && File.Exists(m_sOutput))
				{
					return true;
				}
				return false;
			}
		}

		public string Message { get { return m_sMessage; } set { m_sMessage = value; } }

		public string[] NCIgnoredLines { get { return m_arrNCIgnoredLines; } }
		public List<int> ListNCIgnoredLines { get { return m_listNCIgnoredLines; } }

		public string GetNCIgnoredLines()
		{
			return string.Join(",", m_arrNCIgnoredLines);
		}

		public bool SetNCIgnoredLines(string a_sValue)
		{
			return SetIgnoredLinesInternal(a_sValue, (a_arr) => { m_arrNCIgnoredLines = a_arr; return true; }, m_listNCIgnoredLines);
		}

		public string[] MsgIgnoredLines { get { return m_arrMsgIgnoredLines; } }
		public List<int> ListMsgIgnoredLines { get { return m_listMsgIgnoredLines; } }

		public bool SetMsgIgnoredLines(string a_sValue)
		{
			return SetIgnoredLinesInternal(a_sValue, (a_arr) => { m_arrMsgIgnoredLines = a_arr; return true; }, m_listMsgIgnoredLines);
		}

		public string GetMsgIgnoredLines()
		{
			return string.Join(",", m_arrMsgIgnoredLines);
		}

		protected bool SetIgnoredLinesInternal(string a_sValue, Predicate<string[]> a_setArray, List<int> a_list)
		{
			// Empty entries are dropped, so "5,,9" becomes the list [5, 9] and joins back as
			// "5,9". A null value throws on Split.
			var v_arr = a_sValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

			a_list.Clear();
			foreach (var item in v_arr)
			{
				int i;
				// If a token is not an integer, the method returns false at once. The list keeps
				// the numbers parsed before that token, and the string array keeps its previous
				// value.
				if (!int.TryParse(item, out i))
				{
					return false;
				}
				a_list.Add(i);
			}

			a_setArray(v_arr);

			return true;
		}

		public bool ContainsMessage
		{
			get
			{
				if (!string.IsNullOrEmpty(m_sMessage) && File.Exists(m_sMessage))
				{
					return true;
				}
				return false;
			}
		}

		public string Control { get { return m_sControl; } set { m_sControl = value; } }

		public eTestResult TestResultNC { get { return m_testResultNC; } set { m_testResultNC = value; } }
		public eTestResult TestResultMsg { get { return m_testResultMsg; } set { m_testResultMsg = value; } }
		public eTestResult TestResult
		{
			get
			{
				// A failure on either side wins. Otherwise only the NC result is reported.
				if (m_testResultMsg == eTestResult.Failed || m_testResultNC == eTestResult.Failed)
				{
					return eTestResult.Failed;
				}
				else
				{
					return m_testResultNC;
				}
			}
		}

		public void UpdateView()
		{
			m_parent.UpdateItemStatus(this);
		}

		public override string ToString()
		{
			return string.Format("{0};{1}", m_sOptfile, m_sCldata);
		}

		public void RemoveControlFiles()
		{
			// The control path is used as stored, while the message file name is resolved against
			// the control message folder.
			if (File.Exists(m_sControl))
			{
				File.Delete(m_sControl);
			}

			RemoveFile(guiPTConfig.Inst.FolderControlMsg, m_sMessage);
		}

		public void RemoveFile(string a_sBaseFolder, string a_sFile)
		{
			if (!string.IsNullOrEmpty(a_sFile))
			{
				string m_fullFileName = Path.Combine(a_sBaseFolder, a_sFile);
				if (File.Exists(m_fullFileName))
				{
					File.Delete(m_fullFileName);
				}
			}
		}

		public bool ProcessedWithErrors { get { return m_bProcessedWithErrors; } set { m_bProcessedWithErrors = value; } }

		public ITestItemContainer Parent { get { return m_parent; } }

		#endregion Public Methods

		#region IEquatable<guiTestItem> Members

		public bool Equals(guiTestItem a_other)
		{
			return this.Cldata == a_other.Cldata && this.Optfile == a_other.Optfile;
		}

		#endregion IEquatable<guiTestItem> Members
	}
}
