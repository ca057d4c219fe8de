/*
 * Detects cyclic nesting among commands or among structures. It walks references depth first and
 * keeps a path of ids that starts at the container's owner. When a referenced id is already on the
 * path, it records the failure and throws. CheckCyclicalOccurrence picks the mode from the owner's
 * type, seeds the path and sets Context. The recursive walkers call CheckId before pushing each id
 * and pop it after its subtree. Success, WrongId and Context then describe the latest check.
 */
using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domBlockCyclicalOccurrenceChecker {
        //////////////////////////////////////////////////////////
        ////  Fields. Private.
        //////////////////////////////////////////////////////////

        private Veltelio.Postprocessor.Dom.Fundamental.eContext m_eContext;

        /// <summary>
        /// Reset to true at the start of each check and set false only by CheckId, right before it
        /// throws, so a caller that catches the exception can still read it.
        /// </summary>
        private bool   m_bSuccess   = true;
        /// <summary>
        /// Id of the item that closed the most recent cycle found.
        /// </summary>
        private string m_sWrongId   = string.Empty;





        //////////////////////////////////////////////////////////
        #region Class constructors and destructors
        //////////////////////////////////////////////////////////

        public domBlockCyclicalOccurrenceChecker() {
            return;
        }

        #endregion





        //////////////////////////////////////////////////////////
        #region Properties.
        //////////////////////////////////////////////////////////

        public bool Success {
            get { return m_bSuccess; }
        }

        public string WrongId {
            get { return m_sWrongId; }
        }

        public Veltelio.Postprocessor.Dom.Fundamental.eContext Context {
            get { return m_eContext; }
        }
        #endregion





        //////////////////////////////////////////////////////////
        #region Methods.
        //////////////////////////////////////////////////////////

        /// <summary>
        /// Process a list of blocks and a list of references.
        /// </summary>
        /// <param name="a_container">Container block list.</param>
        /// <param name="a_items">Blocks contained in the container block list.</param>
        public void CheckCyclicalOccurrence(IBlockAggregator a_container, IBlockAggregator a_items) {
            m_bSuccess = true;

            List<string> path = new List<string> ();

            // A command owner is checked only when the items are an IList<IBlockItem>. An owner
            // that is neither a command nor a domStructure leaves the path empty and checks
            // nothing, so Success stays true.
            if (a_container.Parent is ICommandRO) {
                if (a_items is IList<IBlockItem>) {
                    path.Add((a_container.Parent as Veltelio.Postprocessor.Dom.Fundamental.IIdentifiedRO).Id);
                    m_eContext = Veltelio.Postprocessor.Dom.Fundamental.eContext.Command;
                    this.CheckCyclicalRecursiveForCommand (path, a_items as IList<IBlockItem> );
                }
            } else if (a_container.Parent is domStructure) {
                path.Add((a_container.Parent as Veltelio.Postprocessor.Dom.Fundamental.IIdentifiedRO).Id);
                m_eContext = Veltelio.Postprocessor.Dom.Fundamental.eContext.Structure;
                this.CheckCyclicalRecursiveForStructure (path, a_items );
            }
        }

        /// <summary>
        /// Only domBlockNestedCommand items are followed, through the referenced command's Blocks.
        /// For example, if A nests B and B nests A, the path grows from [A] to [A, B], and checking
        /// A again throws with A's name.
        /// </summary>
        protected void CheckCyclicalRecursiveForCommand (List<string> a_path, IList<IBlockItem> a_items) {
            foreach (IBlockItem item in a_items) {
                if (item is domBlockNestedCommand) {
                    ICommandRO  command = (item as IBlockNestedCommandRO).Reference;
                    this.CheckId (command, a_path);
                    a_path.Add(command.Id);
                    this.CheckCyclicalRecursiveForCommand (a_path, command.Blocks );
                    // CheckId guarantees the id was not on the path before it was pushed, so this
                    // removes exactly that entry and restores the path for the next sibling.
                    a_path.Remove(command.Id);
                }
            }
        }

        /// <summary>
        /// Same walk as for commands, but it follows IBlockItemStructureRO references into each
        /// structure's Items.
        /// </summary>
        protected void CheckCyclicalRecursiveForStructure (List<string> a_path, IBlockAggregator a_items) {
            foreach (IBlockItem item in a_items.Items) {
                if (item is IBlockItemStructureRO) {
                    IStructureRO    structure = (item as IBlockItemStructureRO).Reference;
                    this.CheckId (structure, a_path);
                    a_path.Add(structure.Id);
                    this.CheckCyclicalRecursiveForStructure (a_path, structure.Items );
                    a_path.Remove(structure.Id);
                }
            }
        }

        /// <summary>
        /// The message format comes from a resource string chosen by the current context, filled
        /// with the item's Name rather than its Id. The exception ends the whole recursive walk at
        /// once.
        /// </summary>
        protected void CheckId (Veltelio.Postprocessor.Dom.Fundamental.INamedRO a_item, List<string> a_path) {
            if (a_path.Contains (a_item.Id)) {
                m_bSuccess = false;
                m_sWrongId = a_item.Id;
                string  format = CommonResources.Properties.Strings.sCyclicalNestingCommandErr;
                if (m_eContext == Veltelio.Postprocessor.Dom.Fundamental.eContext.Structure) {
                    format = CommonResources.Properties.Strings.sCyclicalNestingStructureErr;
                }
                throw new ApplicationException (string.Format (format, a_item.Name));
            }
        }

        #endregion
    }
}
