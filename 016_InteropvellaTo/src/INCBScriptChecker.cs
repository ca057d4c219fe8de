namespace Interop.vellaTo
{
    /// <summary>
    /// Syntax checker for option file scripts. CheckScript throws on an error; the details are
    /// then in ErrorMessage, ErrorLine and ErrorCol (0-based).
    /// </summary>
    public interface INCBScriptChecker
    {
        void CheckScript(string a_bstr_language, string a_bstr_text);

        string ErrorMessage { get; }

        int ErrorLine { get; }

        int ErrorCol { get; }
    }
}
