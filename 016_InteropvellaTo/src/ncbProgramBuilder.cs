namespace Interop.vellaTo
{
    /// <summary>
    /// Coclass interface of ncbProgramBuilderClass.
    /// </summary>
    public interface ncbProgramBuilder : IPBProgramBuilderNC
    {
    }
}
