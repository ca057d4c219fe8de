[System.Serializable]
public partial class StaticObject : Microsoft.JScript.INeedEngine
{
    /// <summary>
    /// Shared lookup table for every get_string overload, keyed by id. SortedList orders its keys
    /// by comparing them, so ids of mixed types that cannot be compared make lookups throw, and a
    /// null id makes ContainsKey throw ArgumentNullException.
    /// </summary>
    public static System.Collections.SortedList s_strings = new System.Collections.SortedList();
    /// <summary>
    /// Turns a script value into a double. A value whose JScript string form is empty gives 0.
    /// Otherwise the original object, not its string form, goes to System.Convert with the
    /// invariant culture, so "2.75" gives 2.75 whatever the machine culture is, and text that is
    /// not a number throws.
    /// </summary>
    public static double string_to_double(object a_value)
    {
        if (System.String.IsNullOrEmpty(Microsoft.JScript.Convert.ToString(a_value, true)))
            return 0;
        else
        {
            return System.Convert.ToDouble(a_value, (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Raises a JScript Error rather than a .NET exception, so a script-side catch receives an
    /// Error object. The method never returns normally.
    /// </summary>
    public static void throw_error(object a_message)
    {
        Microsoft.JScript.ErrorObject err = Microsoft.JScript.GlobalObject.Error.CreateInstance();
        // The message goes into description unchanged; no conversion to string happens here.
        err.description = a_message;
        // Every error raised this way carries number 1, so callers cannot tell errors apart by
        // number.
        err.number = 1;
        throw Microsoft.JScript.Throw.JScriptThrow(err);
    }

    /// <summary>
    /// Returns the stored entry for a known id, or else the id's own JScript string form, so an id
    /// missing from s_strings still yields readable text instead of failing. A stored entry is
    /// returned as is, without formatting, so placeholders such as {0} stay literal.
    /// </summary>
    public static object get_string(object a_i_id)
    {
        // The late binding is created on every call, even when the stored-entry branch does not
        // use it.
        Microsoft.JScript.LateBinding LateBinding0 = new Microsoft.JScript.LateBinding("toString");
        if (!s_strings.ContainsKey(a_i_id))
        {
            // ToObject wraps the id as a JScript object so that toString can be resolved by name.
            // Each call here creates a fresh engine, and the next line creates another one.
            LateBinding0.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            // Calls toString with no arguments, as a plain call and not as a constructor or a
            // bracket access.
            return LateBinding0.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
        }
        else
        {
            // Returns the raw stored value, which may be of any type.
            return s_strings[a_i_id];
        }

    }

    /// <summary>
    /// Same fallback as the one-argument form. A stored entry is instead used as a .NET composite
    /// format with one argument: a stored "Tool {0} missing" with a_param1 = 7 gives "Tool 7
    /// missing". A format that refers to {1} or higher throws FormatException.
    /// </summary>
    public static object get_string(object a_i_id, object a_param1)
    {
        Microsoft.JScript.LateBinding LateBinding0 = new Microsoft.JScript.LateBinding("toString");
        Microsoft.JScript.LateBinding LateBinding1 = new Microsoft.JScript.LateBinding("ToString");
        if (!s_strings.ContainsKey(a_i_id))
        {
            LateBinding0.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            return LateBinding0.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
        }
        else
        {
            object stringValue;
            string format;
            // A cast to object succeeds for any non-null value, so this test only checks for null.
            // Any non-null entry uses its own .NET ToString.
            if ((stringValue = s_strings[a_i_id] as object) != null) format = stringValue.ToString();
            else
            {
                object rawValue = s_strings[a_i_id];
                // Only a null stored entry reaches this branch. It is converted to a JScript
                // object, and ToString is resolved on it late-bound.
                LateBinding1.obj = Microsoft.JScript.Convert.ToObject(rawValue, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                // The late-bound result is converted to text with JScript rules before it is used
                // as the format.
                format = Microsoft.JScript.Convert.ToString(LateBinding1.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
            }
            // The string overload with a single argument is used, so a_param1 fills {0} only.
            return System.String.Format(format, a_param1);
        }

    }

    /// <summary>
    /// Two-argument form of the lookup. A stored "{0} of {1}" with 3 and 5 gives "3 of 5", and an
    /// unknown id returns its own string form without using the parameters.
    /// </summary>
    public static object get_string(object a_i_id, object a_param1, object a_param2)
    {
        Microsoft.JScript.LateBinding LateBinding0 = new Microsoft.JScript.LateBinding("toString");
        Microsoft.JScript.LateBinding LateBinding1 = new Microsoft.JScript.LateBinding("ToString");
        if (!s_strings.ContainsKey(a_i_id))
        {
            LateBinding0.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            return LateBinding0.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
        }
        else
        {
            // The parameters are packed in order so that {0} and {1} map to a_param1 and a_param2.
            object[] formatArgs = new object[2];
            formatArgs[0] = a_param1;
            formatArgs[1] = a_param2;
            object stringValue;
            string format;
            if ((stringValue = s_strings[a_i_id] as object) != null) format = stringValue.ToString();
            else
            {
                object rawValue = s_strings[a_i_id];
                LateBinding1.obj = Microsoft.JScript.Convert.ToObject(rawValue, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                format = Microsoft.JScript.Convert.ToString(LateBinding1.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
            }
            // Passing the array selects the params overload, so each element becomes one
            // placeholder.
            return System.String.Format(format, formatArgs);
        }

    }

    /// <summary>
    /// Three-argument form; {0}, {1} and {2} map to the parameters in order, and {3} or higher
    /// throws FormatException.
    /// </summary>
    public static object get_string(object a_i_id, object a_param1, object a_param2, object a_param3)
    {
        Microsoft.JScript.LateBinding LateBinding0 = new Microsoft.JScript.LateBinding("toString");
        Microsoft.JScript.LateBinding LateBinding1 = new Microsoft.JScript.LateBinding("ToString");
        if (!s_strings.ContainsKey(a_i_id))
        {
            LateBinding0.obj = Microsoft.JScript.Convert.ToObject(a_i_id, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
            return LateBinding0.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
        }
        else
        {
            object[] formatArgs = new object[3];
            formatArgs[0] = a_param1;
            formatArgs[1] = a_param2;
            formatArgs[2] = a_param3;
            object stringValue;
            string format;
            if ((stringValue = s_strings[a_i_id] as object) != null) format = stringValue.ToString();
            else
            {
                object rawValue = s_strings[a_i_id];
                LateBinding1.obj = Microsoft.JScript.Convert.ToObject(rawValue, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle));
                format = Microsoft.JScript.Convert.ToString(LateBinding1.Call(new object[0], false, false, Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle)), true);
            }
            // Formats with the three-element array. The fallback branch above does not use the
            // parameters at all.
            return System.String.Format(format, formatArgs);
        }

    }

    /// <summary>
    /// Shows the message as text in a modal Windows Forms message box, so the calling thread waits
    /// until the box is closed. Nothing is thrown or recorded.
    /// </summary>
    public static void assert_int(object a_msg)
    {
        System.Windows.Forms.MessageBox.Show(Microsoft.JScript.Convert.ToString(a_msg, true));
    }
    /// <summary>
    /// These public instance fields take part in serialization because the class is Serializable
    /// and they are not excluded.
    /// </summary>
    public object EmptyOptfileXML;
    public object AlphaNumeric;
    public object revision_data;
    public object param_list_std;
    public object block_list_std;
    /// <summary>
    /// The engine reference for INeedEngine is excluded from serialization, so a deserialized copy
    /// holds null here until an engine is set again.
    /// </summary>
    [System.NonSerialized]
    private Microsoft.JScript.Vsa.VsaEngine engine;
    /// <summary>
    /// The patterns below are typed as object, so users must cast them to Regex. Matches
    /// pmpCore:InitProgram( with any one character as the first argument, then three single-quoted
    /// values: "pmpCore:InitProgram(1,'a','b','c')" gives groups a, b, c. The groups are greedy and
    /// can run past a quote.
    /// </summary>
    public static object InitProgramRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:InitProgram\\(.,'(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Greedy, so the capture ends at the last "(": "f(g(x)" gives "f(g".
    /// </summary>
    public static object FunctionCallRegex = new System.Text.RegularExpressions.Regex("(.+)\\(", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Captures an uppercase letter from A to W; X, Y and Z never match.
    /// </summary>
    public static object UpperAToWRegex = new System.Text.RegularExpressions.Regex("([A-W])", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The first quoted argument cannot contain a comma. The second is greedy up to the last "',"
    /// in the text.
    /// </summary>
    public static object PutBstrToRegex = new System.Text.RegularExpressions.Regex("PutBSTRTo\\(\\'([^,]+)','(.*)',", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The second argument must start with i or r (in either case), and that letter is dropped:
    /// "PutValueTo('X','r1.5'," gives X and 1.5.
    /// </summary>
    public static object PutValueToIrRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\\'([^,]+)','[ir](.*)',", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Also accepts a backtick as the leading letter. Because (.*) is greedy and the trailing
    /// backtick is optional, a closing backtick stays inside group 2.
    /// </summary>
    public static object PutValueToIrBacktickRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\\'([^,]+)','[ir`](.*)`?',", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Splits a backticked text and a packed code: "`ab`1020W8S.3" gives ab, 1, 0, 2, 0, 8 and .3.
    /// The first digit must be 0 or 1, the third 0, 1 or 2, and W and S are literal, case-sensitive
    /// letters.
    /// </summary>
    public static object BacktickParamRegex = new System.Text.RegularExpressions.Regex("\\`(.*)\\`(1|0)(\\d)(0|1|2)(\\d)W(\\d+)S(.+)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Leading run of signs, digits and dots, then an optional rest that starts with any other
    /// character: "12.5mm" gives 12.5 and mm, and "-3" leaves group 2 unmatched.
    /// </summary>
    public static object NumericTokenRegex = new System.Text.RegularExpressions.Regex("^([\\-\\+\\d\\.]+)([^\\-\\+\\d\\.].*)?$", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Like the numeric token, but the head may hold word characters, slashes, plus and minus:
    /// "abc/d-1 x" gives abc/d-1 and " x".
    /// </summary>
    public static object WordTokenRegex = new System.Text.RegularExpressions.Regex("^([\\w\\d\\/\\+\\-]+)([^\\w\\d\\/\\+\\-].*)?$", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The head is letters, digits or underscore only: "X10,Y" gives X10 and ",Y".
    /// </summary>
    public static object AlnumTokenRegex = new System.Text.RegularExpressions.Regex("^([\\w\\d]+)([^\\w\\d].*)?$", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Not anchored. Takes the greedy backticked text followed by an uppercase letter and at most
    /// one more character of any kind.
    /// </summary>
    public static object BacktickUpperRegex = new System.Text.RegularExpressions.Regex("`(.*)`([A-Z].?)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Group 1 keeps the call text up to the opening quote, including spaces. Group 2 is a literal
    /// block name with no quote or % in it, so %br(...)% placeholders do not match.
    /// </summary>
    public static object ParseBlockStringRegex = new System.Text.RegularExpressions.Regex("(ParseBlock(?:Raw)?\\(\\s*)\"([^\"%]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Same shape for any Put...To( call with a plain double-quoted first argument.
    /// </summary>
    public static object PutToStringRegex = new System.Text.RegularExpressions.Regex("(Put\\w+To\\(\\s*)\"([^\"%]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// First argument is a %pr(...)% placeholder, and the second is a lone "i" or "r" followed by
    /// string concatenation. With IgnoreCase, [A-Z] also matches lowercase letters.
    /// </summary>
    public static object PutValueToPrParamRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\\s*\"(%pr\\([A-Z][^\"]?\\)%)\"\\s*,\\s*\"[ir]\"\\s*\\+", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The number after i or r is entirely optional, so "r" alone gives an empty group 2.
    /// </summary>
    public static object PutValueToPrNumberRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"(%pr\\([A-Z][^\"]?\\)%)\"\\s*,\\s*\"[ir](-?\\d*\\.?\\d*)\"\\s*,", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Matches the case where the value is built as "i-" or "r-" plus further text, meaning a
    /// negated expression.
    /// </summary>
    public static object PutValueToPrNegativeRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"(%pr\\([A-Z][^\"]?\\)%)\"\\s*,\\s*\"[ir]\\-\"\\s*\\+", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Captures a backticked value for a %pr(...)% target; the greedy group runs to the last
    /// backtick.
    /// </summary>
    public static object PutValueToPrBacktickRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"(%pr\\([A-Z][^\"]?\\)%)\"\\s*,\\s*\"`(.*)`\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Same four forms as the %pr patterns, but the target is one letter plus at most one more
    /// non-quote character, such as "X" or "A1". IgnoreCase also lets lowercase letters match.
    /// </summary>
    public static object PutValueToLetterRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"([A-Z][^\"]?)\"\\s*,\\s*\"[ir]\"\\s*\\+", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The group 2 number may be empty, negative or decimal: "r-0.5" gives -0.5.
    /// </summary>
    public static object PutValueToLetterNumberRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"([A-Z][^\"]?)\"\\s*,\\s*\"[ir](-?\\d*\\.?\\d*)\"\\s*,", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object PutValueToLetterNegativeRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"([A-Z][^\"]?)\"\\s*,\\s*\"[ir]-\"\\s*\\+", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object PutValueToLetterBacktickRegex = new System.Text.RegularExpressions.Regex("PutValueTo\\(\"([A-Z][^\"]?)\"\\s*,\\s*\"`(.*)`\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Group 1 is the Get...Of( prefix and group 2 a plain quoted name without %, mirroring the Put
    /// form.
    /// </summary>
    public static object GetOfStringRegex = new System.Text.RegularExpressions.Regex("(Get\\w+Of\\(\\s*)\"([^\"%]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Not anchored and case-sensitive. Splits at the first "m" and the last "i" after it: "m12i3"
    /// gives 12 and 3.
    /// </summary>
    public static object MiSplitRegex = new System.Text.RegularExpressions.Regex("m(.*)i(.*)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The last captured argument must be a single 0, 1 or 2. The two greedy quoted groups can
    /// stretch across quotes when the line holds more arguments.
    /// </summary>
    public static object PutBstrToIndexRegex = new System.Text.RegularExpressions.Regex("pmpCore:PutBSTRTo\\('(.+)','(.+)',([012])", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The second argument is unquoted and stops at the first comma.
    /// </summary>
    public static object PutIntToIndexRegex = new System.Text.RegularExpressions.Regex("pmpCore:PutIntTo\\('(.+)',([^,]+),([012])", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object PutValueToIrIndexRegex = new System.Text.RegularExpressions.Regex("pmpCore:PutValueTo\\('(.+)','[ir](.+)',([012])", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object PutValueToBacktickIndexRegex = new System.Text.RegularExpressions.Regex("pmpCore:PutValueTo\\('(.+)','`(.+)`',([012])", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Greedy, so a line with nested calls captures up to the last "(".
    /// </summary>
    public static object PmpCoreCallRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:(.+)\\(", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object AddValueToGroupRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:AddValueToGroup\\('(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// In the Def* patterns below, unquoted arguments use [^,]+, so an argument containing a comma
    /// breaks the match. The last argument stops at the first ")".
    /// </summary>
    public static object DefArcAngleRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefArcAngleAttributes\\(([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefCircularRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefCircularAttributes\\(([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Six quoted code strings in a fixed order: on, off, flood, mist, tap and vac.
    /// </summary>
    public static object DefCoolantCodesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefCoolant_ON_OFF_FLOOD_MIST_TAP_VAC_Codes\\('(.*)','(.*)','(.*)','(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefCutterCompCodesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefCutterComp_ON_OFF_LEFT_RIGHT_Codes\\('(.*)','(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The last argument is greedy and can include text after the closing parenthesis, up to the
    /// final ")".
    /// </summary>
    public static object DefFrameNumberRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefFrameNumberAttributes\\(([^,]+),([^,]+),([^,]+),(.+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefMotionCodesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefMotion_RAP_LIN_CW_CCW_SPL_Codes\\('(.*)','(.*)','(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefMultiaxisConfigRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefMultiaxisConfig\\(([^,]+),([^,]+),(.+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Captures only a purely numeric first argument, and the line may continue with anything after
    /// the comma.
    /// </summary>
    public static object DefMultiaxisConfigIdRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefMultiaxisConfig\\((\\d+),", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefMxsTolerancesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefMxsTolerances\\(([^,]+),([^,]+),(.+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefNewGroupRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefNewGroup\\('(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefPlaneCodesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefPlane_XY_XZ_YZ_Codes\\('(.*)','(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Three unquoted arguments, then a quoted fourth.
    /// </summary>
    public static object DefRatesRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefRatesAttributes\\(([^,]+),([^,]+),([^,]+),'(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefSpinDirectionRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefSpinDirection_CW_CCW_Codes\\('(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Six unquoted arguments. The last one stops at ")".
    /// </summary>
    public static object DefXyzAxesLimitsRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefXYZAxesLimits\\(([^,]+),([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The third quoted argument must end in "()", which is left out of group 3. DefineBlockRegex
    /// also matches such text, with its group 2 taking "b','c()", so the two differ in how the rest
    /// is split.
    /// </summary>
    public static object DefineBlockWithArgsRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineBlock\\('(.*)','(.*)','(.*)\\(\\)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefineBlockRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineBlock\\('(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The one-argument DefineDefaultFormatNameRegex below also matches two-argument text, giving
    /// group 1 "a','b". The open pattern matches either form.
    /// </summary>
    public static object DefineDefaultFormatRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineDefaultFormat\\('(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefineDefaultFormatNameRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineDefaultFormat\\('(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefineDefaultFormatOpenRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineDefaultFormat\\(", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefineFormatRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineFormat\\('(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object DefineStructRegex = new System.Text.RegularExpressions.Regex("pmpCore\\:DefineStruct\\('(.*)','(.*)'\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Only 3, 4 or 5 axes are accepted.
    /// </summary>
    public static object SetAxesNumberRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis\\:SetAxesNumber\\(([345])\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetFeedrateModeRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis\\:SetFeedrateMode\\(([^,]+),(.+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetInitialToolvectorRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis\\:SetInitialToolvector\\(([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetModelOriginRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis\\:SetModelOrigin\\(([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// The escaped commas and quotes match the same literal characters as the unescaped
    /// SetSecondaryTiltedAxisPlainRegex, so both match the same strings. There are nine groups, the
    /// fourth being TABLE or SPINDLE.
    /// </summary>
    public static object SetSecondaryTiltedAxisQuotedRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis\\:SetSecondaryTiltedAxis\\(([^,]+)\\,([^,]+)\\,([^,]+)\\,\\'(TABLE|SPINDLE)\\'\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^,]+)\\,([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// These bare call detectors ignore case. ParseBlock( does not match text that only contains
    /// ParseBlockRaw(, because "Raw" comes before the parenthesis.
    /// </summary>
    public static object ParseBlockCallRegex = new System.Text.RegularExpressions.Regex("ParseBlock\\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object ParseBlockRawCallRegex = new System.Text.RegularExpressions.Regex("ParseBlockRaw\\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object GetRealOfCallRegex = new System.Text.RegularExpressions.Regex("GetRealOf\\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object GetBstrOfCallRegex = new System.Text.RegularExpressions.Regex("GetBSTROf\\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object GetIntOfCallRegex = new System.Text.RegularExpressions.Regex("GetIntOf\\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Group 1 is the whitespace after the parenthesis and group 2 a plain name; names containing %
    /// are left to the Br variant.
    /// </summary>
    public static object ParseBlockNameRegex = new System.Text.RegularExpressions.Regex("ParseBlock\\((\\s*)\"([^\"%]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Accepts only a whole %br(...)% placeholder as the quoted argument.
    /// </summary>
    public static object ParseBlockBrRegex = new System.Text.RegularExpressions.Regex("ParseBlock\\((\\s*)\"(%br\\([^\"%]+\\)%)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object ParseBlockRawNameRegex = new System.Text.RegularExpressions.Regex("ParseBlockRaw\\((\\s*)\"([^\"%]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object ParseBlockRawBrRegex = new System.Text.RegularExpressions.Regex("ParseBlockRaw\\((\\s*)\"(%br\\([^\"%]+\\)%)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Nine groups with a quoted TABLE or SPINDLE fourth argument. Without IgnoreCase, both the
    /// namespace and those words must match case exactly.
    /// </summary>
    public static object SetAzimuthAxisRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis:SetAzimuthAxis\\(([^,]+),([^,]+),([^,]+),'(TABLE|SPINDLE)',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetPrimaryTiltedAxisRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis:SetPrimaryTiltedAxis\\(([^,]+),([^,]+),([^,]+),'(TABLE|SPINDLE)',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetElevationAxisRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis:SetElevationAxis\\(([^,]+),([^,]+),([^,]+),'(TABLE|SPINDLE)',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    public static object SetSecondaryTiltedAxisPlainRegex = new System.Text.RegularExpressions.Regex("pmpMultiaxis:SetSecondaryTiltedAxis\\(([^,]+),([^,]+),([^,]+),'(TABLE|SPINDLE)',([^,]+),([^,]+),([^,]+),([^,]+),([^\\)]+)\\)", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Captures the character before "&gt;&lt;" so that it can be kept in a replacement. A
    /// preceding "]" is excluded, so the "]]&gt;&lt;" after a CDATA section does not match.
    /// </summary>
    public static object XmlTagGapRegex = new System.Text.RegularExpressions.Regex("([^\\]])\\><", System.Text.RegularExpressions.RegexOptions.Compiled);
    /// <summary>
    /// Captures the name after an aux: prefix, in any case, plus the one character that follows it.
    /// </summary>
    public static object AuxTagRegex = new System.Text.RegularExpressions.Regex("aux:([A-Za-z0-9_]+)(.)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
}
