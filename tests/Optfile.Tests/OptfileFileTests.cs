/*
 * A new option file is edited through the factories in every list it stores, then carried through
 * the paths that must preserve it: save and reload, export by writer index and reload, clipboard
 * write and LoadClipboard, and text search. AssertSameEdits compares the parts that every writer
 * carries; the save test also checks texts, help and revisions, which exports are not asked to
 * keep. The other tests cover single behaviours: parameter value equality, separate item positions
 * for copies, script lines written for parameters initialised only in script, and two script text
 * helpers. Output goes to a per-test folder that Dispose removes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Optfile.Tests
{
	/// <summary>
	/// New option files from the prototypes (Data.xml), save and load back, exports, clipboard and find.
	/// </summary>
	public class OptfileFileTests : IDisposable
	{
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "optfile-tests-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// Tests that write nothing leave the folder absent, so Delete is called only when it
			// exists.
			if (Directory.Exists(m_dir))
				Directory.Delete(m_dir, true);
		}

		/// <summary>
		/// A new option file edited in every list the file stores.
		/// </summary>
		private static domOptfile CreateEditedOptfile()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();

			// The format is added before the parameters refer to it, and each later object refers
			// only to objects created above it or to prototypes.
			domFormat format = domFormatFactory.Instance.CreateFormat("Three digits");
			format.Width = 3;
			format.LeadingZeros = true;
			optfile.Formats.Add(format);

			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Pressure", eValueType.Real, eNcbUnits.Linear);
			param.Format = format;
			optfile.Parameters.Add(param);
			// A date parameter with an initial value checks that dates survive each writer;
			// AssertSameEdits reads the value back.
			domParameterUser date = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Date", eValueType.Date, eNcbUnits.Undefined);
			date.Format = format;
			date.ParameterValue.InitialisationType = eInitialisationType.Initialisation;
			date.ParameterValue.InitialValue = new DateTime(2020, 12, 31);
			optfile.Parameters.Add(date);

			domStructure structure = domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Clamp Block");
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemText("M10"));
			optfile.Structures.Add(structure);

			domTable table = domTableFactory.Instance.CreateTable(domGuid.Create(), "Tool List", eTableType.Tool);
			// TN comes from the prototypes every new file holds, so the column can refer to it
			// without adding it.
			table.Columns.Add(domBlockListFactory.Instance.CreateColumn(optfile.Parameters["TN"]));
			optfile.Tables.Add(table);

			// LT is a prototype command; it is set Active and given a block with a text item and a
			// parameter item, a nested SP command and the table.
			domCommandBase command = optfile.Commands["LT"];
			command.State = eCommandState.Active;
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			block.Add(domBlockListFactory.Instance.CreateBlockItemText("T"));
			// The parameter item holds an explicit value of 2.5.
			domBlockItemParameter item = domBlockListFactory.Instance.CreateBlockItemParameter(param,
				domBlockListFactory.Instance.CreateParameterValueHolder(eParameterValueHolderType.Explicit, 2.5));
			// Program is written by every layout; the 2013 one has no Active system.
			item.CoordinateSystem = eCoordinateSystem.Program;
			block.Add(item);
			command.Blocks.Add(block);
			command.Blocks.Add(domBlockListFactory.Instance.CreateBlockNestedCommand(optfile.Commands["SP"]));
			command.Blocks.Add(domBlockListFactory.Instance.CreateBlockTable(table));

			optfile.Script.Text = "function ClampOn()\n{\n\tStandardResponse();\n}\n";

			domText text = domTextFactory.Instance.CreateText(domGuid.Create(), "Header Text");
			text.Text = "(CLAMP ON)";
			optfile.Texts.Add(text);

			domHelpDocument help = domHelpDocumentFactory.Instance.CreateHelpDocument(domGuid.Create(), "Clamp Help");
			help.HtmlText = "<p>Clamp</p>";
			optfile.HelpDocuments.Add(help);

			// The ampersand in the notes has to survive writing and reading; the Save test reads
			// it back.
			optfile.Info.RevisionList.Add(domOptfileFactory.Instance.CreateRevision(eRevisionAction.Created,
				new DateTime(2020, 1, 2, 3, 4, 5), "tester", "tests", "1.0", "clamp.pmoptz", "first & only"));
			return optfile;
		}

		/// <summary>
		/// The parts of the edited file that a writer/reader pair has to carry, compared with the
		/// reloaded file.
		/// </summary>
		private static void AssertSameEdits(domOptfile a_expected, domOptfile a_actual)
		{
			// Each list is compared by content, with a message naming the part that failed.
			Assert.True(domComparerByContent.Compare(a_expected.Formats["Three digits"], a_actual.Formats["Three digits"]), "format");
			domParameterBase param = a_expected.Parameters.ByName["Clamp Pressure"];
			Assert.True(domComparerByContent.Compare(param, a_actual.Parameters.ByName["Clamp Pressure"]), "user parameter");
			// The loaded parameter's format reference is checked by name as well.
			Assert.Equal("Three digits", a_actual.Parameters.ByName["Clamp Pressure"].Format.Name);
			Assert.Equal(new DateTime(2020, 12, 31), a_actual.Parameters.ByName["Clamp Date"].ParameterValue.InitialValue);
			Assert.True(domComparerByContent.Compare(a_expected.Structures.ByName["Clamp Block"], a_actual.Structures.ByName["Clamp Block"]), "structure");
			Assert.True(domComparerByContent.Compare(a_expected.Tables.ByName["Tool List"], a_actual.Tables.ByName["Tool List"]), "table");
			Assert.True(domComparerByContent.Compare(a_expected.Commands["LT"], a_actual.Commands["LT"]), "command");
			// Line ends are normalised to LF and outer whitespace is trimmed, so scripts that
			// differ only in those still pass.
			Assert.Equal(a_expected.Script.Text.Replace("\r\n", "\n").Trim(), a_actual.Script.Text.Replace("\r\n", "\n").Trim());
		}

		[Fact]
		public void CreateOptfile_HoldsThePrototypeCommandsAndParameters()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();

			// A new file holds one command and one parameter per prototype.
			Assert.Equal(domCommandFactory.Instance.Prototypes.Count, optfile.Commands.Count);
			Assert.Equal(domParameterFactory.Instance.Prototypes.Count, optfile.Parameters.Count);
			Assert.Equal(eCommandState.Active, optfile.Commands["SP"].State);
			Assert.Single(optfile.Commands["SP"].Blocks);
			Assert.IsType<domParameterDrilling>(optfile.Parameters["CP"]);
			// MACHX has to load as an axis parameter with its axis set.
			Assert.NotNull((optfile.Parameters["MACHX"] as domParameterAxis).Axis);
		}

		[Fact]
		public void Save_ThenLoad_GivesTheSameContent()
		{
			domOptfile optfile = CreateEditedOptfile();
			optfile.Save(Path.Combine(m_dir, "clamp.pmopt"));
			string path = optfile.File.FullName;

			// Save was given a .pmopt name but the file path ends in .pmoptz, so Save writes under
			// that extension.
			Assert.Equal(".pmoptz", Path.GetExtension(path));
			// The detector reads the saved file and must find the Pmoptz3 layout.
			Assert.Equal(ePmoptzFormat.Pmoptz3, domOptfileFormatDetector.GetPmoptzFormat(path));

			domOptfile loaded = new domOptfileReaderUniversal(null).Load(path);

			AssertSameEdits(optfile, loaded);
			Assert.Equal("(CLAMP ON)", loaded.Texts.ByName["Header Text"].Text);
			Assert.Equal("<p>Clamp</p>", loaded.HelpDocuments.ByName["Clamp Help"].HtmlText);
			// Single also checks that exactly one revision is read back.
			domRevision revision = loaded.Info.RevisionList.Single();
			Assert.Equal("tester", revision.Author);
			Assert.Equal("first & only", revision.Notes);
		}

		[Theory]
		[InlineData(0)]	// 2014
		[InlineData(1)]	// 2013 R2
		[InlineData(2)]	// 2013
		public void Export_ToAnOlderVersion_LoadsBack(int a_writerIndex)
		{
			domOptfile optfile = CreateEditedOptfile();
			string path = Path.Combine(m_dir, "export" + a_writerIndex + ".pmoptz");
			// The index selects a writer from the export list; indices 0 to 2 are the older
			// layouts named beside the inline data, and each is read back by the universal reader.
			optfile.Export(path, domOptfileExportWriterList.GetInstance(a_writerIndex));

			domOptfile loaded = new domOptfileReaderUniversal(null).Load(path);

			AssertSameEdits(optfile, loaded);
		}

		[Fact]
		public void Export_AsPlainText_WritesTheEdits()
		{
			domOptfile optfile = CreateEditedOptfile();
			string path = Path.Combine(m_dir, "export.txt");
			// Index 3 writes plain text, which is not read back; the test only looks for the
			// edited names in it.
			optfile.Export(path, domOptfileExportWriterList.GetInstance(3));

			string text = File.ReadAllText(path);
			Assert.Contains("Clamp Pressure", text);
			Assert.Contains("Clamp Block", text);
			Assert.Contains("Tool List", text);
		}

		[Fact]
		public void ClipboardXml_LoadsThroughLoadClipboard()
		{
			domOptfile optfile = CreateEditedOptfile();
			// The clipboard holds a single parameter of the edited file.
			domClipboard clipboard = domClipboardFactory.Instance.CreateClipboard(optfile.Parameters.ByName["Clamp Pressure"]);

			string xml = new domClipboardWriter().Write(clipboard).OuterXml;
			domClipboard loaded = new domOptfileReaderUniversal(null).LoadClipboard(xml);

			// The loaded clipboard carries the Guid of the file the parameter came from.
			Assert.Equal(optfile.Guid, loaded.Guid);
			Assert.True(domComparerByContent.Compare(optfile.Parameters.ByName["Clamp Pressure"], loaded.Parameters.ByName["Clamp Pressure"]));
		}

		[Fact]
		public void TextFinder_FindsAParameterName()
		{
			domOptfile optfile = CreateEditedOptfile();

			// The hit and the miss use the same settings, so only the search text differs.
			domFindResultList found = domTextFinder.Instance.Find("Clamp Pressure", new domFinderSettings(true, true, false, true, false), optfile);

			Assert.False(found.IsEmpty);
			Assert.Empty(domTextFinder.Instance.Find("No Such Name", new domFinderSettings(true, true, false, true, false), optfile));
		}

		[Fact]
		public void ParameterValues_WithEqualInitialValues_AreEqual()
		{
			// Each row gives a type and two equal values held as separate objects; new string
			// makes two string instances, so equality cannot rest on reference identity.
			object[][] values =
			{
				new object[] { eValueType.Date, new DateTime(2020, 1, 2), new DateTime(2020, 1, 2) },
				new object[] { eValueType.Real, 2.5, 2.5 },
				new object[] { eValueType.Integer, 3, 3 },
				new object[] { eValueType.String, new string('a', 3), new string('a', 3) },
			};
			foreach (object[] value in values)
			{
				domParameterValueBase first = domParameterFactory.Instance.CreateParameterValue((eValueType)value[0]);
				domParameterValueBase second = domParameterFactory.Instance.CreateParameterValue((eValueType)value[0]);
				first.InitialValue = value[1];
				second.InitialValue = value[2];

				// The cast selects the IParameterValueRO overload of Equals rather than
				// Equals(object); the type name serves as the assert message.
				Assert.True(first.Equals((IParameterValueRO)second), value[0].ToString());
			}
		}

		[Fact]
		public void Copies_OfANestedCommandAndAStructureItem_HaveTheirOwnItemPosition()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domBlockNestedCommand nested = domBlockListFactory.Instance.CreateBlockNestedCommand(optfile.Commands["SP"]);

			// CopyRange(0, 1) copies the nested command, and the position type is then changed on
			// the copy only.
			domBlockNestedCommand copy = nested.CopyRange(0, 1) as domBlockNestedCommand;
			copy.ItemPosition.Type = eBlockItemPosition.InsertSpaces;

			Assert.Equal(eBlockItemPosition.Inline, nested.ItemPosition.Type);
			// The copy's item position belongs to the copy, not to the original.
			Assert.Same(copy, copy.ItemPosition.Parent);
			domBlockItemStructure structureItem = domBlockListFactory.Instance.CreateBlockItemStructure(domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Clamp Block"));
			(structureItem.Clone() as domBlockItemStructure).PositionType = eBlockItemPosition.InsertSpaces;
			// A clone of a structure item also gets its own position: setting it on the clone
			// leaves the original Inline.
			Assert.Equal(eBlockItemPosition.Inline, structureItem.PositionType);
		}

		[Fact]
		public void FixNotInitialisableParams_OfAStringWithAQuote_WritesAnEscapedLiteral()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Note", eValueType.String, eNcbUnits.Undefined);
			param.Initialisable = eParameterInitialisable.InScriptOnly;
			optfile.Parameters.Add(param);
			domParamFixInitInScript fix = new domParamFixInitInScript(optfile, null);

			// The value is C:\Clamp "A", with one backslash and two quotes; the expected literal
			// doubles the backslash and escapes each quote.
			fix.InitialiseParam(param, "C:\\Clamp \"A\"", false, eInitialisationType.Initialisation);
			fix.FixNotInitialisableParams();

			// The call is written as SetParam on the parameter id wrapped in %pr(...)%.
			Assert.Contains("SetParam(\"%pr(" + param.Id + ")%\", \"C:\\\\Clamp \\\"A\\\"\");", optfile.Script.Text);
		}

		[Fact]
		public void FixNotInitialisableParams_OfADateAndATimeUnderMonthFirstSettings_WritesThemYearFirstAnd24Hour()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// en-US writes dates month first and times with AM or PM, so the expected year-first
			// date and 13:02:03 show that the written text does not follow the current culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
				domParamFixInitInScript fix = new domParamFixInitInScript(optfile, null);
				foreach (eValueType type in new[] { eValueType.Date, eValueType.Time })
				{
					domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp " + type, type, eNcbUnits.Undefined);
					param.Initialisable = eParameterInitialisable.InScriptOnly;
					optfile.Parameters.Add(param);
					fix.InitialiseParam(param, new DateTime(2020, 12, 31, 13, 2, 3), false, eInitialisationType.Initialisation);
				}
				fix.FixNotInitialisableParams();

				Assert.Contains("\"2020/12/31\");", optfile.Script.Text);
				Assert.Contains("\"13:02:03\");", optfile.Script.Text);
			}
			finally
			{
				// The culture is restored so later tests on this thread see the old one.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ReplaceStringInFunction_OfAJScriptFunctionFollowedByAStatement_LeavesTheStatement()
		{
			// Only the A inside TE's braces becomes B; the A after TE's closing brace and the
			// function F are left as they are.
			string script = domOptfileAnalyzer.ReplaceStringInFunction("function TE()\n{\n\tA;\n}\nA;\nfunction F()\n{\n}\n", "TE", "A", "B", eLanguage.JScript);

			Assert.Equal("function TE()\n{\n\tB;\n}\nA;\nfunction F()\n{\n}\n", script);
		}

		[Fact]
		public void ScriptMerge_OfScriptDeclaringAGlobalTwice_GivesTheMergedScript()
		{
			// The first script declares a twice at top level; the assert only checks that the
			// second script's function G is in the merge.
			string merged = new domScriptMerger().Merge("var a = 1;\nvar a = 2;\nfunction F()\n{\n}\n", "first", "var b = 1;\nfunction G()\n{\n}\n", "second");

			Assert.Contains("function G()", merged);
		}
	}
}
