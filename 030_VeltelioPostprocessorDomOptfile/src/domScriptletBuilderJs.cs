/*
 * Emits JScript for a response function. OpenFunction starts a function that collects output in a
 * local res, the Append and If methods add statements at the current indent, and CloseFunction
 * returns res and closes the body. Calls must nest: each OpenIf is closed by CloseIf, with
 * OpenElseIf or OpenElse only in between, since these lower and raise the indent.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    //////////////////////////////////////////////////////////////////////
    public class domScriptletBuilderJs : domScriptletBuilderBase, IScriptletBuilder
    {
        public void OpenFunction(string a_sName)
        {
            m_sName = a_sName;
            m_sb.AppendLine();
            Append("function {0}()", m_sName);
            Append("{{");
            AddIndent();
            Append("var res = \"\";");
        }
        public void AppendResponse(string a_sId, bool a_bStandard)
        {
            // An empty id calls the response function without arguments; otherwise id 5, for
            // example, gives ("%br(5)%"). This text becomes part of the format string, so any
            // braces in it must be doubled.
            string sid = string.IsNullOrEmpty(a_sId) ? "()" : "(" + "\"" + "%br(" + a_sId + ")%" + "\"" + ")";
            if (a_bStandard)
                Append("res += StandardResponse" + sid + ";");
            else
                Append("res += AdvancedResponse" + sid + ";");
        }
        public void AppendCall(string a_sCall) { Append("res += " + a_sCall + ";"); }

        public void OpenIf(string a_sCondition) { Append("if ({0}) {{", a_sCondition); AddIndent(); }
        public void OpenElseIf(string a_sCondition) { RemoveIndent(); Append("}} else if ({0}) {{", a_sCondition); AddIndent(); }
        public void OpenElse() { RemoveIndent(); Append("}} else {{"); AddIndent(); }
        public void CloseIf() { RemoveIndent(); Append("}}"); }

        public void CloseFunction() { Append("return res;"); RemoveIndent(); Append("}}"); m_sName = ""; }
        /// <summary>
        /// Returns early but leaves the body open, so CloseFunction is still needed.
        /// </summary>
        public void Exit() { Append("return res;"); }
        public void Exit(string a_sValue) { Append("return {0};", a_sValue); }

        public void AppendDeclaration(string a_sName) { Append("var {0};", a_sName); }
        public void AppendDeclaration(string a_sName, string a_sValue) { Append("var {0} = {1};", a_sName, a_sValue); }
        public void AppendAssignment(string a_sName, string a_sValue) { Append("{0} = {1};", a_sName, a_sValue); }
        public void AppendAssignmentToObject(string a_sName, string a_sValue) { AppendAssignment(a_sName, a_sValue); }
        public virtual string GetCheckNotEmpty(string a_sExpression)
        {
            return GetBinaryExpression(a_sExpression, "!=", "null");
        }
    }
}
