/*
 * Rewrites a JScript automation script through a fixed chain of JScript replace calls. It deletes
 * the var core declaration, the init(pid) wrapper that creates the ActiveX core, its return check,
 * core.ReadNodeParams(node) and core.FinishProgram(), then turns (node) into () and ParseBlock
 * into ParseBlockRaw. Each regular expression is built lazily through the engine's original RegExp
 * constructor and cached in a ScriptGlobals static field, so later calls reuse it. The script
 * passes through eight late-bound replace calls, each working on the previous result.
 */
using Microsoft.JScript;
using System.Windows.Forms;

public partial class OptfileObject : INeedEngine
{
    public virtual object convert_script_to_1800(object a_s_script)
    {
        LateBinding late_binding = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder19 == null)
        {
            // The trailing flags are ignoreCase, global and multiline; with none set, only the
            // first "var core;" is removed.
            ScriptGlobals.RegExpHolder19 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("var\\s+core\\;", false, false, false);
        }
        LateBinding obj3 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder20 == null)
        {
            // The global flag removes every init(pid) header, together with the whitespace before
            // it, such as the preceding newline.
            ScriptGlobals.RegExpHolder20 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("\\s*function\\s+init\\(pid\\)\\s*\\{", false, true, false);
        }
        LateBinding obj4 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder21 == null)
        {
            ScriptGlobals.RegExpHolder21 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("\\s*core\\=new\\s+ActiveXObject\\(pid\\)\\;", false, true, false);
        }
        LateBinding obj5 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder22 == null)
        {
            // With the header and the ActiveX creation removed, this strips the wrapper's closing
            // return and brace, leaving any other statements of its body in place.
            ScriptGlobals.RegExpHolder22 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("\\s*return\\s*\\(core\\!\\=null\\)\\;\\s*\\}", false, true, false);
        }
        LateBinding obj6 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder23 == null)
        {
            // Multiline is also set here, but the pattern has no ^ or $, so only the global flag
            // changes the outcome.
            ScriptGlobals.RegExpHolder23 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("core\\.ReadNodeParams\\(node\\);", false, true, true);
        }
        LateBinding obj7 = new LateBinding("replace");
        LateBinding obj8 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder24 == null)
        {
            ScriptGlobals.RegExpHolder24 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("\\(node\\)", false, true, true);
        }
        LateBinding obj9 = new LateBinding("replace");
        ((INeedEngine)this).GetEngine();
        if (ScriptGlobals.RegExpHolder25 == null)
        {
            ScriptGlobals.RegExpHolder25 = (RegExpObject) ((INeedEngine)this).GetEngine().GetOriginalRegExpConstructor().Construct("ParseBlock", false, true, true);
        }
        // The script is wrapped as a JScript object so the late-bound replace resolves on it; each
        // later step wraps the previous step's result the same way.
        late_binding.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        a_s_script = late_binding.Call(new object[] { ScriptGlobals.RegExpHolder19, "" }, false, false, ((INeedEngine)this).GetEngine());
        obj3.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        a_s_script = obj3.Call(new object[] { ScriptGlobals.RegExpHolder20, "" }, false, false, ((INeedEngine)this).GetEngine());
        obj4.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        a_s_script = obj4.Call(new object[] { ScriptGlobals.RegExpHolder21, "" }, false, false, ((INeedEngine)this).GetEngine());
        obj5.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        a_s_script = obj5.Call(new object[] { ScriptGlobals.RegExpHolder22, "" }, false, false, ((INeedEngine)this).GetEngine());
        obj6.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        // This must run before the (node) rewrite below, or the call would already read
        // ReadNodeParams() and no longer match.
        a_s_script = obj6.Call(new object[] { ScriptGlobals.RegExpHolder23, "" }, false, false, ((INeedEngine)this).GetEngine());
        obj7.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        // A plain string pattern, unlike the regular expressions, removes only the first
        // core.FinishProgram(); occurrence.
        a_s_script = obj7.Call(new object[] { "core.FinishProgram();", "" }, false, false, ((INeedEngine)this).GetEngine());
        obj8.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        a_s_script = obj8.Call(new object[] { ScriptGlobals.RegExpHolder24, "()" }, false, false, ((INeedEngine)this).GetEngine());
        obj9.obj = Convert.ToObject(a_s_script, ((INeedEngine)this).GetEngine());
        // Every ParseBlock, including one inside a longer name, becomes ParseBlockRaw; the result
        // of this last replace is returned.
        return obj9.Call(new object[] { ScriptGlobals.RegExpHolder25, "ParseBlockRaw" }, false, false, ((INeedEngine)this).GetEngine());
    }
}
