/*
 * Holds a file's parameters keyed by name and offers filtered views of them. Every filter goes
 * through one lazy Find, which walks Values and yields the parameters a predicate accepts. Each
 * view is therefore worked out again whenever it is enumerated, and it reflects the list at that
 * moment. Accept drives a visitor through the list and then into each parameter, and Clone and
 * Context plug the list into the shared element framework.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterList : domNamedElementList<domParameterBase, domOptfile, IOptfileVisitor>
    {
        #region Methods

        /// <summary>
        /// Children are visited only when VisitStart returns true; on false both the parameters and
        /// VisitEnd are skipped.
        /// </summary>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                foreach (domParameterBase parameter in Values)
                {
                    parameter.Accept(a_visitor);
                }

                a_visitor.VisitEnd(this);
            }
        }

        public IEnumerable<domParameterBase> Find(Predicate<domParameterBase> a_criterion)
        {
            return Find(this, a_criterion);
        }

        /// <summary>
        /// An iterator: nothing runs until the caller enumerates, and the criterion is called once
        /// per parameter in Values order.
        /// </summary>
        protected IEnumerable<domParameterBase> Find(IMapList<domParameterBase> a_list, Predicate<domParameterBase> a_criterion)
        {
            foreach (domParameterBase parameter in a_list.Values)
            {
                if (a_criterion(parameter))
                {
                    yield return parameter;
                }
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// The as cast means a parameter that reports IsAxis but is not a domParameterAxis is
        /// yielded as null.
        /// </summary>
        public IEnumerable<domParameterAxis> Axes
        {
            get
            {
                foreach (domParameterBase parameter in Find(a_parameter => a_parameter.IsAxis))
                {
                    yield return parameter as domParameterAxis;
                }
            }
        }

        /// <summary>
        /// User and Generic split on IsUser, so each parameter lands in exactly one of the two.
        /// </summary>
        public IEnumerable<domParameterBase> User
        {
            get
            {
                foreach (domParameterBase parameter in Find(a_parameter => a_parameter.IsUser))
                {
                    yield return parameter as domParameterBase;
                }
            }
        }

        public IEnumerable<domParameterBase> Generic
        {
            get
            {
                foreach (domParameterBase parameter in Find(a_parameter => !a_parameter.IsUser))
                {
                    yield return parameter as domParameterBase;
                }
            }
        }

        public override domParameterBase this[string key]
        {
            get
            {
                return base[key];
            }
        }

        /// <summary>
        /// Same cast rule as Axes: a parameter with IsDrilling that is not a domParameterDrilling
        /// comes out as null.
        /// </summary>
        public IEnumerable<domParameterDrilling> Drillings
        {
            get
            {
                foreach (domParameterBase parameter in Find(a_parameter => a_parameter.IsDrilling))
                {
                    yield return parameter as domParameterDrilling;
                }
            }
        }

        #endregion Properties

        #region Methods

        public IEnumerable<domParameterBase> FindByCategory(eParameterCategory a_category)
        {
            return Find(a_parameter => a_parameter.Category == a_category);
        }

        #endregion Methods

        #region Properties

        public IEnumerable<domParameterBase> Coordinates
        {
            get
            {
                return Find(a_parameter => a_parameter.IsCoordinate);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Matches by reference, so a different domFormat object with the same content is not
        /// found.
        /// </summary>
        public IEnumerable<domParameterBase> FindByFormat(domFormat a_format)
        {
            return Find(a_parameter => object.ReferenceEquals(a_parameter.Format, a_format));
        }

        #endregion Methods

        #region Properties

        public IEnumerable<domParameterBase> Uninitialised
        {
            get
            {
                return Find(a_parameter => !a_parameter.IsInitialised);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads each parameter's ParameterValue.Type, so a duration value is found under its own
        /// type and not under Real.
        /// </summary>
        public IEnumerable<domParameterBase> FindByValueType(eValueType a_valueType)
        {
            return Find(a_parameter => a_parameter.ParameterValue.Type == a_valueType);
        }

        #endregion Methods

        #region Clone

        public override object Clone()
        {
            // Copying is handed to domCloner, which receives this list and the element type.
            return domCloner.CloneMapList<domParameterList, domParameterBase>(this);
        }

        #endregion Clone

        #region Properties

        public override eContext Context
        {
            get
            {
                return eContext.Parameter;
            }
        }

        #endregion Properties
    }
}
