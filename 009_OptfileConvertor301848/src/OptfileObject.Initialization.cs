/*
 * Reads a machine-kinematics description out of an XSL stylesheet and turns it into this object's
 * mtd data. The method looks up the template named DefineConfiguration and runs a fixed series of
 * StaticObject regular expressions over that template's inner XML. Numbered capture groups supply
 * the linear limits, the direction, frame, offset and angle range of two rotary axes, the model
 * origin and the initial tool vector. Rotary axis names come from param_list entries keyed "AZ"
 * and "EL", and file_version picks between two pattern sets for the rotary axes. Everything goes
 * to create_mtd_data; mtd_type, mtd_path and mtd_data are written only after every required match
 * succeeds, so a false return leaves them as they were.
 */
using System;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
	/// <summary>
	/// Returns true after storing new mtd data, or false as soon as the template or any required
	/// pattern is missing. a_model_root is reached only through late binding, so it must expose
	/// SelectSingleNode taking an XPath and a namespace manager. NamespaceManager must resolve the
	/// xsl prefix. Only the axes-number pattern and the two param_list name lookups are optional;
	/// every other missing match ends the method early.
	/// </summary>
	public virtual bool load_config_kinematics_1700( Object a_model_root )
	{
		Object template_node;
		Object regex;
		// Axis count of the configuration. It starts at 3, is set to 5 or 3 from the config-id
		// match, and may then be replaced by the explicit axes-number match. It decides both
		// isFiveAxisWithTable and mtd_type.
		Object configAxis_array;
		Object new_mtd_data;
		// After their match succeeds, the limit variables hold the captured group text rather than
		// parsed numbers, and they reach create_mtd_data in that form.
		Object kx_max;
		Object kx_min;
		Object ky_max;
		Object ky_min;
		Object kz_max;
		Object kz_min;
		// First rotary axis name. It stays empty unless param_list supplies a name that passes
		// UpperAToWRegex, and the naming step near the end may then replace it with "A" or "B".
		Object kyName;
		Object kyDirX;
		Object kyDirY;
		Object kyDirZ;
		// Frame of the first rotary axis, uppercased after capture. Only a comparison with the
		// literal "SPINDLE" gives this value any meaning later, where it chooses "_head" over
		// "_table".
		Object kyFrame;
		Object kyOffsetX;
		Object kyOffsetY;
		Object kyOffsetZ;
		Object kyAngleMin;
		Object kyAngleMax;
		// Second rotary axis name, filled the same way as kyName but from the "EL" entry of
		// param_list.
		Object kzName;
		Object kzDirX;
		Object kzDirY;
		Object kzDirZ;
		Object kzFrame;
		Object kzOffsetX;
		Object kzOffsetY;
		Object kzOffsetZ;
		Object kzAngleMin;
		Object kzAngleMax;
		// Spindle offset and direction come from the model-origin and initial-tool-vector matches,
		// three groups each.
		Object spindleOffsetX;
		Object spindleOffsetY;
		Object spindleOffsetZ;
		Object spindleDirX;
		Object spindleDirY;
		Object spindleDirZ;
		// Holds each Match result in turn. Each block must read its groups before the next Match
		// call overwrites this variable.
		Object result;
		// Passed to create_mtd_data as a boxed bool. It is computed only after both rotary frames
		// are known.
		bool isFiveAxisWithTable;
		// Each late-bound member access gets its own LateBinding object. The member named here is
		// looked up at call time on whatever object is later assigned to obj. Reusing one binder
		// for two different target objects would mix their state.
		Microsoft.JScript.LateBinding l_select_single_node_obj = new Microsoft.JScript.LateBinding("SelectSingleNode");
		Microsoft.JScript.LateBinding l_match = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_match4 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml5 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success6 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups7 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value8 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_match9 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml10 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success11 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups12 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value13 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups14 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value15 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups16 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value17 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups18 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value19 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups20 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value21 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups72 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value73 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_contains = new Microsoft.JScript.LateBinding("Contains");
		Microsoft.JScript.LateBinding l_prefix = new Microsoft.JScript.LateBinding("prefix");
		Microsoft.JScript.LateBinding l_replace = new Microsoft.JScript.LateBinding("replace");
		Microsoft.JScript.LateBinding l_match22 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_success23 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups24 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value25 = new Microsoft.JScript.LateBinding("Value");
		// Comparer for file_version against 1900. A negative EvaluateRelational result means the
		// left operand orders below the right.
		Microsoft.JScript.Relational evaluateRelational = new Microsoft.JScript.Relational(58);
		Microsoft.JScript.LateBinding l_match26 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml27 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success28 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups29 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value30 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups31 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value32 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups33 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value34 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups35 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value36 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_to_upper = new Microsoft.JScript.LateBinding("ToUpper");
		Microsoft.JScript.LateBinding l_groups37 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value38 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups39 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value40 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups41 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value42 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups43 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value44 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups45 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value46 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_contains47 = new Microsoft.JScript.LateBinding("Contains");
		Microsoft.JScript.LateBinding l_prefix48 = new Microsoft.JScript.LateBinding("prefix");
		Microsoft.JScript.LateBinding l_replace49 = new Microsoft.JScript.LateBinding("replace");
		Microsoft.JScript.LateBinding l_match50 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_success51 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups52 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value53 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.Relational evaluateRelational2 = new Microsoft.JScript.Relational(58);
		Microsoft.JScript.LateBinding l_match54 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml55 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success56 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups57 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value58 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups59 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value60 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups61 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value62 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups74 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value75 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_to_upper76 = new Microsoft.JScript.LateBinding("ToUpper");
		Microsoft.JScript.LateBinding l_groups77 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value78 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups79 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value80 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups81 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value82 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups83 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value84 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups85 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value86 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_match63 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml64 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success65 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups66 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value67 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups68 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value69 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups70 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value71 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_match87 = new Microsoft.JScript.LateBinding("Match");
		Microsoft.JScript.LateBinding l_inner_xml88 = new Microsoft.JScript.LateBinding("InnerXml");
		Microsoft.JScript.LateBinding l_success89 = new Microsoft.JScript.LateBinding("Success");
		Microsoft.JScript.LateBinding l_groups90 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value91 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups92 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value93 = new Microsoft.JScript.LateBinding("Value");
		Microsoft.JScript.LateBinding l_groups94 = new Microsoft.JScript.LateBinding("Groups");
		Microsoft.JScript.LateBinding l_value95 = new Microsoft.JScript.LateBinding("Value");
		// One Equality evaluator for each comparison site. The comparison each one performs is
		// fixed by the code passed to its constructor, so the branches below depend on these codes
		// staying paired with their sites.
		Microsoft.JScript.Equality evaluateEquality2 = new Microsoft.JScript.Equality(54);
		Microsoft.JScript.Equality evaluateEquality3 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality4 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality5 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality6 = new Microsoft.JScript.Equality(54);
		Microsoft.JScript.Equality evaluateEquality7 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality8 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality9 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality10 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality11 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality12 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality13 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality14 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality15 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality16 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality17 = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Equality evaluateEquality18 = new Microsoft.JScript.Equality(53);
		// The model root is wrapped for the engine so the XPath call can be bound dynamically.
		l_select_single_node_obj.obj = Microsoft.JScript.Convert.ToObject(a_model_root, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
		// Selects the xsl:template whose name attribute equals DefineConfiguration. Every later
		// pattern works only on this node.
		template_node = l_select_single_node_obj.Call(new object[] { "/xsl:stylesheet/xsl:template[@name = \"DefineConfiguration\"]", NamespaceManager }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
		// SelectSingleNode yields null when nothing matches, and JScript equality treats null as
		// equal to DBNull.Value, the JScript null. A stylesheet without the template therefore
		// stops here.
		if (Microsoft.JScript.Equality.JScriptEquals(template_node, System.DBNull.Value))
		{
			return false;
		}
		else
		{
			// Default values for every field handed to create_mtd_data. Each default is replaced
			// once its pattern matches.
			configAxis_array = 3;
			new_mtd_data = "";
			kx_max = -999999;
			kx_min = 999999;
			ky_max = -999999;
			ky_min = 999999;
			kz_max = -999999;
			kz_min = 999999;
			kyName = "";
			// Default rotary directions: the first rotary axis along X and the second along Y. The
			// tool vector further below defaults to Z.
			kyDirX = 1;
			kyDirY = 0;
			kyDirZ = 0;
			// Both rotary frames default to "TABLE", which would yield "_table" suffixes if kept.
			kyFrame = "TABLE";
			kyOffsetX = 0;
			kyOffsetY = 0;
			kyOffsetZ = 0;
			kyAngleMin = -180;
			kyAngleMax = 180;
			kzName = "";
			kzDirX = 0;
			kzDirY = 1;
			kzDirZ = 0;
			kzFrame = "TABLE";
			kzOffsetX = 0;
			kzOffsetY = 0;
			kzOffsetZ = 0;
			kzAngleMin = -180;
			kzAngleMax = 180;
			spindleOffsetX = 0;
			spindleOffsetY = 0;
			spindleOffsetZ = 0;
			spindleDirX = 0;
			spindleDirY = 0;
			spindleDirZ = 1;
			// The config-id pattern is mandatory; without a match the method returns false before
			// anything is stored.
			l_match.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefMultiaxisConfigIdRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
			l_inner_xml.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
			// Every pattern runs on the template's InnerXml, meaning its child markup as text
			// rather than parsed nodes. Whitespace or attribute order in that markup therefore
			// affects whether a pattern matches.
			result = l_match.Call(new object[] { l_inner_xml.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
			l_success.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
			if (!Microsoft.JScript.Convert.ToBoolean(l_success.GetNonMissingValue(), true))
			{
				return false;
			}
			else
			{
				l_groups.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				l_value.obj = Microsoft.JScript.Convert.ToObject(l_groups.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				// Group 1 is converted to an integer: any nonzero value gives 5 axes and zero
				// gives 3. For example, a captured "1" gives 5 and "0" gives 3. Text that is not
				// an integer makes Convert.ToInt32 throw instead of returning false.
				configAxis_array = System.Convert.ToInt32(l_value.GetNonMissingValue()) != 0 ? (Object)5 : (Object)3;
				// The explicit axes-number pattern is optional. When it matches, it overrides the
				// count above; for example, a config id of "1" (giving 5) followed by a captured
				// "4" ends with 4.
				l_match4.obj = Microsoft.JScript.Convert.ToObject(StaticObject.SetAxesNumberRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				l_inner_xml5.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				result = l_match4.Call(new object[] { l_inner_xml5.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				l_success6.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				if (Microsoft.JScript.Convert.ToBoolean(l_success6.GetNonMissingValue(), true))
				{
					l_groups7.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value8.obj = Microsoft.JScript.Convert.ToObject(l_groups7.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					// Any integer is accepted here. Only 3, 4 and 5 lead to an mtd_type assignment
					// later.
					configAxis_array = System.Convert.ToInt32(l_value8.GetNonMissingValue());
				}
				// Linear limits are mandatory. Groups 1 to 3 are the X, Y and Z maxima and groups
				// 4 to 6 the X, Y and Z minima, in that order.
				l_match9.obj = Microsoft.JScript.Convert.ToObject(StaticObject.DefXyzAxesLimitsRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				l_inner_xml10.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				result = l_match9.Call(new object[] { l_inner_xml10.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				l_success11.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
				if (!Microsoft.JScript.Convert.ToBoolean(l_success11.GetNonMissingValue(), true))
				{
					return false;
				}
				else
				{
					l_groups12.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value13.obj = Microsoft.JScript.Convert.ToObject(l_groups12.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					kx_max = l_value13.GetNonMissingValue();
					l_groups14.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value15.obj = Microsoft.JScript.Convert.ToObject(l_groups14.Call(new object[] { 2 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					ky_max = l_value15.GetNonMissingValue();
					l_groups16.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value17.obj = Microsoft.JScript.Convert.ToObject(l_groups16.Call(new object[] { 3 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					kz_max = l_value17.GetNonMissingValue();
					l_groups18.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value19.obj = Microsoft.JScript.Convert.ToObject(l_groups18.Call(new object[] { 4 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					kx_min = l_value19.GetNonMissingValue();
					l_groups20.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value21.obj = Microsoft.JScript.Convert.ToObject(l_groups20.Call(new object[] { 5 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					ky_min = l_value21.GetNonMissingValue();
					l_groups72.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_value73.obj = Microsoft.JScript.Convert.ToObject(l_groups72.Call(new object[] { 6 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					kz_min = l_value73.GetNonMissingValue();
					// param_list is tested for the "AZ" key before it is indexed, so a missing
					// entry simply leaves kyName empty.
					l_contains.obj = Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					if (Microsoft.JScript.Convert.ToBoolean(l_contains.Call(new object[] { "AZ" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true))
					{
						// CallValue on param_list with "AZ" fetches the entry for that key. Its
						// prefix property is then taken.
						l_prefix.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new Object[] { "AZ" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_replace.obj = Microsoft.JScript.Convert.ToObject(l_prefix.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						// Spaces are replaced before the name check, so a prefix containing a
						// space can still pass UpperAToWRegex.
						kyName = l_replace.Call(new Object[] { " ", "" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_match22.obj = Microsoft.JScript.Convert.ToObject(StaticObject.UpperAToWRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						// The cleaned prefix must satisfy UpperAToWRegex. Only its group 1 is kept
						// as the axis name.
						result = l_match22.Call(new object[] { kyName }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_success23.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						if (Microsoft.JScript.Convert.ToBoolean(l_success23.GetNonMissingValue(), true))
						{
							l_groups24.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value25.obj = Microsoft.JScript.Convert.ToObject(l_groups24.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kyName = l_value25.GetNonMissingValue();
						}
						else
						{
							// A prefix that fails the pattern resets the name to empty rather than
							// keeping the raw prefix, so the naming step below assigns a letter
							// instead.
							kyName = "";
						}
					}
					// Files whose file_version orders below 1900 use the azimuth-axis pattern, and
					// later files use the primary-tilted-axis pattern. Both must expose the same
					// nine groups in the same layout.
					if (evaluateRelational.EvaluateRelational(this.file_version, 1900) < 0)
					{
						regex = StaticObject.SetAzimuthAxisRegex;
					}
					else
					{
						regex = StaticObject.SetPrimaryTiltedAxisRegex;
					}
					l_match26.obj = Microsoft.JScript.Convert.ToObject(regex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_inner_xml27.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					result = l_match26.Call(new object[] { l_inner_xml27.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					l_success28.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
					// The first rotary axis definition is mandatory.
					if (!Microsoft.JScript.Convert.ToBoolean(l_success28.GetNonMissingValue(), true))
					{
						return false;
					}
					else
					{
						// Group layout: 1 to 3 are the direction components, 4 is the frame, 5 to
						// 7 are the offset, and 8 and 9 are the minimum and maximum angle.
						l_groups29.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value30.obj = Microsoft.JScript.Convert.ToObject(l_groups29.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyDirX = l_value30.GetNonMissingValue();
						l_groups31.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value32.obj = Microsoft.JScript.Convert.ToObject(l_groups31.Call(new object[] { 2 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyDirY = l_value32.GetNonMissingValue();
						l_groups33.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value34.obj = Microsoft.JScript.Convert.ToObject(l_groups33.Call(new object[] { 3 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyDirZ = l_value34.GetNonMissingValue();
						l_groups35.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value36.obj = Microsoft.JScript.Convert.ToObject(l_groups35.Call(new object[] { 4 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						// Uppercasing the frame makes the later "SPINDLE" comparisons work
						// whatever case the stylesheet uses.
						l_to_upper.obj = Microsoft.JScript.Convert.ToObject(l_value36.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyFrame = l_to_upper.Call(new object[] {  }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_groups37.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value38.obj = Microsoft.JScript.Convert.ToObject(l_groups37.Call(new object[] { 5 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyOffsetX = l_value38.GetNonMissingValue();
						l_groups39.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value40.obj = Microsoft.JScript.Convert.ToObject(l_groups39.Call(new object[] { 6 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyOffsetY = l_value40.GetNonMissingValue();
						l_groups41.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value42.obj = Microsoft.JScript.Convert.ToObject(l_groups41.Call(new object[] { 7 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyOffsetZ = l_value42.GetNonMissingValue();
						l_groups43.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value44.obj = Microsoft.JScript.Convert.ToObject(l_groups43.Call(new object[] { 8 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyAngleMin = l_value44.GetNonMissingValue();
						l_groups45.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_value46.obj = Microsoft.JScript.Convert.ToObject(l_groups45.Call(new object[] { 9 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						kyAngleMax = l_value46.GetNonMissingValue();
						// Same lookup as for "AZ", now keyed "EL" and feeding the second rotary
						// axis name.
						l_contains47.obj = Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						if (Microsoft.JScript.Convert.ToBoolean(l_contains47.Call(new object[] { "EL" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true))
						{
							l_prefix48.obj = Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, this.param_list, new Object[] { "EL" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_replace49.obj = Microsoft.JScript.Convert.ToObject(l_prefix48.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							// Spaces are replaced here too before the letter check.
							kzName = l_replace49.Call(new Object[] { " ", "" }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_match50.obj = Microsoft.JScript.Convert.ToObject(StaticObject.UpperAToWRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							result = l_match50.Call(new object[] { kzName }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_success51.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							if (Microsoft.JScript.Convert.ToBoolean(l_success51.GetNonMissingValue(), true))
							{
								l_groups52.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_value53.obj = Microsoft.JScript.Convert.ToObject(l_groups52.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								kzName = l_value53.GetNonMissingValue();
							}
							else
							{
								// As for the first axis, a failed check leaves this name empty for
								// the naming step to fill.
								kzName = "";
							}
						}
						// Same version switch as for the first axis, choosing between the
						// elevation pattern and the plain secondary-tilted pattern.
						if (evaluateRelational2.EvaluateRelational(this.file_version, 1900) < 0)
						{
							regex = StaticObject.SetElevationAxisRegex;
						}
						else
						{
							regex = StaticObject.SetSecondaryTiltedAxisPlainRegex;
						}
						l_match54.obj = Microsoft.JScript.Convert.ToObject(regex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_inner_xml55.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						result = l_match54.Call(new object[] { l_inner_xml55.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						l_success56.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
						// The second rotary axis definition is mandatory.
						if (!Microsoft.JScript.Convert.ToBoolean(l_success56.GetNonMissingValue(), true))
						{
							return false;
						}
						else
						{
							// The group layout is the same as for the first rotary axis: direction
							// 1 to 3, frame 4, offset 5 to 7, angle range 8 and 9.
							l_groups57.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value58.obj = Microsoft.JScript.Convert.ToObject(l_groups57.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzDirX = l_value58.GetNonMissingValue();
							l_groups59.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value60.obj = Microsoft.JScript.Convert.ToObject(l_groups59.Call(new object[] { 2 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzDirY = l_value60.GetNonMissingValue();
							l_groups61.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value62.obj = Microsoft.JScript.Convert.ToObject(l_groups61.Call(new object[] { 3 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzDirZ = l_value62.GetNonMissingValue();
							l_groups74.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value75.obj = Microsoft.JScript.Convert.ToObject(l_groups74.Call(new object[] { 4 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							// Uppercased for the same reason as kyFrame. The 5-axis type label
							// reads this frame first.
							l_to_upper76.obj = Microsoft.JScript.Convert.ToObject(l_value75.GetNonMissingValue(), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzFrame = l_to_upper76.Call(new object[] {  }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_groups77.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value78.obj = Microsoft.JScript.Convert.ToObject(l_groups77.Call(new object[] { 5 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzOffsetX = l_value78.GetNonMissingValue();
							l_groups79.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value80.obj = Microsoft.JScript.Convert.ToObject(l_groups79.Call(new object[] { 6 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzOffsetY = l_value80.GetNonMissingValue();
							l_groups81.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value82.obj = Microsoft.JScript.Convert.ToObject(l_groups81.Call(new object[] { 7 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzOffsetZ = l_value82.GetNonMissingValue();
							l_groups83.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value84.obj = Microsoft.JScript.Convert.ToObject(l_groups83.Call(new object[] { 8 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzAngleMin = l_value84.GetNonMissingValue();
							l_groups85.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_value86.obj = Microsoft.JScript.Convert.ToObject(l_groups85.Call(new object[] { 9 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							kzAngleMax = l_value86.GetNonMissingValue();
							// The model origin is mandatory. Its three groups become the spindle
							// offset X, Y and Z.
							l_match63.obj = Microsoft.JScript.Convert.ToObject(StaticObject.SetModelOriginRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_inner_xml64.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							result = l_match63.Call(new object[] { l_inner_xml64.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							l_success65.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
							// Failing here still returns false without touching any field, even
							// though both rotary axes were already parsed.
							if (!Microsoft.JScript.Convert.ToBoolean(l_success65.GetNonMissingValue(), true))
							{
								return false;
							}
							else
							{
								l_groups66.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_value67.obj = Microsoft.JScript.Convert.ToObject(l_groups66.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								spindleOffsetX = l_value67.GetNonMissingValue();
								l_groups68.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_value69.obj = Microsoft.JScript.Convert.ToObject(l_groups68.Call(new object[] { 2 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								spindleOffsetY = l_value69.GetNonMissingValue();
								l_groups70.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_value71.obj = Microsoft.JScript.Convert.ToObject(l_groups70.Call(new object[] { 3 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								spindleOffsetZ = l_value71.GetNonMissingValue();
								// The initial tool vector is mandatory. Its three groups become
								// the spindle direction X, Y and Z.
								l_match87.obj = Microsoft.JScript.Convert.ToObject(StaticObject.SetInitialToolvectorRegex, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_inner_xml88.obj = Microsoft.JScript.Convert.ToObject(template_node, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								result = l_match87.Call(new object[] { l_inner_xml88.GetNonMissingValue() }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								l_success89.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
								if (!Microsoft.JScript.Convert.ToBoolean(l_success89.GetNonMissingValue(), true))
								{
									return false;
								}
								else
								{
									l_groups90.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									l_value91.obj = Microsoft.JScript.Convert.ToObject(l_groups90.Call(new object[] { 1 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									spindleDirX = l_value91.GetNonMissingValue();
									l_groups92.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									l_value93.obj = Microsoft.JScript.Convert.ToObject(l_groups92.Call(new object[] { 2 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									spindleDirY = l_value93.GetNonMissingValue();
									l_groups94.obj = Microsoft.JScript.Convert.ToObject(result, ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									l_value95.obj = Microsoft.JScript.Convert.ToObject(l_groups94.Call(new object[] { 3 }, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine());
									spindleDirZ = l_value95.GetNonMissingValue();
									// Fills in missing axis names. The outer test compares kyName
									// with the empty string, and the else-if does the same for
									// kzName. Each path picks "A" or "B" from how the other name
									// compares with "A", and the final path sets both names.
									if (!evaluateEquality2.EvaluateEquality(kyName, ""))
									{
										// kzName is replaced when it compares equal to empty or to
										// kyName. It becomes "A" unless kyName compares equal to
										// "A", in which case it becomes "B". For example, kyName
										// "A" with an empty kzName ends as "A" and "B".
										if (evaluateEquality3.EvaluateEquality(kzName, "") || evaluateEquality4.EvaluateEquality(kzName, kyName))
										{
											if (!evaluateEquality5.EvaluateEquality(kyName, "A"))
											{
												kzName = "A";
											}
											else
											{
												kzName = "B";
											}
										}
									}
									else if (!evaluateEquality6.EvaluateEquality(kzName, ""))
									{
										// Mirror of the case above: kyName becomes "A" unless
										// kzName compares equal to "A", in which case it becomes
										// "B".
										if (!evaluateEquality7.EvaluateEquality(kzName, "A"))
										{
											kyName = "A";
										}
										else
										{
											kyName = "B";
										}
									}
									else
									{
										// Fallback when neither name was settled: "A" for the
										// first rotary axis and "B" for the second.
										kyName = "A";
										kzName = "B";
									}
									// True only for a 5-axis count where at least one rotary frame
									// is not "SPINDLE", so head-head machines and every 3- or
									// 4-axis count give false. For example, 5 axes with kyFrame
									// "SPINDLE" and kzFrame "TABLE" gives true.
									isFiveAxisWithTable = evaluateEquality8.EvaluateEquality(configAxis_array, 5) && !(evaluateEquality9.EvaluateEquality(kyFrame, "SPINDLE") && evaluateEquality10.EvaluateEquality(kzFrame, "SPINDLE"));
									// All parsed values are passed positionally in this fixed
									// order: count, maxima, minima, first rotary axis, second
									// rotary axis, spindle offset, spindle direction, then the
									// flag. The list must stay aligned with create_mtd_data's
									// parameters.
									new_mtd_data = create_mtd_data(configAxis_array, kx_max, ky_max, kz_max, kx_min, ky_min, kz_min, kyName, kyFrame, kyOffsetX, kyOffsetY, kyOffsetZ, kyDirX, kyDirY, kyDirZ, kyAngleMin, kyAngleMax, kzName, kzFrame, kzOffsetX, kzOffsetY, kzOffsetZ, kzDirX, kzDirY, kzDirZ, kzAngleMin, kzAngleMax, spindleOffsetX, spindleOffsetY, spindleOffsetZ, spindleDirX, spindleDirY, spindleDirZ, (Object)isFiveAxisWithTable);
									// Builds the type label from the axis count and frames. A
									// frame equal to "SPINDLE" gives "_head" and any other frame
									// gives "_table". A count other than 3, 4 or 5 leaves mtd_type
									// unchanged.
									if (evaluateEquality11.EvaluateEquality(configAxis_array, 3))
									{
										mtd_type = "3axis";
									}
									else if (evaluateEquality12.EvaluateEquality(configAxis_array, 4))
									{
										// With 4 axes only the first rotary axis frame matters.
										// For example, kyFrame "TABLE" gives "4axis_table".
										mtd_type = "4axis" + (!evaluateEquality13.EvaluateEquality(kyFrame, "SPINDLE") ? "_table" : "_head");
									}
									else if (evaluateEquality14.EvaluateEquality(configAxis_array, 5))
									{
										// Both frames "SPINDLE" give the dedicated head-head
										// label.
										if (evaluateEquality15.EvaluateEquality(kyFrame, "SPINDLE") && evaluateEquality16.EvaluateEquality(kzFrame, "SPINDLE"))
										{
											mtd_type = "5axis_head_head";
										}
										else
										{
											// The kzFrame suffix comes first and the kyFrame
											// suffix second. For example, kyFrame "TABLE" with
											// kzFrame "SPINDLE" gives "5axis_head_table", and both
											// "TABLE" gives "5axis_table_table".
											mtd_type = "5axis" + (!evaluateEquality17.EvaluateEquality(kzFrame, "SPINDLE") ? "_table" : "_head") + (!evaluateEquality18.EvaluateEquality(kyFrame, "SPINDLE") ? "_table" : "_head");
										}
									}
									// The new state is stored only at this point, after every
									// required match has succeeded. mtd_path is cleared together
									// with the new mtd_data.
									mtd_path = "";
									mtd_data = new_mtd_data;
									// True tells the caller that mtd_type, mtd_path and mtd_data
									// now reflect this stylesheet.
									return true;
								}
							}
						}
					}
				}
			}
		}
	}
}
