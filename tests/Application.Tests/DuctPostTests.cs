/*
 * Each test gets a new domApplication with a new session and a temp .opt file with a unique name,
 * and Dispose deletes that file. Import writes the given lines to the file, runs "optfile import"
 * through the modification manager and returns whatever option file the session then holds.
 * Describe and Blocks turn each command's blocks into short strings such as "N<N> X<X>", so the
 * tests can compare the import result as text. The warnings and errors lists take the first
 * parameter of each DuctPost warning and each application exception notification, and most tests
 * assert they stay empty or hold an exact set of messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.DuctPostImporter;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// DuctPost import: the built-in vocabulary, the reading of a DuctPost .opt file into commands,
	/// and the complexity that refuses an oversized file ("optfile import", domApplication).
	/// </summary>
	public class DuctPostTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so test instances never share a
		/// file; the imported option file is bound to the same name with extension pmoptz.
		/// </summary>
		private readonly string m_path = Path.Combine(Path.GetTempPath(), "ductpost-" + Guid.NewGuid().ToString("N") + ".opt");
		private readonly domApplication m_application = new domApplication();
		private readonly List<string> m_warnings = new List<string>();
		private readonly List<string> m_errors = new List<string>();

		public DuctPostTests()
		{
			// Only the first notification parameter is kept, as text, which is the message the
			// tests compare.
			m_application.NotificationManager.Register(new domNotificationId(eContext.DuctPostImporter, eAction.Warning), (a_notification) => m_warnings.Add(a_notification.Parameters[0].ToString()));
			m_application.NotificationManager.Register(new domNotificationId(eContext.Application, eAction.Exception), (a_notification) => m_errors.Add(a_notification.Parameters[0].ToString()));
			// Import reads Session.Optfile, so a session must exist before any test imports.
			m_application.ModificationManager.ExecuteCommand("session new", new object[0]);
		}

		public void Dispose()
		{
			// File.Delete does not throw for a missing file, so tests that never import still
			// dispose.
			File.Delete(m_path);
		}

		private static domOptfile CreateOptfile()
		{
			return domOptfileFactory.Instance.CreateOptfile();
		}

		/// <summary>
		/// The option file of the session after "optfile import" of a DuctPost file of these lines.
		/// </summary>
		private domOptfile Import(params string[] a_lines)
		{
			File.WriteAllLines(m_path, a_lines);
			// When the import is refused, the session keeps its previous option file and this
			// returns that same object, which OversizedImportIsRefused checks.
			m_application.ModificationManager.ExecuteCommand("optfile import", m_path, false);
			return m_application.Session.Optfile;
		}

		/// <summary>
		/// A block as its items read: texts as they are, parameters as prefix and id in angle brackets.
		/// </summary>
		private static string Describe(domBlock a_block)
		{
			// A text item renders as its text and a parameter as prefix plus id, e.g. prefix "X"
			// and id "X" give "X<X>", so a whole block reads like "N<N> g101 X<X>".
			return string.Join(" ", a_block.Cast<IBlockItem>().Select(item => (item is IBlockItemParameterRO parameter)
				? parameter.Prefix + "<" + parameter.Reference.Id + ">" : ((IBlockItemTextRO)item).Text));
		}

		private static string[] Blocks(domOptfile a_optfile, string a_command)
		{
			// One string per block, in the command's block order.
			return a_optfile.Commands[a_command].Blocks.Cast<domBlock>().Select(Describe).ToArray();
		}

		[Fact]
		public void VocabularyBindsEveryEntryToTheDefaultOptfile()
		{
			domDuctPostOptFile vocabulary = new domDuctPostConverter(CreateOptfile()).CreateDuctpostOptfile();

			Assert.Equal(new[] { 39, 77, 50, 35, 12 }, new[] { vocabulary.Words.Count, vocabulary.Codes.Count, vocabulary.Keys.Count, vocabulary.Blocks.Count, vocabulary.CodeGroups.Count });
			// Find resolves the abbreviation "rapi" to the same code object as "rapid"; the "move
			// rapid" block below relies on this.
			Assert.Same(vocabulary.Codes["rapid"], vocabulary.Find("rapi"));
		}

		[Fact]
		public void ImportWritesBlocksIntoTheBoundCommandsAndActivatesThem()
		{
			// The redefinitions come before the blocks that use them. After them linear writes
			// g101, while rapid and circle cw write g0 and g2, and tool length writes with the key
			// T.
			domOptfile optfile = Import(
				"# redefinitions",
				"word \"G1\" \"g\"",
				"code \"linear\" 101",
				"key \"tool length\" \"T\"",
				"block \"move linear\"",
				"  <blockn> <linear> <x coordinate> <y coordinate> <z coordinate> <feedrate>",
				"end",
				"block \"move rapid\"",
				"  <blocknumber> <rapi> <x coordinate> <y coordinate> <z coordinate>",
				"end",
				"block \"move circle\"",
				"  <circle cw> <x coordinate> <y coordinate> <key i> <key j>",
				"end",
				"block \"tape start\"",
				"  \"%\"",
				"  <N> <metric data> <absolute data>",
				"end",
				"block \"tape end\"",
				"  <end of prog>",
				"end",
				"block \"tool change\"",
				"  <tool number> <tool length> <change tool>",
				"end");

			// The imported option file gets the .opt path with its extension changed to pmoptz.
			Assert.Equal(Path.ChangeExtension(m_path, "pmoptz"), optfile.File.FullName);
			Assert.Equal(new[] { "N<N> g101 X<X> Y<Y> Z<Z> F<F>" }, Blocks(optfile, "LM"));
			Assert.Equal(new[] { "N<N> g0 X<X> Y<Y> Z<Z>" }, Blocks(optfile, "RM"));
			Assert.Equal(new[] { "g2 X<X> Y<Y> I<I> J<J>" }, Blocks(optfile, "KC"));
			// The quoted "%" line becomes a text block of its own, and the next line becomes a
			// second block.
			Assert.Equal(new[] { "%", "N G71 G90" }, Blocks(optfile, "PS"));
			Assert.Equal(new[] { "M30" }, Blocks(optfile, "PE"));
			// Tool number and the redefined tool length both write T<TN>.
			Assert.Equal(new[] { "T<TN> T<TN> M6" }, Blocks(optfile, "LT"));
			Assert.All(new[] { "LM", "RM", "KC", "PS", "PE", "LT" }, id => Assert.Equal(eCommandState.Active, optfile.Commands[id].State));
			// Tool number and tool length write one parameter: both are written whether or not it changed.
			Assert.All(optfile.Commands["LT"].Blocks.Cast<domBlock>().Single().OfType<domBlockItemParameter>(), item => Assert.Equal(eOutputToTape.Always, item.OutputToTape));
			Assert.Empty(m_warnings);
			Assert.Empty(m_errors);
		}

		private static string[] States(domOptfile a_optfile, string a_parameter)
		{
			// Each group state shows as "id=value"; an empty value means that state writes
			// nothing.
			return ((domParameterValueGroup)a_optfile.Parameters.ByName[a_parameter].ParameterValue).States.Values.Select(state => state.Id + "=" + state.Value).ToArray();
		}

		[Fact]
		public void SecondCodeOfAKindInACommandBranchesInTheCommandsScript()
		{
			domOptfile optfile = Import(
				"block \"move circle\"",
				"  <circle cw> <x coordinate>",
				"  <circle ccw> <x coordinate>",
				"end",
				"block \"tape end\"",
				"  <end of prog>",
				"  <end of tape>",
				"end");

			// The second circle code in one block moves into a new command, looked up by its name
			// because its id is generated.
			domCommandBase branch = optfile.Commands.ByName["KC circle ccw"];
			Assert.Equal(new[] { "G2 X<X>" }, Blocks(optfile, "KC"));
			Assert.Equal(new[] { "G3 X<X>" }, Blocks(optfile, branch.Id));
			// The main command gets an Advanced script name, and the script returns the branch's
			// output when Motion Mode is CCW.
			Assert.Equal("DuctPostKC1", optfile.Commands["KC"].Advanced);
			Assert.Contains("if(GetParam(\"%p(Motion Mode)%\") == \"CCW\") {" + Environment.NewLine + "  return StandardResponse(\"%b(KC circle ccw)%\");", optfile.Script.UiText);
			// Codes without group branch on a group parameter of the command, one state per code.
			Assert.Equal(new[] { "M30" }, Blocks(optfile, "PE"));
			Assert.Contains("if(GetParam(\"%p(PE Code)%\") == \"end of tape\") {", optfile.Script.UiText);
			// PE has no code group, so a "PE Code" parameter is created with one state per code,
			// and every value is empty.
			Assert.Equal(new[] { "end of prog=", "end of tape=" }, States(optfile, "PE Code"));
			// Each code group the option file lacks becomes a group parameter whose states write the codes.
			Assert.Equal(new[] { "AIR=", "DOUBLE=", "FLOOD=M8", "MIST=M7", "OFF=M9", "ON=M8", "TAPPING=", "THROUGH=" }, States(optfile, "Coolant Mode"));
		}

		[Fact]
		public void OptionalStopAndSpindleOnWithCoolantWriteTheirMCodes()
		{
			domOptfile optfile = Import(
				"block \"cldat 1044\"",
				"  <opt stop>",
				"end",
				"block \"cldat 1031\"",
				"  <spin coolant on cw>",
				"end");

			// Each block name binds to its command, and each code writes only its own M code.
			Assert.Equal(new[] { "M1" }, Blocks(optfile, "ST"));
			Assert.Equal(new[] { "M3" }, Blocks(optfile, "ON"));
		}

		[Fact]
		public void UnknownNamesAndUnboundBlocksAreWarnedAndLeftOut()
		{
			domOptfile optfile = Import(
				"code \"no such code\" 5",
				"block \"cycle start\"",
				"  <clearplane>",
				"end",
				"block \"move linear\"",
				"  <no such key> <x coordinate>",
				"end");

			// Three warnings are expected. The unknown key is dropped, but the known x coordinate
			// in the same block still reaches LM.
			Assert.Equal(3, m_warnings.Count);
			Assert.Equal(new[] { "X<X>" }, Blocks(optfile, "LM"));
		}

		[Fact]
		public void OversizedImportIsRefused()
		{
			domOptfile before = m_application.Session.Optfile;
			// The repeated lines are 3000 in all, each holding two codes. This is enough for the
			// import to refuse the file.
			domOptfile optfile = Import(new[] { "block \"move linear\"" }.Concat(Enumerable.Repeat("  <linear> <x coordinate>", 3000)).Concat(new[] { "end" }).ToArray());

			Assert.Same(before, optfile);
			// Exactly one exception notification is expected, carrying the DuctPost refusal
			// message from the string resources.
			Assert.Equal(new[] { Strings.sDuctPostCanNotBeImported }, m_errors);
		}
	}
}
