/*
 * Writes option-file XML documents into a temporary folder and loads them with
 * domOptfileReaderUniversal, then checks what the loaded domOptfile holds. Document3186 and
 * Document3045 build two layouts from literal XML through Load. SetValue then stores nested XML as
 * the text of a value attribute. Write saves a document and returns the path that the reader's
 * Load takes, and tests that need a variant change the built document before writing it. The
 * constructor makes the folder and Dispose deletes it with its files; xUnit creates a new instance
 * for each test, so each test has its own folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Optfile.Tests
{
	/// <summary>
	/// Loads option files through domOptfileReaderUniversal as the programs do; the files are
	/// written by the tests into a temporary folder.
	/// </summary>
	public class OptfileReaderTests : IDisposable
	{
		/// <summary>
		/// Fixed 32-character ids let the tests look up the parameter and the command by the same
		/// ids the XML carries. The command's cmd-item-param names ParamId, and that id is what
		/// links the block item to the parameter.
		/// </summary>
		private const string ParamId = "0123456789abcdef0123456789abcdef";
		private const string CommandId = "fedcba9876543210fedcba9876543210";

		/// <summary>
		/// Machine tool description stored as text in the config-mtd-listing value. The X axis part
		/// holds the Y axis part, which holds the table, and the Z axis part holds the head. It is
		/// written with single quotes, and callers turn these into double quotes before storing it.
		/// </summary>
		private const string Mtd3Axis =
			"<machine_tool xmlns='x-schema:PowermillMachineTool'>" +
			"<table_attach_point PART='table' X='0' Y='0' Z='0'/>" +
			"<head_attach_point PART='head' X='0' Y='0' Z='0' I='0' J='0' K='1'/>" +
			"<machine_part><axis><control_info ADDRESS='X'/><simple_linear I='1' J='0' K='0'/></axis>" +
			"<machine_part><axis><control_info ADDRESS='Y'/><simple_linear I='0' J='1' K='0'/></axis><machine_part NAME='table'/></machine_part></machine_part>" +
			"<machine_part><axis><control_info ADDRESS='Z'/><simple_linear I='0' J='0' K='1'/></axis><machine_part NAME='head'/></machine_part>" +
			"</machine_tool>";

		/// <summary>
		/// A new GUID for each instance gives each test its own folder; the 'N' format gives 32 hex
		/// digits with no hyphens.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "optfile-tests-" + Guid.NewGuid().ToString("N"));

		public OptfileReaderTests()
		{
			Directory.CreateDirectory(m_dir);
		}

		public void Dispose()
		{
			// The delete is recursive, so the files written by Write go with the folder.
			Directory.Delete(m_dir, true);
		}

		[Fact]
		public void UniversalReaderResolvesEveryReaderOfItsTable()
		{
			var reader = new domOptfileReaderUniversal(null);
			Assert.NotNull(reader.GetDescriptor(3045));
			Assert.NotNull(reader.GetDescriptor(3186));
		}

		[Fact]
		public void PlainXml3186LoadsFormatsParametersCommandsAndScript()
		{
			domOptfile optfile = new domOptfileReaderUniversal(null).Load(Write("file3186.pmopt", Document3186()));

			// The format is found by its name attribute. width='7' and mDecPlaces='2' give Width 7
			// and metric DecimalPlaces 2.
			domFormat format = optfile.Formats.ByName["Coords"];
			Assert.Equal(7, format.Width);
			Assert.Equal(2, format.Metric.DecimalPlaces);
			domParameterBase param = optfile.Parameters[ParamId];
			Assert.Equal("My Param", param.Name);
			// The user-param is nested inside the format element, so the loaded parameter must
			// point at that same format object, not at an equal copy.
			Assert.Same(format, param.Format);
			// initValue='1.5' is converted before the comparison, so the test does not depend on
			// the numeric type in which the value is stored.
			Assert.Equal(1.5, Convert.ToDouble(param.ParameterValue.InitialValue));
			domCommandBase command = optfile.Commands[CommandId];
			Assert.Equal("My Command", command.Name);
			// advResponse='MyFunc' ends up in Advanced; the script element below defines a
			// function of that name.
			Assert.Equal("MyFunc", command.Advanced);
			domBlockItemText text = command.Blocks.Items.Single(i => i is domBlockItemText) as domBlockItemText;
			Assert.Equal("HELLO", text.Text);
			// The cmd-item-param id must resolve to the loaded parameter object itself.
			Assert.Same(param, (command.Blocks.Items.Single(i => i is domBlockItemParameter) as domBlockItemParameter).Reference);
			Assert.Equal(eLanguage.JScript, optfile.Script.Language);
			Assert.Contains("function MyFunc()", optfile.Script.Text);
		}

		[Fact]
		public void InitialisedParameterKeepsItsInitialisationOrder()
		{
			// initOrder is changed from 0 to 3 on the only user-param before saving, so the value
			// read back can only come from that attribute.
			XmlDocument document = Document3186();
			((XmlElement)document.GetElementsByTagName("pmp:user-param")[0]).SetAttribute("initOrder", "3");

			domOptfile optfile = new domOptfileReaderUniversal(null).Load(Write("order3186.pmopt", document));

			Assert.Equal(3, optfile.Parameters[ParamId].ParameterValue.InitialisationOrder);
		}

		[Fact]
		public void DateInitialValueIsReadAsWrittenUnderDayFirstSettings()
		{
			// The parameter becomes a Date whose initValue is written month first. Under de-DE,
			// which reads dates day first, '12/31/2020' would put 31 in the month field, so the
			// expected 31 December requires the reader to parse this text without using the thread
			// culture.
			XmlElement param = (XmlElement)Document3186().GetElementsByTagName("pmp:user-param")[0];
			param.SetAttribute("type", "Date");
			param.SetAttribute("initValue", "12/31/2020 13:02:03");
			// The culture is saved here and restored in the finally block, so later tests on this
			// thread do not inherit de-DE even when the assertion fails.
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				// param.OwnerDocument is the document built by Document3186, because the element
				// was taken from it without keeping a separate reference to the document.
				domOptfile optfile = new domOptfileReaderUniversal(null).Load(Write("date3186.pmopt", param.OwnerDocument));
				Assert.Equal(new DateTime(2020, 12, 31, 13, 2, 3), optfile.Parameters[ParamId].ParameterValue.InitialValue);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void Layout3045LoadsAndMapsShortIdsToNewIds()
		{
			domOptfile optfile = new domOptfileReaderUniversal(null).Load(Write("file3045.pmopt", Document3045()));

			// The 3045 layout uses the short ids P1 and C1, so the parameter and the command are
			// found by name. The reader must give the parameter a new id that is not P1.
			domParameterBase param = optfile.Parameters.Values.Single(p => p.Name == "Old Param");
			Assert.NotEqual("P1", param.Id);
			// In this layout the initial value is the text of an init-value child element, 2.5,
			// rather than an attribute.
			Assert.Equal(2.5, Convert.ToDouble(param.ParameterValue.InitialValue));
			domCommandBase command = optfile.Commands.Values.Single(c => c.Name == "Old Command");
			// cmd-item-param id='P1' must still resolve to the same parameter after its id was
			// replaced. The text item's HELLO comes from a text child element, not from an
			// attribute.
			Assert.Same(param, (command.Blocks.Items.Single(i => i is domBlockItemParameter) as domBlockItemParameter).Reference);
			Assert.Equal("HELLO", (command.Blocks.Items.Single(i => i is domBlockItemText) as domBlockItemText).Text);
			// The %pr(P1)% reference in the script must be rewritten to the parameter's new id.
			Assert.Contains("%pr(" + param.Id + ")%", optfile.Script.Text);
			// maxInverseTime='3000' must land in General, and the comments element's enable='true'
			// must switch comments on.
			Assert.Equal(3000, optfile.General.FeedrateMaxInverseTime);
			Assert.True(optfile.General.CommentsEnabled);
			// interp_3p2_MXS='1' is set, yet Enabled3plus2MxsXY is expected to be false, so the
			// per-plane interp_3p2_mxs_xy='0' decides. In the same way interp_3p2_wp_xy='1' gives
			// true.
			Assert.True(optfile.ArcsSplines.Enabled3plus2WpXY);
			Assert.False(optfile.ArcsSplines.Enabled3plus2MxsXY);
		}

		/// <summary>
		/// Saves the document under a_name in the test folder and returns the full path. Reusing a
		/// name within one test overwrites the earlier file.
		/// </summary>
		private string Write(string a_name, XmlDocument a_document)
		{
			string path = Path.Combine(m_dir, a_name);
			a_document.Save(path);
			return path;
		}

		/// <summary>
		/// Every single quote in a_xml becomes a double quote before parsing, so the XML literals
		/// can use single quotes inside C# strings. An apostrophe in text content would be changed
		/// too.
		/// </summary>
		private static XmlDocument Load(string a_xml)
		{
			var document = new XmlDocument();
			document.LoadXml(a_xml.Replace('\'', '"'));
			return document;
		}

		/// <summary>
		/// Sets the value attribute of the first pmp:a_element found anywhere in the document, with
		/// pmp bound to the same namespace URI the documents declare. If no such element exists,
		/// the cast gives null and SetAttribute throws.
		/// </summary>
		private static void SetValue(XmlDocument a_document, string a_element, string a_value)
		{
			var nsm = new XmlNamespaceManager(a_document.NameTable);
			nsm.AddNamespace("pmp", "urn:dorvitro");
			((XmlElement)a_document.SelectSingleNode("//pmp:" + a_element, nsm)).SetAttribute("value", a_value);
		}

		private static XmlDocument Document3186()
		{
			XmlDocument document = Load(
				"<pmp:option-file xmlns:pmp='urn:dorvitro'>" +
				"<pmp:header><pmp:version value='3.1.8.6' pmpost='2018.0.1.100'/></pmp:header>" +
				"<pmp:configuration>" +
				"<pmp:info value=''/><pmp:config-mtd-listing value=''/>" +
				"<pmp:config-kinematics type='Mtd3Axis' path='' bypassLinearAxisOvertravelChecks='false'/>" +
				"<pmp:config-format time='HH:MM:SS' date='dd/mm/yyyy' duration='Numeric' textCase='NotChanged' translateTo=''/>" +
				"<pmp:config-performance xmlAccess='None'/>" +
				"<pmp:config-nc-file-extension value='tap'/><pmp:config-nc-file-mask value='%name%'/>" +
				"<pmp:config-units linear='Metric' angular='Degrees' optfileLinear='Metric' optfileAngular='Degrees'/>" +
				"<pmp:config-number-formatting decimalSeparator='.' exponentLetter='E'/>" +
				"<pmp:config-frame-format itemSeparator=' ' lineEnd='' trimLeadingSpaces='false'/>" +
				"<pmp:config-frame-number output='true' start='10' end='99999' step='10' outputForTables='false' outputForNestedTexts='false' outputEach='1'/>" +
				"<pmp:config-joinup enableJoinupMovesBeforeTC='false' enableJoinupMovesAfterTC='false' enableJoinupMovesNoTC='false'/>" +
				"<pmp:config-feedrates min='0' maxRapid='10000' maxCutting='5000' maxSpindleSpeed='10000' maxInverseTime='5000' useAdvInverseTime='false' restrictiveCoefficient='1' minBlockCycleTime='0' useFeedModeFromCLDATA='false'/>" +
				"<pmp:config-comments enable='true' startToken='(' endToken=')' enableMultiLine='false' commentsCase='NotChanged' translateTo='' enableTranslation='false'/>" +
				"<pmp:config-pp-events/><pmp:config-substitution-table removeInternationalCharacters='false'/>" +
				"<pmp:config-splitting criterion='None' mode='SplitNCProgram' length='0' partPostfix='%part' useFirstPostfix='false' partNumberWidth='0'/>" +
				"<pmp:config-toolchange allowRepeatedToolChange='false'/><pmp:config-drill-setup position='OnceAtStart'/>" +
				"<pmp:config-debug tooltips=''/><pmp:config-displayed-settings list=''/><pmp:config-string-variables/>" +
				"<pmp:config-merge-output-with-parent value='false'/><pmp:config-probing support='false'/>" +
				"<pmp:config-error-file-header value=''/><pmp:config-turning support='false' program-point='ToolTip'/>" +
				"<pmp:config-model-location support='false'/><pmp:config-eof-string value=''/>" +
				"<pmp:config-circular interpolation_xy='true' interpolation_xz='false' interpolation_yz='false' interp_3p2_wp_xy='false' interp_3p2_wp_xz='false' interp_3p2_wp_yz='false' interp_3p2_mxs_xy='false' interp_3p2_mxs_xz='false' interp_3p2_mxs_yz='false' quadrant='false' linSource='false' minRadius='0' maxRadius='1000' minHeight='0' supportArbitraryArcs='false' fullCircleSupport='false' arcPlanarTolerance='0' angleStyle='Winding' helicalSupport='false'/>" +
				"<pmp:config-spline mode='Linearisation'/>" +
				"<pmp:config-wp-definition workplaneDefinition='Euler' eulerConvention='StaticXYZ' ignoreShift='false' angleStyle='Winding' workplaneSource='Original' workplaneEulerAnglesBasedOnItv='false'/>" +
				"<pmp:config-multiaxis linearization='None' resetAxes='Never' linearizeFirstMove='false' linearizeJoinUpMoves='false' maximumMachinesAngleChange='360' rotationResponseBehaviour='ForAllAxes' adjustmentMoveForAxialReset='false' useRotaryAxesForPositioning='true'/>" +
				"<pmp:config-multiaxis-tolerance specificTolerance='false' tolerance='0.01'/>" +
				"<pmp:config-multiaxis-feedrate useConstantSurfaceSpeed='false'/>" +
				"<pmp:config-automatic-coordinate-control accEnable='false' accPreset='acc_preset_3axis' cfg3axis='acc_cfg_3axis_fff' cfg3plus2='acc_cfg_3plus2_fff' cfgMultiaxis='acc_cfg_multiaxis_fff' smartAxisModeDetection='false'/>" +
				"<pmp:config-machine-attach-point mapoPointType='Pivot' mapo3AxisTT='false'/>" +
				"<pmp:config-cycle-supported/>" +
				"<pmp:config-multiaxis-drilling mxsDrillEnable='false' mxsVerticalDrilling='Drilling3Axis' mxsPolarDrillingMode='Drilling3Axis'/>" +
				"<pmp:config-retract-reconfig limitMode='StopProgram' minMode='false' rotateLimit='1' reconfigMode='Simple' withdrawal='100' withdrawalDistanceAutomatic='true' plungeDistPerc='0' retractRateMode='false' retractRate='0' plungeRateMode='false' plungeRate='0' lineariseRetractReconfigureMoves='false'/>" +
				"</pmp:configuration>" +
				"<pmp:parameters>" +
				"<pmp:format name='Coords' outputToTape='Always' dependency='IndependentIfOutput' sign='IfNegative' leadZeros='false' trailZeros='false' intZero='ODXXX' decZero='XXXDO' exponent='0' widthMode='Unlimited' textCase='NotChanged' width='7' decSep='true' mDecPlaces='2' mScale='1' iDecPlaces='4' iScale='1'>" +
				"<pmp:user-param id='" + ParamId + "' name='My Param' type='Real' readOnly='false' initType='Initialisation' initValue='1.5' outputted='true' initOrder='0'/>" +
				"</pmp:format></pmp:parameters>" +
				"<pmp:tables/><pmp:structures/><pmp:texts/>" +
				"<pmp:commands><pmp:user-command id='" + CommandId + "' name='My Command' state='Active' advResponse='MyFunc'><pmp:definition>" +
				"<pmp:block><pmp:cmd-item-text text='HELLO'/><pmp:cmd-item-param id='" + ParamId + "'/></pmp:block>" +
				"</pmp:definition></pmp:user-command></pmp:commands>" +
				"<pmp:script language='JScript'><![CDATA[function MyFunc() { return 0; }]]></pmp:script>" +
				"</pmp:option-file>");
			// The info value holds a whole XML fragment as attribute text, which XmlDocument
			// escapes when saving. The fragment declares pmp itself, so it is well formed on its
			// own. Load's quote replacement ran before this call, so each piece does its own
			// Replace.
			SetValue(document, "info",
				"<pmp:info xmlns:pmp='urn:dorvitro'><pmp:version file='3.1.8.6'/><pmp:customer name='Customer'/>".Replace('\'', '"') +
				"<pmp:controller manufacturer='Maker' series='S1'/><pmp:machine manufacturer='' model=''/>".Replace('\'', '"') +
				"<pmp:notes special='' text=''/><pmp:sourceUrl value=''/><pmp:modificationStatus value='false'/><pmp:revisions/></pmp:info>".Replace('\'', '"'));
			// The machine tool description is stored the same way, after the same quote
			// replacement.
			SetValue(document, "config-mtd-listing", Mtd3Axis.Replace('\'', '"'));
			return document;
		}

		private static XmlDocument Document3045()
		{
			// Closes each of the six config-drill-* elements below with the same attributes and a
			// self-closing tag.
			string drill = "origin='1' negative='0'/>";
			XmlDocument document = Load(
				"<pmp:option-file xmlns:pmp='urn:dorvitro'>" +
				"<pmp:header><pmp:version value='3.0.4.5' pmpost='3,0,45,0'/>" +
				"<pmp:history created='' lm='' author='A' customer='Customer' mtool='' mtoolmodel='' controller='Maker' csoft='' spnote='' lastuser='B'/></pmp:header>" +
				"<pmp:configuration>" +
				"<pmp:config-nc-file-extension value='tap'/><pmp:config-units linear='MM' angular='DEG'/>" +
				"<pmp:config-number-formatting decimalSeparator='.' exponentLetter='E'/>" +
				"<pmp:config-separator value=' '/><pmp:config-trim-spaces value='0'/><pmp:config-line-end value=''/>" +
				"<pmp:config-frame-number output='1' start='10' end='9999' step='5'/>" +
				"<pmp:config-feedrates min='0' maxRapid='10000' maxCutting='5000' maxInverseTime='3000' restrictiveCoefficient='1' useAdvInverseTime='false'/>" +
				"<pmp:config-multiaxis-feedrate calculation='0' coefficient='1' useConstantSurfaceSpeed='false'/>" +
				"<pmp:config-time-format value='HH:MM:SS'/><pmp:config-date-format value='dd/mm/yyyy'/>" +
				"<pmp:config-pp-events/><pmp:config-duration-format value='Numeric'/>" +
				"<pmp:config-substitution-table remove-international-characters='false'/>" +
				"<pmp:config-comments enable='true' startToken='(' endToken=')' enableMultiLine='false' uppercase='false'/>" +
				"<pmp:config-circular interpolation_xy='1' interpolation_xz='0' interpolation_yz='0' quadrant='0' linSource='0' maxRadius='1000' minRadius='0' minHeight='0' interp_3p2_WP='1' interp_3p2_MXS='1' interp_3p2_wp_xy='1' interp_3p2_wp_xz='0' interp_3p2_wp_yz='0' interp_3p2_mxs_xy='0' interp_3p2_mxs_xz='0' interp_3p2_mxs_yz='0'/>" +
				"<pmp:config-spline value='0'/>" +
				"<pmp:config-wp-definition value='euler' eulerConvention='0'/>" +
				"<pmp:config-multiaxis linearization='0'/><pmp:config-multiaxis-tolerance source='0' linear='0.01'/>" +
				"<pmp:config-automatic-coordinate-control accEnable='0' accPreset='acc_preset_3axis' cfg3axis='acc_cfg_3axis_fff' cfg3plus2='acc_cfg_3plus2_fff' cfgMultiaxis='acc_cfg_multiaxis_fff'/>" +
				"<pmp:config-machine-attach-point mapoPointType='pivot' mapo3AxisTT='OFF'/>" +
				"<pmp:config-drill-clear-plane " + drill + "<pmp:config-drill-first-depth " + drill + "<pmp:config-drill-hole-top " + drill +
				"<pmp:config-drill-peck-depth " + drill + "<pmp:config-drill-total-depth " + drill + "<pmp:config-drill-retract-2nd-height " + drill +
				"<pmp:config-multiaxis-drilling mxsDrillEnable='OFF' mxsDrillAvoidACC='OFF'/>" +
				"<pmp:config-mtd-listing value=''/><pmp:config-mtd-type value='3axis'/><pmp:config-mtd-path value=''/>" +
				"<pmp:config-retract-reconfig limitMode='stop_program' minMode='0' rotateLimit='1' reconfigMode='simple' withdrawal='50' plungeDistPerc='10' retractRateMode='0' retractRate='0' plungeRateMode='0' plungeRate='0'/>" +
				"</pmp:configuration>" +
				"<pmp:parameters><pmp:format name='Default format' outputToTape='1' dependency='0' incremental='0' sign='0' leadZeros='0' trailZeros='0' intZero='1' decZero='1' exponent='0' widthMode='0' width='9' decSep='1' mZeroString='0' mDecPlaces='3' mScale='1' iZeroString='0' iDecPlaces='4' iScale='1'>" +
				"<pmp:user-param id='P1' name='Old Param' type='r' initType='0' initOrder='0'><pmp:init-value>2.5</pmp:init-value></pmp:user-param>" +
				"</pmp:format></pmp:parameters>" +
				"<pmp:tables/><pmp:structures/>" +
				"<pmp:commands><pmp:user-command id='C1' name='Old Command' state='active' advResponse=''><pmp:definition>" +
				"<pmp:block><pmp:cmd-item-text><pmp:text>HELLO</pmp:text></pmp:cmd-item-text><pmp:cmd-item-param id='P1'/></pmp:block>" +
				"</pmp:definition></pmp:user-command></pmp:commands>" +
				"<pmp:script language='JScript'><![CDATA[function F() { SetParam(\"%pr(P1)%\", 1); }]]></pmp:script>" +
				"</pmp:option-file>");
			// Only the machine tool listing is filled in here; this layout has no nested info
			// value.
			SetValue(document, "config-mtd-listing", Mtd3Axis.Replace('\'', '"'));
			return document;
		}
	}
}
