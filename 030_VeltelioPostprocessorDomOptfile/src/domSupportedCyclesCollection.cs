/*
 * Holds one supported flag per canned cycle type under a canned-cycles parent. Changing a flag
 * raises a cycle-specific notification and then a machine-settings notification. Clones copy the
 * flags into a fresh dictionary but no parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domSupportedCyclesCollection : domElement<domCannedCycles, IOptfileVisitor>, ISupportedCyclesCollectionRO
    {
        /// <summary>
        /// One entry per eCycleType once built by the public constructor; the indexer expects the
        /// key to exist.
        /// </summary>
        private Dictionary<eCycleType, bool> m_values = new Dictionary<eCycleType, bool>();

        #region Construction
        private domSupportedCyclesCollection()
        {
        }

        /// <summary>
        /// Seeds every enum value with false so later indexer reads find each key.
        /// </summary>
        public domSupportedCyclesCollection(domCannedCycles a_parent)
        {
            Parent = a_parent;

            Array values = Enum.GetValues(typeof(eCycleType));
            foreach (eCycleType type in values)
            {
                m_values.Add(type, false);
            }
        }

        /// <summary>
        /// Used by Clone; copies the pairs into this instance's own dictionary and leaves Parent
        /// unset.
        /// </summary>
        private domSupportedCyclesCollection(Dictionary<eCycleType, bool> a_values)
        {
            foreach(KeyValuePair<eCycleType, bool> pair in a_values)
                m_values[pair.Key] = pair.Value;
        }
        
        #endregion

        #region Properties
        public bool Any { get
                          {
                              // True when at least one cycle type is enabled; false for an
                              // all-false or empty map.
                              return   m_values.Any( o => o.Value );
                          }
        }
        
        /// <summary>
        /// Returns the live dictionary, so writes through it skip the change notifications.
        /// </summary>
        public Dictionary<eCycleType, bool> Values { get{ return m_values; } }
        #endregion

        #region ISupportedCyclesCollectionRO
        public bool this[eCycleType a_key]
        {
            get
            {
                return m_values[a_key];
            }

            set
            {
                // The comparison also reads the key, so an unknown key throws
                // KeyNotFoundException. An unchanged value raises nothing.
                if(m_values[a_key] != value)
                {
                    m_values[a_key] = value;
                    // Specific cycle change first, then the general machine-settings notice.
                    Notify(CreateNotification(eAction.SupportedCyclesChange, a_key, value));
                    Notify(eAction.MachineSettingsChange);
                }
            }
        }

        public int Count
        {
            get
            {
                return m_values.Count;
            }
        }
        #endregion

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitSupportedCycles(this);
        }
        #endregion

        #region IIdentifiedElement
        public override eContext Context
        {
            get
            {
                return eContext.SupportedCycle;
            }
        }
        #endregion

        #region System.Object
        /// <summary>
        /// Clones this instance.
        /// </summary>
        public override object Clone()
        {
            // The clone is a separate dictionary holding the same flags, without the parent link.
            return new domSupportedCyclesCollection(m_values);
        }
        #endregion
    }
}
