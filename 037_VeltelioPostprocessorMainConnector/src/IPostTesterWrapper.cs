namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// The post tester side of the connection: the connector's calls arrive here.
    /// </summary>
    public interface IPostTesterWrapper
    {
        bool FireIsReady(string a_sLibraryPath);
        void FireOnLoad();
        void FireOnClose();
        void FireOnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode);
        void FireOnError(int a_iErrorCode, string a_sDescription, int a_iStage);
        void FireOnMessage(int a_iErrorCode, string a_sDescription);
        void FireOnProgress(int a_iStep, int a_iTotal, int a_iStage);
    }
}
