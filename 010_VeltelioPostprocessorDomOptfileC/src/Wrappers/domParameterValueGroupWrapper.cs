/*
 * Presents a group parameter value to the optfile comparer as a list of its states, each wrapped
 * in domGroupStateWrapper and sorted by Id. Each state is matched across files by its Id, and its
 * Value is the part that is compared and merged. Copy writes a state into another optfile, found
 * by its parameter's name. Remove deletes a state through the modification manager.
 */
using System.Linq;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    public class domParameterValueGroupWrapper : domWrapperList<domParameterValueGroupWrapper.domGroupStateWrapper>
    {
        #region Wrappers
        [AllowMerge]
        public class domGroupStateWrapper : domWrapperBase
        {
            #region Fields
            private domGroupState m_obj;
            #endregion
            #region Constructors
            public domGroupStateWrapper(domGroupState a_obj)
            {
                m_obj = a_obj;
            }
            #endregion
            #region Properties
            [Comparable]
            [ListElementIdentifier]
            public string Id { get { return m_obj.Id; } }
            [Comparable]
            [ItemValue]
            [AllowMerge]
            public string Value { get { return m_obj.Value; } }
            #endregion
            #region Methods
            /// <summary>
            /// Merge is allowed whenever an opposite object exists, whatever the property or value;
            /// with no counterpart it returns false.
            /// </summary>
            public override bool IsMergeAvailable(domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value)
            {
                if (a_oppositeObject == null)
                    return false;
                return true;
            }
            /// <summary>
            /// The owning parameter is found three Parent steps up from the state, and its Name is
            /// looked up in the target file. If the target file has no parameter of that name,
            /// nothing happens.
            /// </summary>
            public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
            {
                if (a_optfile.Parameters.ByName.ContainsKey(m_obj.Parent.Parent.Parent.Name))
                {
                    domGroupStateList list = (a_optfile.Parameters.ByName[m_obj.Parent.Parent.Parent.Name].ParameterValue as domParameterValueGroup).States;
                    // A state with the same Id is only given this Value; otherwise a new state
                    // carrying both Id and Value is added under the parameter name.
                    if (list.ContainsKey(m_obj.Id))
                    {
                        a_execMC(eModificationCommand.GroupStateValue, list[m_obj.Id], Value);
                        return;
                    }
                    domGroupState state = new domGroupState(Id);
                    state.Value = Value;
                    a_execMC(eModificationCommand.ComparerGroupStateAdd, m_obj.Parent.Parent.Parent.Name, state);
                }
            }
            /// <summary>
            /// Acts on the wrapper passed as a_params[0], not on this instance, and removes that
            /// wrapper's state from its Parent.
            /// </summary>
            public override void Remove(params object[] a_params)
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.GroupStateRemove, (a_params[0] as domGroupStateWrapper).m_obj.Parent, (a_params[0] as domGroupStateWrapper).m_obj);
            }
            #endregion
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Sorts the wrapped states by Id before passing them to the base list, so states "b","a"
        /// become the list "a","b".
        /// </summary>
        public domParameterValueGroupWrapper(domParameterValueGroup a_value)
            : base((from o in a_value.States.Values select new domGroupStateWrapper(o)).OrderBy(o => o.Id))
		{
            Value = a_value;
		}
        #endregion
        #region Properties
        public domParameterValueGroup Value { get; private set; }
        #endregion
    }
}
