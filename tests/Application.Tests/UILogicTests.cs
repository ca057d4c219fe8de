/*
 * Tests the report generator and the integrity checker on a newly created option file. Report
 * tests build a settings dictionary, call GenerateReport and search the resulting Report string.
 * Checker tests subscribe to the Warning, CheckStarted and CheckFinished events before calling
 * Check, then assert on the collected messages by id and reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.UILogic;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// The editor's option file report and integrity check (034), on the option file "optfile new" makes.
	/// </summary>
	public class UILogicTests
	{
		/// <summary>
		/// Created per test instance, so changes a test makes to radii, command states or axes
		/// never reach another test.
		/// </summary>
		private readonly domOptfile m_optfile = domFactory<domOptfileFactory>.Instance.CreateOptfile("user");

		[Fact]
		public void ReportWithAllSettingsIsHtmlWithTheStyles()
		{
			// Every report setting is present and enabled.
			var settings = Enum.GetValues(typeof(eReportSettings)).Cast<eReportSettings>()
				.ToDictionary(s => s, s => new uilReportContextItem(s, true));
			var generator = new uilReportGenerator(m_optfile, settings);

			generator.GenerateReport();

			// The styles text is read from the UILogic assembly's resources. Asserting it is
			// non-empty first stops the Contains check from passing trivially on an empty string.
			string styles = new ResourceManager("Veltelio.Postprocessor.Dom.UILogic.Properties.Resources",
				typeof(uilReportGenerator).Assembly).GetString("reportStyles");
			Assert.False(string.IsNullOrEmpty(styles));
			Assert.Contains(styles, generator.Report);
			Assert.Contains("</html>", generator.Report);
		}

		[Fact]
		public void ReportWithoutSettingsIsGenerated()
		{
			// A missing setting counts as enabled; its chapter title comes from the enum description.
			var generator = new uilReportGenerator(m_optfile, new Dictionary<eReportSettings, uilReportContextItem>());

			generator.GenerateReport();

			Assert.Contains("</html>", generator.Report);
		}

		[Fact]
		public void ReportLabelsTheArcRadiusRowsByTheirValues()
		{
			// The distinct values 2 and 3000 make each radius row recognisable in the generated
			// HTML.
			m_optfile.ArcsSplines.MinRadius = 2;
			m_optfile.ArcsSplines.MaxRadius = 3000;
			var generator = new uilReportGenerator(m_optfile, new Dictionary<eReportSettings, uilReportContextItem>());

			generator.GenerateReport();

			// the labels the integrity check gives the minimum and maximum radius
			Assert.Contains("s71133062</td><td>2</td>", generator.Report);
			Assert.Contains("s71133058</td><td>3000</td>", generator.Report);
		}

		[Fact]
		public void CheckWarnsOfACircularMoveOnlyWhenItLacksPlaneOrFeedRate()
		{
			var settings = Enum.GetValues(typeof(eCheckSettings)).Cast<eCheckSettings>()
				.ToDictionary(s => s, s => new uilCheckContextItem(s, true));
			// Both commands are activated. IC then gets a block holding the PL and F parameters,
			// while JC is left with no blocks.
			foreach (string id in new[] { "IC", "JC" })
				m_optfile.Commands[id].State = eCommandState.Active;
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			block.Add(domBlockListFactory.Instance.CreateBlockItemParameter(m_optfile.Parameters["PL"]));
			block.Add(domBlockListFactory.Instance.CreateBlockItemParameter(m_optfile.Parameters["F"]));
			m_optfile.Commands["IC"].Blocks.Add(block);
			var checker = new uilOptfileChecker();
			var warnings = new List<uilMessage>();
			// Each warning's message is kept so its Id and Reference can be filtered afterwards.
			checker.Warning += (s, e) => warnings.Add(e.Message);

			checker.Check(m_optfile, settings);

			// JC has no blocks, IC holds both parameters
			Assert.Equal(new object[] { m_optfile.Commands["JC"] }, warnings.Where(w => w.Id == "D0089").Select(w => w.Reference));
		}

		[Fact]
		public void CheckRunsFromStartToFinishAndReportsAKinematicsFault()
		{
			var settings = Enum.GetValues(typeof(eCheckSettings)).Cast<eCheckSettings>()
				.ToDictionary(s => s, s => new uilCheckContextItem(s, true));
			var checker = new uilOptfileChecker();
			var events = new List<string>();
			var warnings = new List<uilMessage>();
			checker.CheckStarted += (s, e) => events.Add("started");
			checker.CheckFinished += (s, e) => events.Add("finished");
			checker.Warning += (s, e) => warnings.Add(e.Message);
			var axis = (domAxisBase)m_optfile.Kinematics.AxisChain.First();
			// Home is placed one unit below the first chain axis's minimum. The expected warning
			// names the kinematics object as its reference, not the axis.
			axis.Home = axis.MinValue - 1;

			checker.Check(m_optfile, settings);

			// Each event fires exactly once, with start before finish.
			Assert.Equal(new[] { "started", "finished" }, events);
			Assert.Contains(warnings, w => w.Id == "D1003" && w.Reference == m_optfile.Kinematics);
		}
	}
}
