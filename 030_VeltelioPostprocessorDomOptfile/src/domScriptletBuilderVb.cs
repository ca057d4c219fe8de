/*
 * Emits VBScript for a response function, using the function's own name as its result variable.
 * Each call appends to it with Name = Name + call, and Exit(value) assigns before Exit Function.
 * Operators are translated to VBScript form and objects are assigned with Set. The indent rules
 * match the JScript builder, so OpenIf, OpenElseIf, OpenElse and CloseIf must stay balanced.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    //////////////////////////////////////////////////////////////////////
    public class domScriptletBuilderVb : domScriptletBuilderBase, IScriptletBuilder
    {
        public void OpenFunction(string a_sName)
        {
            m_sName = a_sName;
            m_sb.AppendLine();
            Append("Function {0}()", m_sName);
            AddIndent();
        }
        public void AppendResponse(string a_sId, bool a_bStandard)
        {
            // An empty id leaves the call without parentheses, as in StandardResponse; id 5 gives
            // StandardResponse("%br(5)%").
            string sid = string.IsNullOrEmpty(a_sId) ? "" : "(" + "\"" + "%br(" + a_sId + ")%" + "\"" + ")";
            if (a_bStandard)
                AppendCall("StandardResponse" + sid);
            else
                AppendCall("AdvancedResponse" + sid);
        }
        public void AppendCall(string a_sCall) { Append("{0} = {0} + {1}", m_sName, a_sCall); }

        public void OpenIf(string a_sCondition) { Append("If {0} Then", a_sCondition); AddIndent(); }
        public void OpenElseIf(string a_sCondition) { RemoveIndent(); Append("ElseIf {0} Then", a_sCondition); AddIndent(); }
        public void OpenElse() { RemoveIndent(); Append("Else"); AddIndent(); }
        public void CloseIf() { RemoveIndent(); Append("End If"); }

        public void CloseFunction() { RemoveIndent(); Append("End Function"); m_sName = ""; }
        public void Exit() { Append("Exit Function"); }
        public void Exit(string a_sValue) { Append("{0} = {1}", m_sName, a_sValue); Append("Exit Function"); }

        protected override string TranslateOperator(string a_sOperator)
        {
            // Only == and != are rewritten, to = and <>; all other operators pass through
            // unchanged.
            switch (a_sOperator)
            {
                case "==": return "=";
                case "!=": return "<>";
                default: return a_sOperator;
            }
        }

        public void AppendDeclaration(string a_sName) { Append("Dim {0}", a_sName); }
        /// <summary>
        /// The colon puts the declaration and the assignment on one line, as in Dim x : x = 1.
        /// </summary>
        public void AppendDeclaration(string a_sName, string a_sValue) { Append("Dim {0} : {0} = {1}", a_sName, a_sValue); }
        public void AppendAssignment(string a_sName, string a_sValue) { Append("{0} = {1}", a_sName, a_sValue); }
        public void AppendAssignmentToObject(string a_sName, string a_sValue) { Append("Set {0} = {1}", a_sName, a_sValue); }

        public virtual string GetCheckNotEmpty(string a_sExpression)
        {
            // The expression text appears twice, once for each check.
            return "(Not IsEmpty(" + a_sExpression + "))" + " And " + "(Not IsNull(" + a_sExpression + "))";
        }
    }
}
