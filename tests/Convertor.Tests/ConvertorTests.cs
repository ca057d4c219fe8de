/*
 * Old option-file XML of several format versions, written inline or built by
 * OldOptfiles.Version3005 and moved to another version with string Replace, is run through the
 * converter, and the result is probed with XPath under the pmp prefix that Namespaces binds.
 * Convert(string) only parses the text and hands the document to Convert(XmlDocument), which makes
 * the reflective call; a result that is not an XmlDocument comes back as null, so each test
 * asserts NotNull first. Where a test also calls Load, it passes the unconverted source text, so
 * the converter and the universal reader are checked on the same input.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Optfile;
using Tests.Shared;
using Xunit;

namespace Convertor.Tests
{
	/// <summary>
	/// Hand-made option files of old versions go through OptfileConvertor3018 the way the readers of
	/// versions up to 3017 call it: created by assembly name, Convert invoked by reflection; then the
	/// same file loads through domOptfileReaderUniversal as the programs load it.
	/// </summary>
	public class ConvertorTests
	{
		/// <summary>
		/// LoadXml throws on malformed text or an undeclared prefix, so a broken test string fails
		/// here before the converter is reached.
		/// </summary>
		private static XmlDocument Convert(string a_xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(a_xml);
			return Convert(document);
		}

		private static domOptfile Load(string a_xml)
		{
			// The GUID name keeps tests that run in parallel from writing the same temporary file;
			// the .pmopt extension is part of the path the reader is given.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pmopt");
			File.WriteAllText(file, a_xml);
			try
			{
				return new domOptfileReaderUniversal(null).Load(file);
			}
			finally
			{
				// Delete runs in finally, so the temporary file is removed whether the reader
				// returns or throws.
				File.Delete(file);
			}
		}

		private static XmlDocument Convert(XmlDocument document)
		{
			// The converter assembly is bound by name at run time, so this project needs no
			// compile-time reference to it; CreateInstance returns an ObjectHandle, and Unwrap
			// yields the object itself.
			object convertor = Activator.CreateInstance("OptfileConvertor3018", "domOptfileConvertor3018").Unwrap();
			// The as cast turns any return value that is not an XmlDocument into null, which the
			// NotNull asserts in the tests catch.
			return convertor.GetType().InvokeMember("Convert", BindingFlags.InvokeMethod, null, convertor, new object[] { document }) as XmlDocument;
		}

		private static XmlNamespaceManager Namespaces(XmlDocument a_document)
		{
			// SelectSingleNode resolves XPath prefixes only through this manager; the URI has to
			// match the document's, while the prefix name used in queries need not.
			XmlNamespaceManager namespaces = new XmlNamespaceManager(a_document.NameTable);
			namespaces.AddNamespace("pmp", "urn:dorvitro");
			return namespaces;
		}

		/// <summary>
		/// The fragment declares no namespace itself; it parses only when concatenated inside an
		/// element that declares pmp, as the 3017 root below does.
		/// </summary>
		private const string c_configuration3017 =
			"<pmp:configuration>" +
			"<pmp:config-nc-file-extension value='nc'/><pmp:config-units linear='MM' angular='DEG'/><pmp:config-spline value='0'/>" +
			"<pmp:config-number-formatting decimalSeparator='.' exponentLetter='E'/><pmp:config-separator value=' '/>" +
			"<pmp:config-trim-spaces value='ON'/><pmp:config-line-end value='CRLF'/><pmp:config-arc-tolerance mode='0' value='0.01'/>" +
			"<pmp:config-use-zero-tool-length-in-kinematics value='ON'/><pmp:config-wp-definition value='euler' eulerConvention='zxz'/>" +
			"<pmp:config-frame-number output='ON' start='10' end='99999' step='10'/><pmp:config-arcs origin='0' min='0' max='360'/>" +
			"<pmp:config-circular interpolation_xy='ON' interpolation_xz='ON' interpolation_yz='ON' quadrant='OFF' linSource='OFF' minRadius='0.1' maxRadius='1000'/>" +
			"<pmp:config-feedrates min='1' maxRapid='10000' maxCutting='5000'/><pmp:config-multiaxis linearization='ON'/>" +
			"<pmp:config-multiaxis-feedrate calculation='0' coefficient='1'/><pmp:config-multiaxis-tolerance source='0' linear='0.01' angular='0.1'/>" +
			"<pmp:config-retract-reconfig limitMode='0' minMode='0' rotateLimit='0' reconfigMode='0' withdrawal='10' plungeDistPerc='10' retractRateMode='0' retractRate='0' plungeRateMode='0' plungeRate='0'/>" +
			"<pmp:config-mtd-type value='3axis'/>" +
			"</pmp:configuration>";

		[Fact]
		public void Version3017ConvertsWithItsParametersAndCommands()
		{
			XmlDocument source = new XmlDocument();
			source.LoadXml(
				"<pmp:option-file xmlns:pmp='urn:dorvitro'><pmp:header><pmp:version value='3,0,1,7'/>" +
				"<pmp:history created='1500000000000' lm='1500000000000' author='me' customer='' mtool='' controller='' csoft=''/></pmp:header>" +
				c_configuration3017 +
				"<pmp:parameters><pmp:format name='Real' definition='1---m1100`0`1023W8S1i-the same'>" +
				"<pmp:param id='XF' prefix='X' postfix=''/>" +
				"<pmp:user-param id='U1' name='Depth' type='r' prefix='D' postfix=''><pmp:description>user depth</pmp:description></pmp:user-param>" +
				"</pmp:format></pmp:parameters>" +
				"<pmp:structures/>" +
				"<pmp:commands><pmp:command id='PS' state='active'><pmp:definition/></pmp:command>" +
				"<pmp:user-command id='Z1' name='My command' state='active'><pmp:definition/></pmp:user-command></pmp:commands>" +
				"<pmp:script language='JScript'><![CDATA[function f(){}]]></pmp:script></pmp:option-file>");
			// From 3017 on the machine tool is kept as the kinematics listing of the 4.8 model.
			XmlElement listing = source.CreateElement("pmp", "config-mtd-listing", "urn:dorvitro");
			// The writer's whole XML output becomes a single attribute string, and its markup is
			// escaped when the document is serialised.
			listing.SetAttribute("value", new domKinematicsWriter().Write(domKinematics.Create3Axis()).OuterXml);
			// local-name() is used because this source document has no namespace manager, and it
			// finds the configuration element whatever its prefix.
			source.SelectSingleNode("//*[local-name()='configuration']").AppendChild(listing);
			// Convert rebuilds the document it is given, so the file to load is taken before.
			string file = source.OuterXml;

			// This overload converts the same document object that source holds, not a reparsed
			// copy.
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			XmlNamespaceManager namespaces = Namespaces(result);
			// A plain param and a user-param have to keep their ids, names and prefixes inside the
			// Real format after conversion.
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:param[@id='XF' and @prefix='X']", namespaces));
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:user-param[@name='Depth' and @prefix='D']", namespaces));
			Assert.NotNull(result.SelectSingleNode("/pmp:option-file/pmp:commands/pmp:command[@id='PS']", namespaces));
			Assert.NotNull(result.SelectSingleNode("/pmp:option-file/pmp:commands/pmp:user-command[@name='My command']", namespaces));

			// Load gets the 3017 text taken before Convert, so the reader starts from the old
			// layout rather than from the converter's output.
			domOptfile optfile = Load(file);
			Assert.Contains(optfile.Parameters.Values, a_param => a_param.Name == "Depth");
			Assert.Contains(optfile.Commands.Values, a_command => a_command.Name == "My command");
		}

		[Fact]
		public void Version3005ConvertsItsDefinitionStringsToBlocks()
		{
			// The helper's first argument supplies the parameters and the second the commands; the
			// asserts below find them under the Real format and the commands element.
			string source = OldOptfiles.Version3005(
				"<pmp:param id='XF' prefix='X' postfix=''/><pmp:user-param id='U1' name='Depth' type='r' prefix='D' postfix=''/>",
				"<pmp:command id='PS' enabled='true'><pmp:definition><![CDATA[`G0 `|XF]]></pmp:definition></pmp:command>");
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			XmlNamespaceManager namespaces = Namespaces(result);
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:param[@id='XF' and @prefix='X']", namespaces));
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:user-param[@name='Depth']", namespaces));
			// The definition string turns into a block whose items the next asserts check: a text
			// item holding G0 with its trailing space, then a param item for XF.
			XmlNode block = result.SelectSingleNode("/pmp:option-file/pmp:commands/pmp:command[@id='PS']/pmp:definition/pmp:block", namespaces);
			Assert.Equal("G0 ", block.SelectSingleNode("pmp:cmd-item-text/pmp:text", namespaces).InnerText);
			Assert.NotNull(block.SelectSingleNode("pmp:cmd-item-param[@id='XF']", namespaces));

			domOptfile optfile = Load(source);
			Assert.Contains(optfile.Parameters.Values, a_param => a_param.Name == "Depth");
			// The loaded commands are searched for a text item equal to G0 with its space, so the
			// reader is checked to give the same text item as the converter.
			Assert.Contains(optfile.Commands.Values, a_command => a_command.Blocks.Items.Any(a_item => a_item is domBlockItemText a_text && a_text.Text == "G0 "));
		}

		[Fact]
		public void Version3007ConvertsPlainAndAxisParameters()
		{
			// From 3007 on a param with an axis or wp-axis attribute is an axis parameter; one without is plain.
			string source = OldOptfiles.Version3005(
				"<pmp:param id='XF' prefix='X' postfix=''/><pmp:param id='Q7' axis='X' wp-axis='X' linear='1' prefix='W' postfix=''/>", "")
				.Replace("3,0,0,5", "3,0,0,7");
			// Replace swaps every occurrence of the version value, so the helper's layout is read
			// as 3007.
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			XmlNamespaceManager namespaces = Namespaces(result);
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:param[@id='XF' and @prefix='X']", namespaces));
			// The axis parameter has to keep its wp-axis attribute through conversion.
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:param[@id='Q7' and @wp-axis='X']", namespaces));
		}

		[Fact]
		public void Version3004ScriptRefersToPMWhereItUsedDV()
		{
			// Files up to 3004 lose the parameter DV; the script is to use PM in its place.
			string source = OldOptfiles.Version3005("<pmp:param id='XF' prefix='X' postfix=''/>", "")
				.Replace("3,0,0,5", "3,0,0,4").Replace("function f(){}", "function f(){ GetParam(\"DV\"); GetParam(\"DV\"); }");
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			// Both calls are rewritten, so the replacement covers every occurrence in the script,
			// and the new name is written inside %pr(...)%.
			Assert.Equal("function f(){ GetParam(\"%pr(PM)%\"); GetParam(\"%pr(PM)%\"); }",
				result.SelectSingleNode("/pmp:option-file/pmp:script", Namespaces(result)).InnerText);
		}

		[Fact]
		public void FormatWithEmptyDescriptionConverts()
		{
			// An empty pmp:description element has no child node to take the text from.
			string source = OldOptfiles.Version3005("<pmp:description/><pmp:param id='XF' prefix='X' postfix=''/>", "");
			// Conversion must not fail on the childless description element, and the param after
			// it still has to come through.
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Real']/pmp:param[@id='XF']", Namespaces(result)));
		}

		[Fact]
		public void Version1700StylesheetConverts()
		{
			// In this layout the configuration sits in oe:config and in pmpCore and pmpMultiaxis
			// calls inside named templates, and the script sits in msxsl:script.
			string source =
				"<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:msxsl=\"urn:schemas-microsoft-com:xslt\" xmlns:oe=\"http://www.dorvitro.ru\" xmlns:aux=\"http://www.dorvitro.ru\" xmlns:pmpCore=\"urn:pmpost-service-object\" xmlns:pmpMultiaxis=\"urn:pmpost-multiaxis-object\"><oe:version value=\"1.7.0.0\"/>" +
				"<oe:config><oe:variables><oe:var reg=\"QQ\" name=\"Depth\" val_type=\"r\"><oe:desc>user depth</oe:desc></oe:var></oe:variables><oe:blocks><oe:block reg=\"Z1\" name=\"My block\"><oe:desc>mine</oe:desc></oe:block></oe:blocks></oe:config>" +
				"<xsl:template match=\"/PROGRAM\"><xsl:if test=\"aux:init(pmpCore:GetCoreProgID())\"/><xsl:value-of select=\"pmpCore:InitProgram(1,'x','MM','DEG')\"/><xsl:call-template name=\"DefineFormats\"/><xsl:call-template name=\"DefineGroups\"/><xsl:call-template name=\"DefineConfiguration\"/><xsl:call-template name=\"DefineBlocks\"/><xsl:call-template name=\"InitVariables\"/><xsl:if test=\"pmpCore:LockCoreForModify()\"/><xsl:apply-templates select=\"/PROGRAM/*\"/></xsl:template>" +
				"<xsl:template name=\"DefineFormats\"><xsl:if test=\"pmpCore:DefineFormat('1---m1100`0`1023W8S1i-the same','`X`XF')\"/></xsl:template>" +
				"<xsl:template name=\"DefineGroups\"/>" +
				"<xsl:template name=\"DefineConfiguration\"><xsl:if test=\"pmpCore:PutBSTRTo('DS','.',0)\"/><xsl:if test=\"pmpCore:DefMultiaxisConfig(0,0,ON)\"/><xsl:if test=\"pmpCore:DefXYZAxesLimits(-100,100,-200,200,-300,300)\"/><xsl:if test=\"pmpMultiaxis:SetAzimuthAxis(0,0,1,'TABLE',0,0,0,-180,180)\"/><xsl:if test=\"pmpMultiaxis:SetElevationAxis(1,0,0,'TABLE',0,0,0,-90,90)\"/><xsl:if test=\"pmpMultiaxis:SetInitialToolvector(0,0,1)\"/><xsl:if test=\"pmpMultiaxis:SetModelOrigin(0,0,0)\"/></xsl:template>" +
				"<xsl:template name=\"InitVariables\"><xsl:value-of select=\"pmpCore:PutValueTo('QQ','r5',1)\"/></xsl:template>" +
				"<xsl:template name=\"DefineBlocks\"><xsl:if test=\"pmpCore:DefineBlock('PS','`G0 `|XF')\"/><xsl:if test=\"pmpCore:DefineBlock('Z1','`M1`')\"/></xsl:template>" +
				"<msxsl:script language=\"JScript\"><![CDATA[function f(){}]]></msxsl:script></xsl:stylesheet>";
			XmlDocument result = Convert(source);

			Assert.NotNull(result);
			XmlNamespaceManager namespaces = Namespaces(result);
			// The param XF from the DefineFormat call lands in a format named Default format,
			// unlike the Real format of the later layouts.
			Assert.NotNull(result.SelectSingleNode("//pmp:format[@name='Default format']/pmp:param[@id='XF' and @prefix='X']", namespaces));
			// The initial value 5 comes from the PutValueTo call in InitVariables for register QQ,
			// which oe:var names Depth.
			Assert.Equal("5", result.SelectSingleNode("//pmp:format/pmp:user-param[@name='Depth']/pmp:init-value", namespaces).InnerText);
			// The DefineBlock call for PS becomes the command PS; the // step lets the text item
			// sit at any depth below it.
			Assert.Equal("G0 ", result.SelectSingleNode("/pmp:option-file/pmp:commands/pmp:command[@id='PS']//pmp:text", namespaces).InnerText);
			// Z1 is listed in oe:blocks, so it becomes a user command named after its oe:block
			// name, with the M1 text from its DefineBlock call.
			Assert.Equal("M1", result.SelectSingleNode("/pmp:option-file/pmp:commands/pmp:user-command[@name='My block']//pmp:text", namespaces).InnerText);

			// The stylesheet text goes straight to the reader as a .pmopt file, so the reader's
			// handling of this layout is checked as well.
			domOptfile optfile = Load(source);
			Assert.Contains(optfile.Parameters.Values, a_param => a_param.Name == "Depth");
			Assert.Contains(optfile.Commands.Values, a_command => a_command.Name == "My block");
		}
	}
}
