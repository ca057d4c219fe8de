using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Defines methods for visiting of block list elements
    /// </summary>
    [ComVisible(true)]
    [Guid("BF5C725C-BBA1-4b6b-9119-0082354B304D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOptfileVisitorOfBlockList:
        IOptfileVisitorOfBlockItem
    {
        /// <summary>
        /// Block lists use ordered array lists, since block order matters for output.
        /// </summary>
        bool VisitBlockListStart( IOptfileElementArrayListRO a_list );

        void VisitBlockListEnd( IOptfileElementArrayListRO a_list );

        /// <summary>
        /// Pairs with VisitBlockEnd; block items are reported between the two.
        /// </summary>
        bool VisitBlockStart( IBlockRO a_list );

        void VisitBlockEnd( IBlockRO a_list );

        /// <summary>
        /// Nested commands, tables and texts inside a block each have their own callback.
        /// </summary>
        void VisitBlockNestedCommand( IBlockNestedCommandRO a_item );

        void VisitBlockTable( IBlockTableRO a_item );

        void VisitBlockNestedText( IBlockNestedTextRO a_item );

        void VisitBlockDescription( IBlockDescriptionRO a_item );

        /// <summary>
        /// If, ElseIf, Else and EndIf markers are separate flat items. Visitors must track nesting
        /// themselves.
        /// </summary>
        void VisitBlockConditionMarkerIf( IBlockConditionMarkerIfRO a_item );

        void VisitBlockConditionMarkerElseIf( IBlockConditionMarkerElseIfRO a_item );

        void VisitBlockConditionMarkerElse( IBlockConditionMarkerElseRO a_item );

        void VisitBlockConditionMarkerEndIf( IBlockConditionMarkerEndIfRO a_item );

        /// <summary>
        /// Start of BlockItemList
        ///   but BlockItems inside are not visited
        /// </summary>
        bool VisitBlockItemListStart( IOptfileElementArrayListRO a_list );

        /// <summary>
        /// End of BlockItemList
        ///  but BlockItems inside are not visited
        /// </summary>
        void VisitBlockItemListEnd( IOptfileElementArrayListRO a_list );

        // -1- external visitor functions
        bool VisitColumnListStart( IOptfileElementArrayListRO a_list );

        // -2- external visitor functions
        void VisitColumnListEnd( IOptfileElementArrayListRO a_list );

        /// <summary>
        /// Called for a block with no content.
        /// </summary>
        void VisitBlockNull( IBlockRO a_item );
    }
}
