namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Specifies the response to use for overwrite prompts for the outputting of secondary files
    /// </summary>
    public enum ePromptingMode
    {
        /// <summary>
        /// Prompt the user for each duplicate file (as per user preference setting)
        /// </summary>
        Prompt = 0,
        /// <summary>
        /// Overwrite existing duplicate files without prompting
        /// </summary>
        YesForAll = 1,
        /// <summary>
        /// Don't overwrite existing duplicate files without prompting
        /// </summary>
        NoForAll = 2
    }
}
