namespace Interop.pmpCore48
{
    /// <summary>
    /// Interface of the 4.8 NC core: takes the option file text and the NC file; the 4.8
    /// translator then drives it record by record.
    /// </summary>
    public interface IpmpCoreLink48
    {
        int SetOptionFileText(string a_bstr_text);

        void SetNCFileExplicit(string a_bstr_file_name);

        void TerminateProcessing(int a_i_timeout = 1000);

        void Break();
    }
}
