namespace Veltelio.Postprocessor.Dom.Application
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents parser provider for session.
    /// </summary>
    public interface IParserProviderSession : IParserProviderOptfile
    {
        #region methods

        /// <summary>
        /// Parses cldata file.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfCldataFile(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses output file.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfOutputFile(IEnumerator<string> a_strings);

        #endregion
    }
}
