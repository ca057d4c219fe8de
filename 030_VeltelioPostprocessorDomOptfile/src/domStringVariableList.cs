/*
 * A keyed collection of string variables inside the option file. It visits each child between
 * start and end calls, reads by key or by enumeration position, and clones through domCloner.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domStringVariableList : domIdentifiedElementList<domStringVariable, domOptfile, IOptfileVisitor>, IStringVariableListRO
    {
        #region Overriden member functions of "domElement"
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitStringVariableListStart(this))
            {
                // Children are visited in the order Values enumerates them.
                foreach (domStringVariable child in Values)
                {
                    child.Accept(a_visitor);
                }

                a_visitor.VisitStringVariableListEnd(this);
            }
        }
        #endregion

        /// <summary>
        /// Walks Values counting positions and returns a clone of the match. An index outside the
        /// range, e.g. 3 with three entries or any negative number, returns a new variable with
        /// empty id and value instead of throwing.
        /// </summary>
        public domStringVariable get_from_position(int a_index)
        {
            int pos = 0;

            foreach (domStringVariable str_var in Values)
            {
                if (pos == a_index)
                    return (domStringVariable)str_var.Clone();
                pos++;
            }    

            return new domStringVariable("","");
        }

        #region domChildContext
        /// <summary>
        /// Context ths object  
        /// </summary>
        public override eContext Context
        {
            get
            {
                return eContext.StringVariable;
            }
        }
        #endregion

        #region IIdentifiedElementOrderedListRO
        public IStringVariableRO Get(string key)
        {
            // Lookup goes through the base indexer, so a missing key behaves as that indexer does.
            return this[key];
        }
        #endregion

        #region System.Object
        public override object Clone()
        {
            return domCloner.CloneMapList<domStringVariableList, domStringVariable>(this);
        }
        #endregion
    }
}
