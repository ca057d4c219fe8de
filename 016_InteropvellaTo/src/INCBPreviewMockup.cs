using System;

namespace Interop.vellaTo
{
    /// <summary>
    /// Preview of one option file: evaluates parameters, tables and formats without a CLDATA file.
    /// </summary>
    public interface INCBPreviewMockup
    {
        void SetParameter(string a_sId, object a_value);

        void SetToolParameter(string a_sId, object a_value);

        void SetToolpathParameter(string a_sId, object a_value);

        string PreviewResponse(string a_sId, bool a_bValue);

        string PreviewTable(string a_sId);

        string PreviewParameter(string a_sId, object a_value);

        string FormatDateTime(DateTime a_value, string a_sFormat);

        string FormatDuration(int a_iValue, string a_sFormat);
    }
}
