namespace Veltelio.Postprocessor.Dom.Optfile.JScriptExpression
{
  /// <summary>Counts the syntax errors the expression parser finds</summary>
  public class Errors
  {
    /// <summary>Number of errors found so far</summary>
    public int count = 0;
  }
}
