/*
 * Converts text between literal special characters and semicolon-prefixed tokens, converts between
 * DateTime and millisecond Unix timestamps, and fills instance defaults. symbols2subst and
 * subst2symbols each run a fixed chain of calls to regexp_replace. Each call passes one of the
 * shared ScriptGlobals RegExpHolder fields by ref, so that holder's JScript regular expression is
 * built on first use and reused by every later call.
 */
using System;

public partial class StaticObject : Microsoft.JScript.INeedEngine
{
    /// <summary>
    /// nahradí speciální symboly za jejich substituce
    /// ; -> ;; (kromě ;cr), &amp; -> ;amp, ' -> ;apos, " -> ;quot, &lt; -> ;lt, &gt; -> ;gt, ` -> ;bcktick, | -> ;bar
    /// </summary>
    /// <param name="a_s_symbolic">text se symboly</param>
    /// <returns>text se substitucemi</returns>
    public static object symbols2subst(object a_s_symbolic)
    {
        object vr_result;

        // Semicolons are escaped first, so the semicolons added by the later token replacements
        // are not doubled again. The lookahead leaves ";cr" untouched, e.g. "a;b;cr" becomes
        // "a;;b;cr".
        vr_result = regexp_replace(a_s_symbolic, ref ScriptGlobals.RegExpHolder01, "\\;(?!cr)", ";;");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder02, "\\&", ";amp");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder03, "\\'", ";apos");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder04, "\\\"", ";quot");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder05, "\\<", ";lt");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder06, "\\>", ";gt");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder07, "\\`", ";bcktick");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder08, "\\|", ";bar");

        return vr_result;
    }

    /// <summary>
    /// nahradí substituce zpět za speciální symboly
    /// ;cr -> \r\n, ;amp -> &amp;, ;apos -> ', ;quot -> ", ;lt -> &lt;, ;gt -> &gt;, ;bcktick -> `, ;bar -> |, ;; -> ;
    /// </summary>
    /// <param name="a_s_subst">text se substitucemi</param>
    /// <returns>text se symboly</returns>
    public static object subst2symbols(object a_s_subst)
    {
        object vr_result;

        // ";cr" is turned into CRLF before the other tokens are handled.
        vr_result = regexp_replace(a_s_subst, ref ScriptGlobals.RegExpHolder09, "\\;cr", "\r\n");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder10, "\\;amp", "&");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder11, "\\;apos", "'");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder12, "\\;quot", "\"");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder13, "\\;lt", "<");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder14, "\\;gt", ">");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder15, "\\;bcktick", "`");
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder16, "\\;bar", "|");
        // Doubled semicolons are collapsed only after every named token has been replaced.
        vr_result = regexp_replace(vr_result, ref ScriptGlobals.RegExpHolder17, "\\;\\;", ";");

        return vr_result;
    }

    /// <summary>
    /// zavolá JScript metodu replace na textu s globálním regulárním výrazem, který se vytvoří při prvním použití
    /// </summary>
    private static object regexp_replace(object a_subject, ref Microsoft.JScript.RegExpObject a_regexp, string a_pattern, object a_replacement)
    {
        // A new engine is created on every call. The regular expression is built only while the
        // holder is null, and because the holder is passed by ref, the new object is stored back
        // into the ScriptGlobals field. After that, a_pattern is ignored for that holder, so each
        // holder must always be used with the same pattern. The flags are ignoreCase false, global
        // true and multiline false, so every match is replaced, not only the first.
        Microsoft.JScript.Vsa.VsaEngine engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(StaticObject).TypeHandle);
        if (a_regexp == null)
            a_regexp = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct(a_pattern, false, true, false);

        // replace is found by late binding on the subject after it is converted to a JScript
        // object, so it behaves as the JScript string replace. The replacement text therefore
        // follows JScript replacement syntax.
        Microsoft.JScript.LateBinding replace = new Microsoft.JScript.LateBinding("replace");
        replace.obj = Microsoft.JScript.Convert.ToObject(a_subject, engine);
        return replace.Call(new object[] { a_regexp, a_replacement }, false, false, engine);
    }

    /// <summary>
    /// Sets the digit and letter array, the empty option-file XML template and three placeholder
    /// fields for this instance.
    /// </summary>
    private void InitializeDefaults()
    {
        // Holds 36 entries: "0"–"9" at indexes 0–9, then "A"–"Z" at indexes 10–35, so index 10 is
        // "A" and index 35 is "Z".
        this.AlphaNumeric = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
        // The template has empty attribute values and empty parameters, commands, structures and
        // script sections. The literal pieces are joined without separators, so the split inside
        // "limitMode" joins back into a single attribute name.
        this.EmptyOptfileXML = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><pmp:option-file xmlns:pmp=\"urn:dorvitro\"><pmp:header><pmp:version value=\"\" pmpost=\"3,57,5,198\" /><pmp:history created=\"\" lm=\"\" author=\"\" customer=\"\" mtool=\"\" controller=\"\" csoft=\"\" /></pmp:header><pmp:configuration><pmp:config-nc-file-extension value=\"\" /><pmp:config-units linear=\"\" angular=\"\" /><pmp:config-spline value=\"0\" /><pmp:config-number-formatting decimalSeparator=\"\" exponentLetter=\"\" /><pmp:config-separator value=\"\" /><pmp:config-trim-spaces value=\"\" /><pmp:config-line-end value=\"\" /><pmp:config-arc-tolerance mode=\"\" value=\"\" /><pmp:config-use-zero-tool-length-in-kinematics value=\"\" /><pmp:config-wp-definition value=\"\" /><pmp:config-frame-number output=\"\" start=\"\" end=\"\" step=\"\" /><pmp:config-arcs origin=\"\" min=\"\" max=\"\" /><pmp:config-circular interpolation_xy=\"\" " +
" interpolation_xz=\"\" " +
" interpolation_yz=\"\" quadrant=\"\" linSource=\"\" minRadius=\"\" maxRadius=\"\" /><pmp:config-feedrates min=\"\" maxRapid=\"\" maxCutting=\"\" /><pmp:config-multiaxis linearization=\"\" /><pmp:config-multiaxis-feedrate calculation=\"\" coefficient=\"\" /><pmp:config-multiaxis-drilling mxsDrillEnable=\"\" mxsDrillAvoidACC=\"\" /><pmp:config-mtd-type value=\"\" /><pmp:config-mtd-path value=\"\" /><pmp:config-mtd-listing value=\"\" /><pmp:config-multiaxis-tolerance source=\"\" linear=\"\" angular=\"\" /><pmp:config-drill-clear-plane origin=\"\" negative=\"\" /><pmp:config-drill-first-depth origin=\"\" negative=\"\" /><pmp:config-drill-hole-top origin=\"\" negative=\"\" /><pmp:config-drill-peck-depth negative=\"\" /><pmp:config-drill-total-depth origin=\"\" negative=\"\" /><pmp:config-drill-retract-2nd-height origin=\"\" negative=\"\" /><pmp:config-retract-reconfig limit" +
"Mode=\"\" minMode=\"\" rotateLimit=\"\" reconfigMode=\"\" withdrawal=\"\" plungeDistPerc=\"\" retractRateMode=\"\" retractRate=\"\" plungeRateMode=\"\" plungeRate=\"\" /><pmp:config-automatic-coordinate-control accEnable=\"\" accPreset=\"\" cfg3axis=\"\" cfg3plus2=\"\" cfgMultiaxis=\"\" /></pmp:configuration><pmp:parameters /><pmp:commands /><pmp:structures /><pmp:script language=\"\"><![CDATA[]]></pmp:script></pmp:option-file>";
        // DBNull.Value marks these three fields as holding no value yet, which is different from a
        // null reference.
        this.revision_data = System.DBNull.Value;
        this.param_list_std = System.DBNull.Value;
        this.block_list_std = System.DBNull.Value;
    }

    /// <summary>
    /// konverze unix timestamp (v milisekundách) na DateTime
    /// </summary>
    /// <param name="a_timestamp">Unix timestamp</param>
    /// <returns>System.DateTime</returns>
    public static DateTime timestamp2datetime(long a_timestamp)
    {
        // The epoch is midnight 1970-01-01 with Unspecified kind, so no time-zone shift is
        // applied. The long is passed through string_to_double to get the double that
        // AddMilliseconds takes. For example, 86400000 gives 1970-01-02 00:00:00.
        DateTime datetime = new DateTime(1970, 1, 1, 0, 0, 0);
        datetime = datetime.AddMilliseconds(string_to_double(a_timestamp));

        return datetime;
    }

    /// <summary>
    /// převod DateTime na Unix timestamp (v milisekundách)
    /// </summary>
    /// <param name="a_datetime">datum a čas</param>
    /// <returns>Unix timestamp</returns>
    public static long datetime2timestamp(DateTime a_datetime)
    {
        // The input's Kind is not used by the subtraction. Dates before the epoch give negative
        // results. Convert.ToInt64 rounds the double TotalMilliseconds to the nearest integer,
        // with ties going to the even value. For example, 1970-01-01 00:00:01.5 gives 1500.
        DateTime d = new DateTime(1970, 1, 1);
        return Convert.ToInt64((a_datetime - d).TotalMilliseconds);
    }
}
