namespace Interop.vellaTo
{
    /// <summary>
    /// Event interface of the post-processor; same events as <see cref="IPMPostProcessorCallback"/>.
    /// </summary>
    public interface IPMPostProcessorEvents
    {
        void OnProgress(int a_iStep, int a_iTotal, int a_iStage);

        void OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode);

        void OnError(int a_iErrorCode, string a_sDescription, int a_iStage);

        void OnMessage(int a_iErrorCode, string a_sDescription);

        void OnCompletedPartial(int a_iPartialNumber, string a_sFileName);
    }
}
