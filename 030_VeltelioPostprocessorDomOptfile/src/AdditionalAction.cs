namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Представляет делегат для дополнительного действия.
    /// </summary>
    public delegate void AdditionalAction();
}
