/*
 * Read-only view of a parameter value: its initialisation data (notes, order, type, initial and
 * default values), plus type flags such as IsInteger, IsReal, IsString and IsGroup. These flags
 * match the value-type callbacks of the optfile visitor, and Parent links back to the owning
 * parameter.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("9D4CD72A-33DA-4628-9039-EBFD6A49FFA6")]
    public interface IParameterValueRO
    {
        string InitialisationNotes{ get; }

        int InitialisationOrder{ get; }

        eInitialisationType InitialisationType{ get;  }

        object InitialValue{ get; }

        bool IsDuration{ get; }

        bool IsEmpty{ get; }

        bool IsGroup{ get; }

        bool IsInitialised{ get; }

        bool IsInteger{ get; }

        bool IsNull{ get; }

        bool IsReal{ get; }

        bool IsString{ get; }

        bool FirstOutput{ get; }

        eValueType Type{ get; }

        string UiName{ get; }

        IParameterRO Parent{ get; }

        object DefaultValue { get; }
    }
}
