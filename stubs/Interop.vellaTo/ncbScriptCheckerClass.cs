// Stand-in for the native engine: the script checker COM server (ncbScriptCheckerClass). The
// native engine is a host these machines lack. JScript text is parsed by the Esprima package; a
// syntax error is thrown, its description, 0-based line and column kept. Scripts of other
// languages (VBScript) are not checked: they pass and no error is reported.
namespace Interop.vellaTo
{
    public class ncbScriptCheckerClass : INCBScriptChecker
    {
        private string m_errorMessage = string.Empty;
        private int m_errorLine;
        private int m_errorCol;

        public void CheckScript(string a_bstr_language, string a_bstr_text)
        {
            m_errorMessage = string.Empty;
            m_errorLine = m_errorCol = 0;
            if (a_bstr_language != "JScript")
            {
                return;
            }
            try
            {
                new Esprima.JavaScriptParser().ParseScript(a_bstr_text);
            }
            catch (Esprima.ParserException e)
            {
                m_errorMessage = e.Description;
                m_errorLine = e.LineNumber - 1;
                m_errorCol = e.Column - 1;
                throw;
            }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
        }

        public int ErrorLine
        {
            get { return m_errorLine; }
        }

        public int ErrorCol
        {
            get { return m_errorCol; }
        }
    }
}
