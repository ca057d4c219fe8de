/*
 * Declares two views of a value holder in a block item. The writable one is a child of a
 * domBlockItemBase, accepts a block-item visitor and can be cloned. The COM-visible read-only one
 * drops the setters and adds a referenced parameter and an Id.
 */
using System;

using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public interface IParameterValueHolder:
        IChild<domBlockItemBase>,
        IAcceptor<IOptfileVisitorOfBlockItem>
        , ICloneable
    {
        bool IsNull{ get; }

        eParameterValueHolderType Type{ get; }

        object Value{ get; set; }

        object UiValue{ get; set; }
    }

    [ComVisible(true)]
    [Guid( "121D9A3C-0A3F-41C3-BF66-515598A47586" )]
    public interface IParameterValueHolderRO : IChildRO
    {
        bool IsNull{ get; }

        eParameterValueHolderType Type{ get; }

        object Value{ get; }

        IParameterRO Reference{ get; }

        string Id{ get; }
    }
}
