namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary>
    /// What a processing run makes of the CLDATA file.
    /// </summary>
    public enum ePostProcessingMode
    {
        /// <summary>
        /// NC program.
        /// </summary>
        ProcessNormal = 0,

        /// <summary>
        /// NC program and its debug file (output + ".dppdbg").
        /// </summary>
        ProcessDebug = 1,

        /// <summary>
        /// XML (CXM) file of the CLDATA file; the option file is not used.
        /// </summary>
        CreateXmlForCLDATAFile = 2,

        /// <summary>
        /// Name under which the application creates normal jobs.
        /// </summary>
        ForValidation = ProcessNormal,

        /// <summary>
        /// Name under which the application creates debug jobs.
        /// </summary>
        ForDebugViewing = ProcessDebug,

        /// <summary>
        /// Name under which the application creates CXM jobs.
        /// </summary>
        ForConverting = CreateXmlForCLDATAFile,
    }
}
