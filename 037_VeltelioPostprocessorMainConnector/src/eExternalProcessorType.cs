namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Kind of processor the post tester runs: none, the current one in-process, or an installed
    /// older version through the connector, with the API generation the connector calls.
    /// </summary>
    /// <remarks>
    /// The ePT_* names are the kinds found by version; INSTALLED_V64 and EXTERNAL_V64 are the two
    /// processing modes of version 6.4 and later.
    /// </remarks>
    public enum eExternalProcessorType
    {
        NONE,
        CURRENT,
        INSTALLED_V58,
        INSTALLED_V60R,
        INSTALLED_V60,
        INSTALLED_V62,
        PreviewInit,
        PreviewInit2,
        PreviewCompetitiveInit,
        PreviewCompetitiveInitX64,
        INSTALLED_V64 = PreviewCompetitiveInit,
        EXTERNAL_V64 = PreviewCompetitiveInitX64,
        ePT_Current = CURRENT,
        ePT_VeryOld = INSTALLED_V58,
        ePT_RegisteredLib = INSTALLED_V60,
        ePT_WithBitnessFlag = INSTALLED_V62,
        ePT_Embedded = INSTALLED_V64
    }
}
