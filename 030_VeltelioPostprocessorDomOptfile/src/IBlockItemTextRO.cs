namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Extends IBlockItemRO with literal Text, its dependency and links, and a Translate flag for a
    /// text block item.
    /// </summary>
    [ComVisible(true), Guid("2B1B790B-026F-4171-BDFE-11657487BBC4")]
    public interface IBlockItemTextRO : IBlockItemRO, IChildRO
    {

        eDependency Dependency { get; }

        domLinkList Links { get; }

        string Text { get; }

        bool Translate { get; }
    }
}
