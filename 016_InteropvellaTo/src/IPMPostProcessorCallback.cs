namespace Interop.vellaTo
{
    /// <summary>
    /// Callback object handed to the post-processor; it receives the events of a run together
    /// with the stage that raised them.
    /// </summary>
    public interface IPMPostProcessorCallback
    {
        void OnProgress(int a_iStep, int a_iTotal, int a_iStage);

        void OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode);

        void OnError(int a_iErrorCode, string a_sDescription, int a_iStage);

        void OnMessage(int a_iErrorCode, string a_sDescription);

        void OnCompletedPartial(int a_iPartialNumber, string a_sFileName);
    }
}
