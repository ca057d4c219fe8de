namespace Interop.vellaTo
{
    /// <summary>
    /// Script object "activeTableObject" of the engine.
    /// </summary>
    public interface IPBParametrized
    {
    }
}
