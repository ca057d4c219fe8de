// Stand-in for the native engine: the script checker COM server (ncbScriptCheckerClass). The
// native engine is a host these machines lack; no script is checked, so every script passes and
// no error is reported.
namespace Interop.vellaTo
{
    public class ncbScriptCheckerClass : INCBScriptChecker
    {
        public void CheckScript(string a_bstr_language, string a_bstr_text)
        {
        }

        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        public int ErrorLine
        {
            get { return 0; }
        }

        public int ErrorCol
        {
            get { return 0; }
        }
    }
}
