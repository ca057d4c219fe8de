/*
 * Keyed collection of runtime events, looked up by identifier. Accept visits every event between a
 * start and an end call. The explicit IOptfileElementMapListRO members forward to the typed
 * indexer and ContainsKey, giving untyped read-only access.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Represents ArrayList of RunTimeEvent elements
    /// </summary>
    public class domRunTimeEventList : domIdentifiedElementList<domRunTimeEvent, domOptfile, IOptfileVisitor>,
        IOptfileElementMapListRO
    {
        #region implementing domElement
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Events and the end call are visited only when the start call returns true.
            if (a_visitor.VisitRunTimeEventListStart(this))
            {
                // Iterates Values, so visit order follows the underlying map's value enumeration.
                foreach (domRunTimeEvent item in this.Values)
                {
                    item.Accept(a_visitor);
                }
                a_visitor.VisitRunTimeEventListEnd(this);
            }
        }
        #endregion

        #region implementing domElement<domRunTimeEventList,IOptfileVisitor>
        /// <summary>
        /// Clone command list
        /// </summary>
        /// <returns>clone object</returns>
        public override object Clone()
        {
            // Uses the map-list cloner, the keyed counterpart of the array-list cloning in
            // domRevisionList.
            return domCloner.CloneMapList<domRunTimeEventList, domRunTimeEvent>(this);
        }
        #endregion

        #region  implementing domElement
        public override eContext Context
        {
            get { return eContext.RunTimeEvent; }
        }
        #endregion
        #region IOptfileElementMapListRO Members
        /// <summary>
        /// Read Only Indexer
        /// </summary>
        ///<value>
        ///by id
        ///</value>
        object IOptfileElementMapListRO.this[string key]
        {
            // Forwards to the typed indexer and returns the event as object.
            get { return this[key]; }
        }


        bool IOptfileElementMapListRO.ContainsKey(string key)
        {
            // Forwards to the typed map's key check.
            return this.ContainsKey(key);
        }
        #endregion

        
    }
}
