namespace Interop.vellaTo
{
    /// <summary>
    /// Script object "core" of the engine.
    /// </summary>
    public interface INCBCore
    {
    }
}
