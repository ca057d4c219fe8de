/*
 * Holds the Optfile's parameters as a named map and offers filtered views of them that are
 * evaluated lazily, plus a user-category parameter type. Most views run a predicate through the
 * protected Find iterator over Values, so they follow the order of Values and rescan the list each
 * time they are enumerated; User walks ByName instead. Accept drives a visitor through the list,
 * with a one-shot option to traverse ByName. GetPrototypedParam adds missing entries by cloning
 * factory prototypes, and the explicit IParameterListRO members give read-only callers the count,
 * lookup and key checks. domParameterUser always reports User type, User category and All table
 * usage, and visits its value between start and end callbacks.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// the domParameterList encapsulates a map of domParameter instances. In the Optfile 
    /// MACHN2 MC430-T and MACHN3 Trun430-T are both instances of a class domParameterAxis.
    /// </summary>
    public class domParameterList : 
                                    domNamedElementList<domParameterBase, domOptfile, IOptfileVisitor>,
                                    IParameterListRO
    {
        /// <summary>
        /// When true, the next Accept visits the entries through ByName instead of Values; it
        /// affects one traversal only.
        /// </summary>
        protected bool m_bSortingOnAccept;
        /// <summary>
        /// Constructor for a Parameter List
        /// </summary>
        public domParameterList() { }
        public bool SortingOnAccept { get { return m_bSortingOnAccept; } set { m_bSortingOnAccept = value; } }
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Children are visited and the end callback fires only when VisitParameterListStart
            // returns true; a false return skips the whole list, and the sorting flag then stays
            // set for the next call.
            if (a_visitor.VisitParameterListStart(this))
            {
                if (m_bSortingOnAccept)
                {
                    foreach (domParameterBase param in ByName.Values)
                    {
                        param.Accept(a_visitor);
                    }
                }
                else
                {
                    foreach (domParameterBase param in Values)
                    {
                        param.Accept(a_visitor);
                    }
                }
                // Reset after a traversal so that a later Accept falls back to Values unless
                // SortingOnAccept is set again.
                m_bSortingOnAccept = false;
                a_visitor.VisitParameterListEnd(this);
            }
        }
        /// <summary>
        /// Returns a deferred sequence: the criterion runs only as the caller enumerates, and each
        /// enumeration rescans the current contents.
        /// </summary>
        public IEnumerable<domParameterBase> Find(Predicate<domParameterBase> a_criterion)
        {
            return Find(this, a_criterion);
        }
        /// <summary>
        /// Takes any IMapList so callers can search a different view of the same entries, as User
        /// does with ByName.
        /// </summary>
        protected IEnumerable<domParameterBase> Find(IMapList<domParameterBase> a_list, Predicate<domParameterBase> a_criterion)
        {
            foreach (domParameterBase domParameterBase in a_list.Values)
            {
                if (a_criterion(domParameterBase))
                {
                    yield return domParameterBase;
                }
            }
        }
        public IEnumerable<domParameterAxis> Axes
        {
            get
            {
                // Filters on IsAxis and casts each match to domParameterAxis with as.
                foreach (domParameterBase domParameterBase in Find(a_parameter => a_parameter.IsAxis))
                {
                    yield return domParameterBase as domParameterAxis;
                }
            }
        }
        
        // Gets the domParameterAxis instance for a given global memory parameter (MACHN2).
        public domParameterAxis GetMachineParameterByAxis(Kinematics.IAxis a_axis)
        {
            //return null if no valid axis is found to avoid NullReferenceExceptions
            if (a_axis == null) { return null; }
            //go through all domParameterAxis instances and 
            //check if it fits the instance of Kinematics.Axis
            foreach (domParameterAxis domParameterBase in this.Axes)
            {
                // The match is by reference, because == on an interface type compares references;
                // an entry whose IsWorkplaneAxis is true is never returned even if its Axis
                // matches, and the first match in Values order wins.
                if (domParameterBase.Axis == a_axis && false == domParameterBase.IsWorkplaneAxis)
                {
                    return domParameterBase;
                }
            }
            return null;
        }

        public IEnumerable<domParameterBase> ParameterForTables
        {
            get
            {
                // Includes every parameter whose TableUsage is anything but None; domParameterUser
                // always reports All, so every user parameter appears here.
                foreach (domParameterBase domParameterBase in Find(a_parameter => a_parameter.TableUsage != eTableUsage.None))
                {
                    yield return domParameterBase;
                }
            }
        }
        public IEnumerable<domParameterBase> User
        {
            get
            {
                // Unlike the other views, this one enumerates ByName, so user parameters come out
                // in that view's order; Generic below is its complement but walks Values.
                foreach (domParameterBase domParameterBase in Find(ByName, a_parameter => a_parameter.IsUser))
                {
                    yield return domParameterBase;
                }
            }
        }
        public IEnumerable<domParameterBase> Generic
        {
            get
            {
                foreach (domParameterBase domParameterBase in Find(a_parameter => !a_parameter.IsUser))
                {
                    yield return domParameterBase;
                }
            }
        }
        /// <summary>
        /// Creates a parameter on demand: when the key is absent, the factory's prototype under
        /// that key is cloned and added, so repeated calls return the instance already stored in
        /// the list. A missing entry can only be created from a prototype registered under the same
        /// key, which ContainsPrototype checks.
        /// </summary>
        public domParameterBase GetPrototypedParam(string key)
        {
            if (!ContainsKey(key))
            {
                this.Add(key, Veltelio.Postprocessor.Dom.Fundamental.domFactory<domParameterFactory>.Instance.Prototypes[key].Clone() as domParameterBase);
            }
            return this[key];
        }

        protected override string DefaultName { get { return "User Parameter"; } }

        /// <summary>
        /// Checks the factory's prototype registry, not this list; it can return true while
        /// ContainsKey is still false, until GetPrototypedParam adds the entry.
        /// </summary>
        public bool ContainsPrototype(string key)
        {
            return Postprocessor.Dom.Fundamental.domFactory<domParameterFactory>.Instance.Prototypes.ContainsKey(key);
        }

        public IEnumerable<domParameterDrilling> Drillings
        {
            get
            {
                foreach (domParameterBase param in Find(a_parameter => a_parameter.IsDrilling))
                {
                    yield return param as domParameterDrilling;
                }
            }
        }

        public IEnumerable<domParameterBase> FindByCategory(eParameterCategory a_category)
        {
            return Find(a_parameter => a_parameter.Category == a_category);
        }

        public IEnumerable<domParameterBase> Coordinates
        {
            get
            {
                return Find(a_parameter => a_parameter.IsCoordinate);
            }
        }

        public IEnumerable<domParameterBase> FindByFormat(domFormat a_format)
        {
            return Find(a_parameter => a_parameter.Format == a_format);
        }

        public IEnumerable<domParameterBase> Uninitialised
        {
            get
            {
                return Find(a_parameter => !a_parameter.IsInitialised);
            }
        }

        /// <summary>
        /// Uses LINQ Where instead of Find, but is still deferred and follows Values order.
        /// </summary>
        public IEnumerable<domParameterBase> Initialised
        {
            get
            {
                return Values.Where(o => o.IsInitialised);
            }
        }

        /// <summary>
        /// Sorts ascending by the value's InitialisationOrder; OrderBy is stable, so equal orders
        /// keep Values order. Example: orders 3, -1 and 1 come out as -1, 1, 3, where -1 is the
        /// base value class's unset order.
        /// </summary>
        public IEnumerable<domParameterBase> InitialisedByOrder
        {
            get
            {
                return Initialised.OrderBy(o => o.ParameterValue.InitialisationOrder);
            }
        }

        public IEnumerable<domParameterBase> FindByValueType(eValueType a_valueType)
        {
            return Find(a_parameter => a_parameter.ParameterValue.Type == a_valueType);
        }

        #region ICloneable Members

        /// <summary>
        /// Delegates to domCloner.CloneMapList, passing the list type and its element type.
        /// </summary>
        public override object Clone()
        {
            return domCloner.CloneMapList<domParameterList, domParameterBase>(this);
        }

        #endregion

        public override eContext Context
        {
            get
            {
                return eContext.Parameter;
            }
        }

        /// <summary>
        /// Builds a fresh list on every get. Each machine rotary parameter is paired with its
        /// W-prefixed counterpart: 17 main pairs, MACHA to MACHT with the letters A to H and L to
        /// T, then 3 subpart pairs, 20 in all. Each lookup uses the indexer and as, so an entry
        /// that is not a domParameterAxis becomes null in its pair.
        /// </summary>
        public List<KeyValuePair<domParameterAxis, domParameterAxis>> RotaryAxesList
        {
            get
            {
                return new List<KeyValuePair<domParameterAxis, domParameterAxis>>
                    {
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHA"] as domParameterAxis,
                        this["WMACHA"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHB"] as domParameterAxis,
                        this["WMACHB"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHC"] as domParameterAxis,
                        this["WMACHC"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHD"] as domParameterAxis,
                        this["WMACHD"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHE"] as domParameterAxis,
                        this["WMACHE"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHF"] as domParameterAxis,
                        this["WMACHF"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHG"] as domParameterAxis,
                        this["WMACHG"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHH"] as domParameterAxis,
                        this["WMACHH"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHL"] as domParameterAxis,
                        this["WMACHL"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHM"] as domParameterAxis,
                        this["WMACHM"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHN"] as domParameterAxis,
                        this["WMACHN"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHO"] as domParameterAxis,
                        this["WMACHO"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHP"] as domParameterAxis,
                        this["WMACHP"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHQ"] as domParameterAxis,
                        this["WMACHQ"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHR"] as domParameterAxis,
                        this["WMACHR"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHS"] as domParameterAxis,
                        this["WMACHS"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["MACHT"] as domParameterAxis,
                        this["WMACHT"] as domParameterAxis),

                    // subpart axis
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["AMACHF"] as domParameterAxis,
                         this["WAMACHF"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["AMACHS"] as domParameterAxis,
                        this["WAMACHS"] as domParameterAxis),
                    new KeyValuePair<domParameterAxis, domParameterAxis>(this["AMACHT"] as domParameterAxis,
                        this["WAMACHT"] as domParameterAxis)
                    };
            }

        }

        #region IParameterListRO Members

        /// <summary>
        /// The explicit IParameterListRO members forward to the inherited Count, indexer and
        /// ContainsKey, so read-only callers see the same entries.
        /// </summary>
        int IParameterListRO.Count
        {
            get { return Count; }
        }

        IParameterRO IParameterListRO.Get(string key)
        {
            return this[key];
        }

        bool IParameterListRO.ContainsKey(string key)
        {
            return ContainsKey(key);
        }

        #endregion
    }


    /// <summary>
    /// The instances of this class represent any parameters which are not 
    /// associated with the local memory. E.g. CLRES - clearance.
    /// </summary>
    public class domParameterUser : domParameterBase,IParameterUserRO
    {
        /// <summary>
        /// Constructor using the string identifier and name and the NC block type of the parameter.
        /// </summary>
        /// <param name="a_sId">String identifier e.g. MACHN2 (this identifier is used in NC Blocks etc.)</param>
        /// <param name="a_sName">Unique name of this instance of domParameterUser </param>
        /// <param name="a_ncbType">NC block type of the parameter</param>
        public domParameterUser(string a_sId, string a_sName, eNcbType a_ncbType)
            : base(a_sId, a_sName, a_ncbType, "")
        {
            // Fixing the category makes FindByCategory with eParameterCategory.User return every
            // instance of this class.
            m_Category = eParameterCategory.User;
        }
        
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // The value is visited only when VisitParameterUserStart returns true, and
            // VisitParameterUserEnd is then called after it.
            if (a_visitor.VisitParameterUserStart(this))
            {
                m_ParameterValue.Accept(a_visitor);
                a_visitor.VisitParameterUserEnd(this);
            }
        }

        [Comparable]
        public override bool IsUser
        {
            get { return true; }
        }


        /// <summary>
        /// Depends only on ParameterValue.IsReal; the base value class returns false there, so only
        /// a value type that overrides IsReal enables incremental output.
        /// </summary>
        public override bool IsIncrementalSupported
        {
            get
            {
                return ParameterValue.IsReal;
            }
        }

        [Comparable]
        public override eParameterType Type
        {
            get
            {
                return eParameterType.User;
            }
        }
        public override object Clone()
        {
            // After the base clone, the value is replaced by its own clone, so the copy and the
            // original do not share one value object.
            domParameterUser user = base.Clone<domParameterUser>();
            user.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;
            return user;
        }

        /// <summary>
        /// Always All, which places every user parameter in ParameterForTables.
        /// </summary>
        public override eTableUsage TableUsage
        {
            get { return eTableUsage.All; }
        }
    }
}
