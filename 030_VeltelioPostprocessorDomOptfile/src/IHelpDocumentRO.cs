namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Представляет help-документ, прилагаемый к файлу постпроцессора.
  /// </summary>
  [ComVisible(true), Guid("69d7970d-a0d4-410c-8631-4ea7ae4312b4")]
  public interface IHelpDocumentRO : INamedRO, IIdentifiedRO {
    /// <summary>
    /// The document content as HTML text.
    /// </summary>
    string HtmlText {
      get;
    }
  }
}
