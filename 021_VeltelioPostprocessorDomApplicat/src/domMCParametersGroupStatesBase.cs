namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// Represent application machine controller parameters group states base object.
    /// </summary>
    public abstract class domMCParametersGroupStatesBase : domMCCompoundBase
    {
        #region fields

        /// <summary>
        /// The group state list whose owner's owner identifies the parameter that filtered values
        /// must reference.
        /// </summary>
        protected domGroupStateList m_stateList;
        protected domGroupState m_state;

        #endregion

        #region construction and destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="domMCParametersGroupStatesBase" /> class.
        /// </summary>
        /// <param name="a_id"> id for this element. </param>
        public domMCParametersGroupStatesBase(string a_id)
            : base(a_id)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Matches only parameter block items that reference the owning parameter, hold a group
        /// state value and name the current state.
        /// </summary>
        public bool ParamValueFilter(object a_obj)
        {
            domBlockItemParameter paramValue = a_obj as domBlockItemParameter;
            // The value is compared through its string form, so it must convert to the state's id.
            if (paramValue != null && paramValue.Reference.Id.Equals(m_stateList.Parent.Parent.Id) && paramValue.ValueHolder.Type == eParameterValueHolderType.Explicit && m_state.Id.Equals((paramValue.ValueHolder.Value).ToString()))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
