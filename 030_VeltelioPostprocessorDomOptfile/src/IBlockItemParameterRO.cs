/*
 * Exposes the settings of a parameter block item: the referenced IParameterRO, its value holder,
 * links, coordinate system, incrementality, dependency, prefix and postfix text, and a Translate
 * flag, on top of IBlockItemRO.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("90BA6B96-F20D-4708-9D70-42DE0FC6C6C8")]
    public interface IBlockItemParameterRO : IBlockItemRO, IChildRO
    {
        eCoordinateSystem CoordinateSystem { get; }

        eDependency Dependency { get; }

        domLinkList Links { get; }

        eOutputNext OutputNext { get; }
        
        IParameterValueHolderRO ValueHolder { get; }

        IParameterRO Reference { get; }

        eIncrementality Incremental { get; }

        string Prefix { get; }

        string Postfix { get; }

        bool Translate { get; }
    }
}
