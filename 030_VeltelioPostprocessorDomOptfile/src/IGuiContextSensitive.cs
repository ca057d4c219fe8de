namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Интерфейс для сущностей, поведение которых зависит от выполняемой среды
  /// </summary>
  public interface IGuiContextSensitive
  {
    /// <summary>
    /// Выполняемая среда
    /// </summary>
    eGuiContext GuiContext { get; set; }
  }
}
