namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A view that tells where its cursor is (the status bar shows line and column).
    /// </summary>
    public interface ISelectedPositionContainer
    {
        event guiOnSelectedPositionChanged OnSelectedPositionChanged;
    }
}
