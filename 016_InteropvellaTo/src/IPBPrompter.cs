namespace Interop.vellaTo
{
    /// <summary>
    /// Script object "prompter" of the engine.
    /// </summary>
    public interface IPBPrompter
    {
    }
}
