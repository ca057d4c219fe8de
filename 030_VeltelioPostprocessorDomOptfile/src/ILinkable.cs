namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Интерфейс для сущностей, поддерживающих ссылки
  /// </summary>
  public interface ILinkable
  {
    /// <summary>
    /// Readable and writable, so a whole list can be replaced.
    /// </summary>
    domLinkList Links { get; set; }
  }
}
