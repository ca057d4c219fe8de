/*
 * Shared state for the scriptlet builders: a StringBuilder of generated lines, the current
 * function name and an indent level that is raised and lowered around nested blocks.
 */
using System.Text;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    //////////////////////////////////////////////////////////////////////
    public abstract class domScriptletBuilderBase
    {
        protected System.Text.StringBuilder m_sb = new System.Text.StringBuilder();
        protected string m_sName;
        protected int m_iIndent;

        protected void Append(string a_sLine, params string[] a_params)
        {
            // The line is padded by two spaces per indent level and then used as a format string,
            // so literal braces must be doubled. Example: at indent 2, x becomes four spaces
            // followed by x.
            m_sb.AppendLine(string.Format(a_sLine.PadLeft(a_sLine.Length + m_iIndent * 2), a_params));
        }

        protected void AddIndent() { m_iIndent++; }
        protected void RemoveIndent() { m_iIndent--; }
        public string Result { get { return m_sb.ToString(); } }

        public virtual string GetBinaryExpression(string a_sFirst, string a_sOperator, string a_sSecond)
        {
            return string.Format("{0} {1} {2}", a_sFirst, TranslateOperator(a_sOperator), a_sSecond);
        }

        public virtual string GetBinaryExpressionForParam(string a_sId, string a_sOperator, string a_sSecond)
        {
            // Example: id 7, operator == and 1 yield GetParam("%pr(7)%") == 1, before any operator
            // translation.
            return GetBinaryExpression("GetParam(" + "\"" + "%pr(" + a_sId + ")%" + "\"" + ")", a_sOperator, a_sSecond);
        }

        protected virtual string TranslateOperator(string a_sOperator)
        {
            return a_sOperator;
        }
    }

}
