namespace Interop.vellaTo
{
    /// <summary>
    /// NC program builder: takes the option file, the NC file and the run settings; the CLDATA
    /// reader then drives it record by record.
    /// </summary>
    public interface IPBProgramBuilderNC
    {
        void SetParameter(string a_bstr_id, object a_vt_value);

        void SetOptionFile(object a_optfile);

        void SetNCFileExplicit(string a_bstr_file_name);

        void SetProperty(string a_sName, object a_value);
    }
}
