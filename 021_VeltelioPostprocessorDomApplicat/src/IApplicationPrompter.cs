namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Represents application prompter.
    /// </summary>
    public interface IApplicationPrompter
    {
        #region methods

        /// <summary>
        /// Asks user whether he wants to overwrite output files or not.
        /// </summary>
        /// <param name="a_path">Path is used during prompting.</param>
        /// <param name="a_mode">Prompting mode that can be used in future actions after this prompting.</param>
        /// <returns>If true, overwrite output files. Otherwise, save them with unique name.</returns>
        bool IsOverwriteOutputFiles(string a_path, out ePromptingMode a_mode);

        /// <summary>
        /// Asks user whether he wants to remove function link or not.
        /// </summary>
        /// <param name="a_functionName">Function name used during prompting.</param>
        /// <returns>If true, remove function; otherwise, keep it.</returns>
        bool IsRemoveFunctionLink(string a_functionName);

        #endregion
    }
}
