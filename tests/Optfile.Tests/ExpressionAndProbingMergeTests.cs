/*
 * Builds option files from the factories and checks two things. An expression holder, placed in a
 * block of command LT, turns names in UiValue into id forms and functions into Math calls while
 * UiValue reads back unchanged. The probing merger copies probing parameters, commands and script
 * from a source into a destination through a paste callback. Matching functions from the two
 * scripts, once beautified, appear only once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Optfile.Tests
{
	/// <summary>
	/// UI expressions of value holders (JScript expression parser) and the probing option file merge
	/// (script beautifier and script merger).
	/// </summary>
	public class ExpressionAndProbingMergeTests
	{
		/// <summary>
		/// Collects whatever the merger reports; the test does not inspect it.
		/// </summary>
		private class NotificationList : INotifier
		{
			public readonly List<INotification> Items = new List<INotification>();

			public void Notify(INotification a_notification)
			{
				Items.Add(a_notification);
			}
		}

		[Fact]
		public void ExpressionValue_NamingAParameterAndACommand_IsStoredByIdAndShownByName()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Pressure", eValueType.Real, eNcbUnits.Linear);
			optfile.Parameters.Add(param);
			domCommandUser command = domCommandFactory.Instance.CreateCommandUser(domGuid.Create(), "Clamp On");
			optfile.Commands.Add(command);

			domParameterValueHolderBase holder = domBlockListFactory.Instance.CreateParameterValueHolder(eParameterValueHolderType.Expression, string.Empty);
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			block.Add(domBlockListFactory.Instance.CreateBlockItemParameter(param, holder));
			// The holder sits in a block of this option file's LT command before UiValue is set,
			// and the names in the expression are ones added to this option file.
			optfile.Commands["LT"].Blocks.Add(block);

			const string sUi = "%p(Clamp Pressure)% * 2 > abs(y) && %b(Clamp On)%";
			holder.UiValue = sUi;

			Assert.Equal(string.Format("GetParam(\"%pr({0})%\") * 2 > Math.abs(y) && StandardResponse(\"%br({1})%\")", param.Id, command.Id),
				holder.Value);
			Assert.Equal(sUi, holder.UiValue);
		}

		[Fact]
		public void ExpressionValue_WithAVariableNamedLikeAMathFunction_KeepsTheVariable()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domParameterValueHolderBase holder = domBlockListFactory.Instance.CreateParameterValueHolder(eParameterValueHolderType.Expression, string.Empty);
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			// Uses TN, a parameter a fresh option file already has.
			block.Add(domBlockListFactory.Instance.CreateBlockItemParameter(optfile.Parameters["TN"], holder));
			optfile.Commands["LT"].Blocks.Add(block);

			// maxDepth starts like the Math function max but is left alone; only abs( gets the
			// Math. prefix.
			holder.UiValue = "maxDepth + abs(y)";

			Assert.Equal("maxDepth + Math.abs(y)", holder.Value);
			Assert.Equal("maxDepth + abs(y)", holder.UiValue);
		}

		[Fact]
		public void ProbingMerge_JoinsTwoJScriptOptfiles()
		{
			// The shared function is laid out differently in the two files; once both are
			// beautified it is the same text and appears once in the merged script.
			domOptfile destination = CreateOptfile("var m_count = 0;\nfunction Common() {\nif (a) {\nb();\n}\n}\n");
			// The source writes Common with braces on their own lines and four-blank indents, and
			// adds the probing function ProbeCycle.
			domOptfile source = CreateOptfile("var m_count = 0;\nfunction Common()\n{\n    if (a)\n    {\n        b();\n    }\n}\nfunction ProbeCycle()\n{\nStandardResponse();\n}\n");
			// The destination must take this flag from the source.
			source.General.ProbingSupport = true;
			domParameterUser probeDepth = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Probe Depth", eValueType.Real, eNcbUnits.Linear);
			// The new parameter takes the source's first format.
			probeDepth.Format = source.Formats.Values.First();
			source.Parameters.Add(probeDepth);
			domCommandUser probeCommand = domCommandFactory.Instance.CreateCommandUser(domGuid.Create(), "Probe Cycle");
			// Advanced names the script function that the command calls, ProbeCycle here.
			probeCommand.Advanced = "ProbeCycle";
			source.Commands.Add(probeCommand);

			// The merger hands the callback a clipboard of items to paste, and Paste adds the ones
			// the destination lacks.
			new domProbingOptfileMerger(source, destination, new NotificationList(), clipboard => Paste(clipboard, destination)).Merge();

			// Line ends are made plain \n so that the layout checks below hold on any platform.
			string sScript = destination.Script.Text.Replace("\r\n", "\n");
			Assert.True(destination.General.ProbingSupport);
			Assert.True(destination.Parameters.ContainsName("Probe Depth"));
			Assert.Equal("ProbeCycle", destination.Commands.ByName["Probe Cycle"].Advanced);
			// The beautifier lays out the nested block by its depth, two blanks a level.
			Assert.StartsWith("var m_count = 0;\nfunction Common()\n{\n  if (a)\n  {\n    b();\n  }\n}\n", sScript);
			// Common, present in both scripts, must occur once after merging, and ProbeCycle once.
			Assert.Single(Regex.Matches(sScript, @"function\s+Common\b").Cast<Match>());
			Assert.Single(Regex.Matches(sScript, @"function\s+ProbeCycle\b").Cast<Match>());
			// The function named by the destination's TP command must be in the merged script.
			Assert.Contains("function " + destination.Commands["TP"].Advanced, sScript);
			Assert.Contains("m_probingProperties", sScript);
		}

		private static domOptfile CreateOptfile(string a_script)
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			// Probing merges refuse 3-axis machines.
			optfile.Kinematics = domKinematics.Create4AxisTable();
			optfile.Script.Language = eLanguage.JScript;
			optfile.Script.Text = a_script;
			return optfile;
		}

		/// <summary>
		/// What the application's paste does with the merger's clipboard: adds the parameters and
		/// commands the destination lacks.
		/// </summary>
		private static void Paste(domClipboard a_clipboard, domOptfile a_destination)
		{
			// ToList finishes all ContainsKey checks before the first Add. Items are matched by
			// Id, so one the destination already holds is skipped. Each is cloned so the
			// destination does not share the clipboard's object.
			foreach (domParameterBase param in a_clipboard.Parameters.Values.Where(o => !a_destination.Parameters.ContainsKey(o.Id)).ToList())
			{
				a_destination.Parameters.Add(param.Clone() as domParameterBase);
			}
			foreach (domCommandBase command in a_clipboard.Commands.Values.Where(o => !a_destination.Commands.ContainsKey(o.Id)).ToList())
			{
				a_destination.Commands.Add(command.Clone() as domCommandBase);
			}
		}
	}
}
