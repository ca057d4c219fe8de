/*
 * Builds a domOptfile in memory, exports it to plain text with domPlainTextVisitor, parses the
 * text back and checks by content that the result equals the source. CreateEditedOptfile adds a
 * format, a parameter, a text, a structure and a table, and fills command LT with blocks that use
 * them, so one export covers every kind of block it adds. Most tests go through
 * domPTImporterData.ParseOptfile, which returns the parsed option file and its warnings. One test
 * drives Parser directly on a single command's block list.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter;
using Xunit;

namespace Optfile.Tests
{
	/// <summary>
	/// Plain text written by domPlainTextVisitor, read back by domPTImporterData and Parser.
	/// </summary>
	public class PlainTextImportTests
	{
		/// <summary>
		/// A new option file with one of each element the plain text carries.
		/// </summary>
		private static domOptfile CreateEditedOptfile()
		{
			// The new option file already holds entries such as parameter TN and commands LT and
			// SP; these are looked up by key below rather than created.
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();

			domFormat format = domFormatFactory.Instance.CreateFormat("Three digits");
			format.Width = 3;
			format.LeadingZeros = true;
			// The quotes in this description and the CRLF in the text below test that the export
			// escapes them and the import restores them.
			format.Description = "pad \"T\" numbers";
			optfile.Formats.Add(format);

			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "Clamp Pressure", eValueType.Real, eNcbUnits.Linear);
			param.Format = format;
			param.Prefix = "P";
			optfile.Parameters.Add(param);

			domText text = domTextFactory.Instance.CreateText(domGuid.Create(), "Header Text");
			text.Text = "(CLAMP ON)\r\nsecond line";
			optfile.Texts.Add(text);

			domStructure structure = domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Clamp Block");
			structure.Description = "clamp";
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemText("M10"));
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemParameter(param));
			optfile.Structures.Add(structure);

			domTable table = domTableFactory.Instance.CreateTable(domGuid.Create(), "Tool List", eTableType.Tool);
			// The column is bound to the existing TN parameter of the new option file, so the
			// importer must resolve it again by name.
			domColumn column = domBlockListFactory.Instance.CreateColumn(optfile.Parameters["TN"]);
			column.Caption = "Tool";
			table.Columns.Add(column);
			optfile.Tables.Add(table);

			domCommandBase command = optfile.Commands["LT"];
			command.State = eCommandState.Active;
			domBlock block = domBlockListFactory.Instance.CreateBlock();
			block.Add(domBlockListFactory.Instance.CreateBlockItemText("T"));
			// An explicit value of 2.5, output Always, a link to TN and a disabled block are all
			// non-default settings, so an import that dropped any of them would fail the content
			// comparison.
			domBlockItemParameter item = domBlockListFactory.Instance.CreateBlockItemParameter(param,
				domBlockListFactory.Instance.CreateParameterValueHolder(eParameterValueHolderType.Explicit, 2.5));
			item.OutputToTape = eOutputToTape.Always;
			item.Links.Add(domBlockListFactory.Instance.CreateLink(true, optfile.Parameters["TN"]));
			block.Add(item);
			block.Disabled = true;
			command.Blocks.Add(block);
			domBlock structureBlock = domBlockListFactory.Instance.CreateBlock();
			structureBlock.Add(domBlockListFactory.Instance.CreateBlockItemStructure(structure));
			command.Blocks.Add(structureBlock);
			// Nested command, table and nested text blocks hold references to objects, which the
			// import has to resolve inside the imported file.
			command.Blocks.Add(domBlockListFactory.Instance.CreateBlockNestedCommand(optfile.Commands["SP"]));
			command.Blocks.Add(domBlockListFactory.Instance.CreateBlockTable(table));
			command.Blocks.Add(domBlockListFactory.Instance.CreateBlockItemNestedText(text));
			optfile.CharacterSubstitutions.Add(new domCharacterSubstitution("\u00e4", "ae"));
			optfile.Script.UiText = "function ClampOn()\r\n{\r\n}";
			return optfile;
		}

		private static string ToPlainText(domOptfile a_optfile)
		{
			domPlainTextVisitor visitor = new domPlainTextVisitor();
			a_optfile.Accept(visitor);
			return visitor.Text;
		}

		[Fact]
		public void ParseOptfile_OfPlainTextExport_GivesEqualElements()
		{
			domOptfile source = CreateEditedOptfile();
			string text = ToPlainText(source);

			string warnings;
			domOptfile imported = new domPTImporterData().ParseOptfile(text, out warnings);

			Assert.Equal(string.Empty, warnings);
			Assert.True(domComparerByContent.Compare(source.Formats.ByName["Three digits"], imported.Formats.ByName["Three digits"]), "format");
			Assert.True(domComparerByContent.Compare(source.Parameters.ByName["Clamp Pressure"], imported.Parameters.ByName["Clamp Pressure"]), "parameter");
			Assert.True(domComparerByContent.Compare(source.Commands["LT"], imported.Commands["LT"]), "command with its blocks");
			Assert.True(domComparerByContent.Compare(source.Structures.ByName["Clamp Block"], imported.Structures.ByName["Clamp Block"]), "structure");
			Assert.True(domComparerByContent.Compare(source.Tables.ByName["Tool List"], imported.Tables.ByName["Tool List"]), "table");
			Assert.True(domComparerByContent.Compare(source.Texts.ByName["Header Text"], imported.Texts.ByName["Header Text"]), "text");
			// Exporting the imported file must reproduce the first export character for character.
			// This also covers parts the named comparisons above skip, such as the character
			// substitution and the script text.
			Assert.Equal(text, ToPlainText(imported));
		}

		[Fact]
		public void Parser_OfOneCommandsBlocks_GivesEqualBlockList()
		{
			domOptfile optfile = CreateEditedOptfile();
			domCommandBase command = optfile.Commands["LT"];
			domPlainTextVisitorBlockList visitor = new domPlainTextVisitorBlockList();
			command.Accept(visitor);

			Parser parser = new Parser(visitor.Text);
			parser.init();
			// The source optfile is handed to the parser's data before Parse, so the names in the
			// block text are read against that file's parameters, structures, tables and commands.
			parser.Data.InitBlocklist(optfile);
			parser.Parse();

			Assert.Equal(0, parser.errors.count);
			Assert.True(domComparerByContent.Compare(command.Blocks, parser.Data.BlockList));
		}

		[Fact]
		public void ParseOptfile_OfAStructureHoldingAStructure_KeepsTheNestedStructure()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domStructure inner = domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Inner");
			inner.Items.Add(domBlockListFactory.Instance.CreateBlockItemText("M10"));
			optfile.Structures.Add(inner);
			domStructure outer = domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Outer");
			outer.Items.Add(domBlockListFactory.Instance.CreateBlockItemText("G0"));
			outer.Items.Add(domBlockListFactory.Instance.CreateBlockItemStructure(inner));
			optfile.Structures.Add(outer);

			string warnings;
			domOptfile imported = new domPTImporterData().ParseOptfile(ToPlainText(optfile), out warnings);

			Assert.Equal(string.Empty, warnings);
			domBlockItemList items = imported.Structures.ByName["Outer"].Items;
			Assert.Equal(2, items.Count);
			// Items[1] must refer to the imported Inner object itself, not to the source one or to
			// a copy.
			Assert.Same(imported.Structures.ByName["Inner"], (items[1] as domBlockItemStructure).Reference);
		}

		[Fact]
		public void ParseOptfile_OfAStructureHoldingAComment_KeepsTheComment()
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			domStructure structure = domStructureFactory.Instance.CreateStructure(domGuid.Create(), "Commented");
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemCommentStart());
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemText("M10"));
			structure.Items.Add(domBlockListFactory.Instance.CreateBlockItemCommentEnd());
			optfile.Structures.Add(structure);

			string warnings;
			domOptfile imported = new domPTImporterData().ParseOptfile(ToPlainText(optfile), out warnings);

			// The comment start and end items must survive around the text item, keeping both the
			// item count and their order.
			Assert.True(domComparerByContent.Compare(structure, imported.Structures.ByName["Commented"]));
		}

		[Fact]
		public void ParseOptfile_WithSyntaxError_ReportsItsLine()
		{
			// The third line of this text, 'width 3', has no '=' while the next line does. The
			// warning must name that line, yet parsing carries on: the format is still created and
			// its leading zeros setting is still applied.
			string text = "option file name = \"x\"\r\nFormat \"Broken\"{\r\n  width 3\r\n  leading zeros = true\r\n}//Format\r\n";

			string warnings;
			domOptfile imported = new domPTImporterData().ParseOptfile(text, out warnings);

			Assert.Contains("line 3", warnings);
			Assert.True(imported.Formats.ByName["Broken"].LeadingZeros);
		}
	}
}
