/*
 * Declares the callbacks a visitor receives while walking a read-only optfile; IOptfileRO.Accept
 * takes such a visitor. It merges the block-list, block-item and kinematics visitor interfaces, so
 * one implementer has to handle every element kind. Compound elements such as the optfile, lists,
 * commands, parameters, structures, tables and scripts get a paired Start method, which returns
 * bool, and an End method. Leaf elements and some whole sections get one call each.
 */
using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Defines methods for big optfile element visitors
    /// </summary>
    [ComVisible(true)]
    [Guid("B3ABB70F-6B27-488a-AF04-3FE5639B8545")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOptfileVisitor:
        IOptfileVisitorOfBlockList,
        IOptfileVisitorOfBlockItem,
        IKinematicsWithAxesOrderVisitor,
        IKinematicsVisitor
    {
        /// <summary>
        /// VisitOptfileStart and VisitOptfileEnd take the same IOptfileRO, which exposes Info,
        /// General, Parameters, Commands and the other sections that have callbacks below.
        /// </summary>
        void VisitOptfileEnd( IOptfileRO a_optfile );
        bool VisitOptfileStart( IOptfileRO a_optfile );

        /// <summary>
        /// Commands come in two kinds with separate pairs, generic (ICommandGenericRO) and user
        /// (ICommandUserRO); their list uses IOptfileElementMapListRO, the type shared with the
        /// format, structure, table, text and help lists.
        /// </summary>
        void VisitCommandGenericEnd( ICommandGenericRO a_cmd );
        bool VisitCommandGenericStart( ICommandGenericRO a_cmd );

        void VisitCommandListEnd( IOptfileElementMapListRO a_list );
        bool VisitCommandListStart( IOptfileElementMapListRO a_list );

        void VisitCommandUserEnd( ICommandUserRO a_cmd );
        bool VisitCommandUserStart( ICommandUserRO a_cmd );

        /// <summary>
        /// The ACC, arcs/splines, general, multiaxis and retract/reconfigure sections each arrive
        /// whole in one call, matching the IOptfileRO properties of the same names; no End call
        /// pairs with them.
        /// </summary>
        void VisitAcc( IAccRO a_obj );

        void VisitArcsSplines( IArcsSplinesRO a_obj );

        // processing of whole obj is enclosed in visitor functions for ease of access by management code (eg. NodeVisitor is based on this assumption)
        bool VisitCannedCyclesStart( ICannedCyclesRO a_obj );
        /// <summary>
        /// Canned cycles, unlike the single-call sections, get a Start/End pair, and drilling data
        /// has its own pair.
        /// </summary>
        void VisitCannedCyclesEnd( ICannedCyclesRO a_obj );

        bool VisitDrillingStart( IDrillingRO a_obj );

        void VisitDrillingEnd( IDrillingRO a_obj );

        void VisitGeneral( IGeneralRO a_obj );

        void VisitMultiaxis( IMultiaxisRO a_obj );

        void VisitRetractReconfigure( IRetractReconfigureRO a_obj );

        void VisitFormat( IFormatRO a_format );

        void VisitFormatUnitDependentPart( IFormatUnitDependentPartRO a_obj );

        void VisitFormatListEnd( IOptfileElementMapListRO a_list );

        bool VisitFormatListStart( IOptfileElementMapListRO a_list );

        void VisitInfoEnd( IInfoRO a_info );

        bool VisitInfoStart( IInfoRO a_info );

        /// <summary>
        /// Each parameter kind gets its own pair: drilling, axis, rotary axis, generic and user.
        /// IParameterRotaryAxisRO derives from IParameterAxisRO, so both axis pairs can accept a
        /// rotary axis, and the caller chooses which one it gets.
        /// </summary>
        void VisitParameterDrillingEnd( IParameterDrillingRO a_param );

        bool VisitParameterDrillingStart( IParameterDrillingRO a_param );

        void VisitParameterAxisEnd( IParameterAxisRO a_param );

        bool VisitParameterAxisStart( IParameterAxisRO a_param );

        void VisitParameterRotaryAxisEnd( IParameterRotaryAxisRO a_param );

        bool VisitParameterRotaryAxisStart( IParameterRotaryAxisRO a_param );

        void VisitParameterGenericEnd( IParameterGenericRO a_param );

        bool VisitParameterGenericStart( IParameterGenericRO a_param );

        // one state
        void VisitGroupState( IGroupStateRO a_state );

        /// <summary>
        /// Takes the same IGroupStateRO type as VisitGroupState, so only the method that is called
        /// separates a protected state from an ordinary one.
        /// </summary>
        void VisitGroupStateProtected( IGroupStateRO a_state );

        void VisitParameterListEnd( IParameterListRO a_list );

        bool VisitParameterListStart( IParameterListRO a_list );

        void VisitParameterUserEnd( IParameterUserRO a_param );

        bool VisitParameterUserStart( IParameterUserRO a_param );

        /// <summary>
        /// Values are split by type: duration, date, time, integer, real, string and null values
        /// each take a plain IParameterValueRO. Groups get a Start/End pair with
        /// IParameterValueGroupRO, which adds their States.
        /// </summary>
        void VisitParameterValueDuration( IParameterValueRO a_valueHolder );

        void VisitParameterValueDate( IParameterValueRO a_valueHolder );

        void VisitParameterValueTime( IParameterValueRO a_valueHolder );

        void VisitParameterValueGroupEnd( IParameterValueGroupRO a_valueHolder );

        bool VisitParameterValueGroupStart( IParameterValueGroupRO a_valueHolder );

        void VisitParameterValueInteger( IParameterValueRO a_valueHolder );

        void VisitParameterValueReal( IParameterValueRO a_valueHolder );

        void VisitParameterValueString( IParameterValueRO a_valueHolder );

        void VisitParameterValueNull( IParameterValueRO a_valueHolder );

        void VisitProtection( IProtectionRO a_protection );

        // -1- visitor function
        bool VisitRevisionListStart( IOptfileElementArrayListRO a_list );

        // -2- visitor function
        void VisitRevisionListEnd( IOptfileElementArrayListRO a_list );

        /// <summary>
        /// In this interface, only the revision list is passed as IOptfileElementArrayListRO; each
        /// entry arrives as one IRevisionRO.
        /// </summary>
        void VisitRevision( IRevisionRO a_revision );

        bool VisitScriptStart( IScriptRO a_script );

        void VisitScriptEnd( IScriptRO a_script );

        void VisitStructureListEnd( IOptfileElementMapListRO a_list );

        bool VisitStructureListStart( IOptfileElementMapListRO a_list );

        void VisitStructureEnd( IStructureRO a_struct );

        bool VisitStructureStart( IStructureRO a_struct );

        // -1- external visitor function
        void VisitTableListEnd( IOptfileElementMapListRO a_tableList );

        // -2- external visitor function
        bool VisitTableListStart( IOptfileElementMapListRO a_tableList );

        // -1- external visitor function
        void VisitTableEnd( ITableRO a_table );

        // -2- external visitor function
        bool VisitTableStart( ITableRO a_table );

        // -1- external visitor function
        bool VisitTextListStart( IOptfileElementMapListRO a_textList );

        // -2- external visitor function
        void VisitTextListEnd( IOptfileElementMapListRO a_textList );

        bool VisitTextStart( ITextRO a_text );

        void VisitTextEnd( ITextRO a_text );

        // help
        bool VisitHelpDocumentListStart( IOptfileElementMapListRO a_helpDocumentList );

        void VisitHelpDocumentListEnd( IOptfileElementMapListRO a_helpDocumentList );

        void VisitHelpDocument( IHelpDocumentRO a_helpDocument );

        // -1- external visitor function
        bool VisitHelpImageListStart( IOptfileElementMapListRO a_helpImageList );

        // -2- external visitor function
        void VisitHelpImageListEnd( IOptfileElementMapListRO a_helpImageList );

        void VisitHelpImage( IHelpImageRO a_helpImage );

        // help - end

        void VisitFunctionListEnd( IOptfileElementMapListRO a_list );

        bool VisitFunctionListStart( IOptfileElementMapListRO a_list );

        void VisitFunction( IFunctionRO a_item );

        void VisitCharacterSubstitution( ICharacterSubstitutionRO a_item );

        bool VisitCharacterSubstitutionListStart( ICharacterSubstitutionListRO a_list );

        void VisitCharacterSubstitutionListEnd( ICharacterSubstitutionListRO a_list );

        bool VisitRunTimeEventListStart( IOptfileElementMapListRO a_list );

        void VisitRunTimeEventListEnd( IOptfileElementMapListRO a_list );

        void VisitRunTimeEvent( IRunTimeEventRO a_item );

        /// <summary>
        /// The argument is one IStringVariableRO, with an Id and a Value, not the list its name
        /// suggests; the list has its own pair typed IStringVariableListRO.
        /// </summary>
        void VisitStringVariable( IStringVariableRO a_list );

        bool VisitStringVariableListStart( IStringVariableListRO a_list );

        void VisitStringVariableListEnd( IStringVariableListRO a_list );

        /// <summary>
        /// Receives the whole collection once; indexing it by an eCycleType yields a bool for that
        /// cycle type.
        /// </summary>
        void VisitSupportedCycles( ISupportedCyclesCollectionRO a_obj );

        void VisitDebugTooltipList( IDebugTooltipListRO a_obj );

        /// <summary>
        /// Translation lists get a pair with ITranslationListRO, and each ITranslationRO gets a
        /// single call.
        /// </summary>
        bool VisitTranslationListStart( ITranslationListRO a_list );

        void VisitTranslationListEnd( ITranslationListRO a_list );

        void VisitTranslation( ITranslationRO a_obj );
    }
}
