namespace Veltelio.Postprocessor.Dom.Optfile {
  using Veltelio.Postprocessor.Dom.Fundamental;
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// A table column block item: caption, name, alignment, prefix and postfix, sort order, an
  /// output-total flag, and an IColumnValueHolder for its value.
  /// </summary>
  [ComVisible(true), Guid("57F7594F-D927-4901-81D3-2A949117B648")]
  public interface IColumnRO : IBlockItemRO, IChildRO
  {
    eHorisontalAlignment Alignment { get; }

    string Caption { get; }

    string Name { get; }

    bool OutputTotal { get; }

    string Postfix { get; }

    string Prefix { get; }

    IColumnValueHolder ValueHolder { get; }

    eSortBy SortBy { get; }
  }
}
