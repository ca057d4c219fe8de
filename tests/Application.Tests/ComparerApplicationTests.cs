/*
 * Exercises the comparer application through its command pipeline, as the comparer runs commands
 * by name. Each test saves two freshly created option files into its own temp directory, runs
 * "comparer update" to load both sides, then edits, undoes, saves or merges through the
 * application's modification manager. The constructor routes modification-manager exceptions into
 * m_errors, and routes comparison update and exception notifications into
 * m_comparisonNotifications. Run executes one command and fails the test if any error was
 * collected. Setting m_application.Optfile picks which side the undo state and the following edits
 * belong to. Dispose deletes the directory with everything written to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// Jobs of the comparer application (002) as the Post Comparer runs them: by command name.
	/// </summary>
	public class ComparerApplicationTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for every test, so each test gets its own uniquely named
		/// directory and its own application.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "comparer-tests-" + Guid.NewGuid().ToString("N"));
		private readonly domComparerApplication m_application = new domComparerApplication();
		/// <summary>
		/// Holds the text of the first parameter of each modification-manager exception
		/// notification; Run asserts this list is empty after every command.
		/// </summary>
		private readonly List<string> m_errors = new List<string>();
		/// <summary>
		/// Takes both Update and Exception notifications of the comparison, so a test can tell
		/// which one fired from Id.Action.
		/// </summary>
		private readonly List<INotification> m_comparisonNotifications = new List<INotification>();
		private readonly string m_first;
		private readonly string m_second;

		public ComparerApplicationTests()
		{
			Directory.CreateDirectory(m_dir);
			m_application.NotificationManager.Register(new domNotificationId(eContext.ModificationManager, eAction.Exception),
				a_notification => m_errors.Add(a_notification.Parameters[0].ToString()));
			m_application.NotificationManager.Register(new domNotificationId(eContext.ComparisonOptFile, eAction.Update), m_comparisonNotifications.Add);
			m_application.NotificationManager.Register(new domNotificationId(eContext.ComparisonOptFile, eAction.Exception), m_comparisonNotifications.Add);
			// A fresh comparison object is assigned before any command runs.
			m_application.Comparison = new domComparisonOptFile();

			m_first = Path.Combine(m_dir, "first.pmoptz");
			m_second = Path.Combine(m_dir, "second.pmoptz");
			// Both files come from a new option file, so they start with identical content; a test
			// that needs a difference changes one side after loading, or overwrites the file.
			domFactory<domOptfileFactory>.Instance.CreateOptfile().Save(m_first);
			domFactory<domOptfileFactory>.Instance.CreateOptfile().Save(m_second);
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		/// <summary>
		/// A failure that the manager catches and reports, rather than throws, still fails the test
		/// here, with all collected messages joined by newlines.
		/// </summary>
		private void Run(string a_command, params object[] a_parameters)
		{
			m_application.ModificationManager.ExecuteCommand(a_command, a_parameters);
			Assert.True(m_errors.Count == 0, string.Join("\n", m_errors));
		}

		/// <summary>
		/// First throws if the option file has no formats; the tests rely on a new option file
		/// having at least one.
		/// </summary>
		private static domFormat FirstFormat(domOptfile a_optfile)
		{
			return a_optfile.Formats.Values.Cast<domFormat>().First();
		}

		[Fact]
		public void UpdateLoadsBothSides()
		{
			Run("comparer update", m_first, m_second);

			domComparisonOptFile comparison = m_application.Comparison;
			Assert.Equal(m_first, comparison.FirstFileName);
			Assert.Equal(m_second, comparison.SecondFileName);
			// The two sides are separate objects even though the files have the same content.
			Assert.NotSame(comparison.First, comparison.Second);
			// Single also checks that exactly one notification was raised for the update.
			Assert.Same(comparison, m_comparisonNotifications.Single().Parameters[0]);
		}

		[Fact]
		public void UnreadableFileIsReportedAsComparisonException()
		{
			// A load failure is expected as a comparison Exception notification, not as a
			// modification-manager error, so Run's assertion still passes.
			File.WriteAllText(m_second, "not an option file");

			Run("comparer update", m_first, m_second);

			Assert.Equal(eAction.Exception, m_comparisonNotifications.Single().Id.Action);
		}

		[Fact]
		public void EditsUndoOnlyOnTheirSide()
		{
			Run("comparer update", m_first, m_second);
			domOptfile first = m_application.Comparison.First, second = m_application.Comparison.Second;
			int width = FirstFormat(first).Width;
			var manager = (domComparerModificationManager)m_application.ModificationManager;
			// The manager's current state object for the first side is captured before any edit,
			// so it can be compared by reference after undo.
			var firstClean = manager.GetCurrentMCbyOptfile(first);

			// Each edit runs with its own side selected. The widths differ (width+1 and width+2),
			// so the assertions can tell which side an undo reverted.
			m_application.Optfile = first;
			Run("format width", FirstFormat(first), width + 1);
			m_application.Optfile = second;
			Run("format width", FirstFormat(second), width + 2);
			Assert.NotSame(firstClean, manager.GetCurrentMCbyOptfile(first));

			// With the second side selected, undo reverts only the second edit: second goes back
			// to width, first stays at width+1, and AtStart is true because the second side has
			// nothing left to undo.
			manager.Undo();
			Assert.Equal(width, FirstFormat(second).Width);
			Assert.Equal(width + 1, FirstFormat(first).Width);
			Assert.True(manager.AtStart);

			// Selecting the first side again exposes its own pending edit. Undo then restores the
			// width and the very state object captured before the edit.
			m_application.Optfile = first;
			Assert.False(manager.AtStart);
			manager.Undo();
			Assert.Equal(width, FirstFormat(first).Width);
			Assert.Same(firstClean, manager.GetCurrentMCbyOptfile(first));
		}

		[Fact]
		public void OptfileSaveWritesTheFile()
		{
			Run("comparer update", m_first, m_second);
			domOptfile first = m_application.Comparison.First;
			m_application.Optfile = first;
			Run("format width", FirstFormat(first), FirstFormat(first).Width + 3);
			string path = Path.Combine(m_dir, "saved.pmoptz");

			// The command takes the target path and the option file to write. The saved file is
			// reloaded with a new reader and must carry the edited width.
			Run("comparer optfile save", path, first);

			Assert.Equal(FirstFormat(first).Width, FirstFormat(new domOptfileReaderUniversal(null).Load(path)).Width);
		}

		[Fact]
		public void AxisLimitsMergeOntoTheAxisOfTheSameRow()
		{
			Run("comparer update", m_first, m_second);
			domOptfile first = m_application.Comparison.First, second = m_application.Comparison.Second;
			// Only the first side's axis at index 1 gets a non-default maximum of 500.
			first.Kinematics.Table.Axes[1].MaxValue = 500;
			domAxisList table = second.Kinematics.Table.Axes;
			domAxisBase x = table[0], y = table[1];
			// Re-adding y before x makes the second side's list order differ from the first's.
			table.Clear();
			table.Add(y);
			table.Add(x);
			domAxisBaseWrapper target = new domMachineKinematicsWrapper(second).Table.Axes[0];
			target.Modifier = m_application.ModificationManager;
			m_application.Optfile = second;

			target.Limits = new domMachineKinematicsWrapper(first).Table.Axes[0].Limits;

			Assert.Empty(m_errors);
			// The limits must land on x while y keeps the default maximum, even though the two
			// lists are ordered differently.
			Assert.Equal(500, x.MaxValue);
			Assert.Equal(domKinematics.DefaultMaxValue, y.MaxValue);
		}

		[Fact]
		public void BlockTypeMergeChangesTheBlock()
		{
			Run("comparer update", m_first, m_second);
			domOptfile second = m_application.Comparison.Second;
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			block.Add(domBlockListFactory.Instance.CreateBlockItemText("M10"));
			second.Commands["LT"].Blocks.Add(block);
			// Position is read after the block is added to the list, and the assertion uses it to
			// fetch the block back from the command.
			int position = block.Position;
			m_application.Optfile = second;

			new domBlockWrapper(block) { Modifier = m_application.ModificationManager }.BlockType = eBlockType.Long;

			Assert.Empty(m_errors);
			Assert.Equal(eBlockType.Long, second.Commands["LT"].Blocks[position].BlockType);
		}

		private static domBlockItemText LinkedText(domOptfile a_optfile, bool a_positive)
		{
			// Every call makes a parameter with a new guid but the same name, so the two sides end
			// up with parameters that share a name but not an id.
			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Pressure", eValueType.Real, eNcbUnits.Linear);
			a_optfile.Parameters.Add(param);
			domLinkList links = domBlockListFactory.Instance.CreateLinkList();
			links.Add(domBlockListFactory.Instance.CreateLink(a_positive, param));
			return domBlockListFactory.Instance.CreateBlockItemText("M10", links);
		}

		[Fact]
		public void LinkMergeSetsTheLinkOfTheSameNamedParameter()
		{
			Run("comparer update", m_first, m_second);
			domBlockItemText source = LinkedText(m_application.Comparison.First, true);
			domBlockItemText target = LinkedText(m_application.Comparison.Second, false);
			domLink link = target.Links.Values.Single();
			m_application.Optfile = m_application.Comparison.Second;

			// Copy is given the target option file, a wrapper for the target item, and a callback
			// that runs each command through the modification manager.
			new domLinkWrapper(source.Links.Values.Single()).Copy(m_application.Optfile, new domBlockItemTextWrapper(target),
				(a_id, a_parameters) => m_application.ModificationManager.ExecuteCommand(a_id, a_parameters));

			// The target keeps its existing link object, and its Positive flag changes from false
			// to true instead of the link being replaced.
			Assert.Same(link, target.Links.Values.Single());
			Assert.True(link.Positive);
		}
	}
}
