namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Outcome of a text search: its type and, when successful, the selection of the match.
    /// </summary>
    public struct TextSearchResult
    {
        public eSearchResultType Type;
        public uicTextSelection Result;

        public TextSearchResult(eSearchResultType a_type, uicTextSelection a_result)
        {
            Type = a_type;
            Result = a_result;
        }
    }
}
