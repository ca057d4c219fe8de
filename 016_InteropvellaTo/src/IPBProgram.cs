namespace Interop.vellaTo
{
    /// <summary>
    /// Script object "program" of the engine.
    /// </summary>
    public interface IPBProgram
    {
    }
}
