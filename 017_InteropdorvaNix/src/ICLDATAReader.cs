namespace Interop.dorvaNix
{
    /// <summary>
    /// CLDATA reader: reads a CLDATA file record by record and drives the NC program builder
    /// given as a_punk_builder.
    /// </summary>
    public interface ICLDATAReader
    {
        void ReadCLDATA(string a_bstr_cldata, int a_i_output_mode, object a_punk_builder);

        void SetProperty(uint a_u_property, object a_vt_value);

        void Terminate();
    }
}
