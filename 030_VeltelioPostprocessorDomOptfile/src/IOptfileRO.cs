using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Kinematics;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Read-only version of Optfile (postprocessor definition file)
    /// </summary>
    [ComVisible(true)]
    [Guid("64E563EB-00C9-4c89-A6A1-38AC961B4A7C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOptfileRO
    {
        /// <summary>
        /// Provides support for Visitor pattern
        /// </summary>
        /// <param name="a_reader">Visitor or Iterator</param>
        void Accept(IOptfileVisitor a_reader);

        /// <summary>
        /// Identifier of this definition file; it is exposed separately from Name, which is the
        /// display label.
        /// </summary>
        string Id{ get; }

        /// <summary>
        /// Display name of the definition file.
        /// </summary>
        string Name{ get; }

        /// <summary>
        /// Each section below has a matching Visit method in IOptfileVisitor, which is how Accept
        /// walks it.
        /// </summary>
        IInfoRO Info{ get; }

        IGeneralRO General{ get; }

        ICannedCyclesRO CannedCycles{ get; }

        IAccRO ACC{ get; }

        IArcsSplinesRO ArcsSplines{ get; }

        IMultiaxisRO Multiaxis{ get; }

        IRetractReconfigureRO RetractReconfigure{ get; }

        /// <summary>
        /// The kinematics section is walked through the kinematics visitor interfaces that
        /// IOptfileVisitor inherits.
        /// </summary>
        IKinematicsRO Kinematics{ get; }

        /// <summary>
        /// Parameters are looked up by string key through IParameterListRO.
        /// </summary>
        IParameterListRO Parameters{ get; }

        ICommandListRO Commands{ get; }

        /// <summary>
        /// Returns xml access mode regarding what is in XML
        /// </summary>
        eAccessToXml AppropriateXmlAccess{ get; }

        /// <summary>
        /// Character substitutions have their own Start/End/item visitor methods rather than the
        /// generic map-list ones.
        /// </summary>
        ICharacterSubstitutionListRO CharacterSubstitutions{ get; }

        /// <summary>
        /// Satellite check
        /// </summary>
        bool IsSatellite{ get; }

        /// <summary>
        /// String variables list object
        /// </summary>
        IStringVariableListRO StringVariableList { get; }

        /// <summary>
        /// Debug Tooltips list object
        /// </summary>
        IDebugTooltipListRO DebugTooltipParameters { get; }
        
        /// <summary>
        /// New optfile save type
        /// </summary>
        bool MergeOutputWithParent { get; }

        /// <summary>
        /// File created by version (not written to file)
        /// </summary>
        string FileCreatorVersion { get; }
    }
}
