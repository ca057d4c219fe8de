/*
 * Holds an identified element with one substitution value string, reporting the
 * CharacterSubstitution context and visiting through the option-file visitor. Each assignment to
 * Value raises a Value notification carrying this element, including the one made by the
 * two-argument constructor.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.ComponentModel;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domCharacterSubstitution : domIdentifiedElement<domCharacterSubstitutionList, IOptfileVisitor>
    {
        protected string m_Value = string.Empty;

        public domCharacterSubstitution(string a_sId) : base(a_sId) 
        {
        }

        public domCharacterSubstitution(string a_sId, string a_value)
           : this(a_sId)
        {
            Value = a_value;
        }

        #region Implementation of IIdentifiable
        /// <summary>
        /// The override exists only to carry the ListElementIdentifier attribute; both accessors
        /// pass straight through to the base.
        /// </summary>
        [ListElementIdentifier]
        public override string Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        #endregion

        #region IElement<IVisitor>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }
        #endregion

        public override object Clone()
        {
            // Copying is left to the base generic clone.
            domCharacterSubstitution newMap = base.Clone<domCharacterSubstitution>();
            return newMap;
        }

        [DisplayName("Value")]
        [Comparable]
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; Notify(CreateNotification(eAction.Value, this)); }

        }

        public override eContext Context
        {
            get { return eContext.CharacterSubstitution; }
        }
    }
}
