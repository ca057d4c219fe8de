namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;

  /// <summary>
  /// A cloneable parameter value holder whose parent is a domBlockItemBase. It adds an Id and a
  /// default column caption.
  /// </summary>
  public interface IColumnValueHolder : IChild<domBlockItemBase>, IChild, IChildRO, IAcceptor<IOptfileVisitorOfBlockItem>, ICloneable, IParameterValueHolder {
    string DefaultColumnCaption { get; }

    string Id { get; }
  }
}
