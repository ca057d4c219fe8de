namespace Interop.vellaTo
{
    /// <summary>
    /// Script object "Workplane" of the engine.
    /// </summary>
    public interface IPBWorkplane
    {
    }
}
