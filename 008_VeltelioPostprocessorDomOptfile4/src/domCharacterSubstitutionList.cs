/*
 * Holds the character substitutions as a string-keyed collection together with a flag for removing
 * international characters. Changing the flag and clearing the list raise notifications. A visit
 * starts with VisitStart, and the entries and VisitEnd are visited only when VisitStart returns
 * true.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domCharacterSubstitutionList : domIdentifiedElementList<domCharacterSubstitution, domOptfile, IOptfileVisitor>
    {
        private bool m_removeInternationalCharacters=false;
         protected override void CreateDictionary()
        {
            // A Dictionary promises no order, so Values, and with it the visit order, follows its
            // enumeration.
            m_sortedList = new Dictionary<string, domCharacterSubstitution>();
        }

        [Comparable]
        public bool RemoveInternationalCharacters
        {
            get { return m_removeInternationalCharacters; }
            // This notification carries the new flag value rather than the list.
            set { m_removeInternationalCharacters = value; Notify(CreateNotification(eAction.RemoveInternationalCharacters, value)); }

        }


        #region IElement<IPlusVisitor> Members

        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                foreach (domCharacterSubstitution item in Values)
                {
                    item.Accept(a_visitor);
                }
                a_visitor.VisitEnd(this);
            }
        }


        public override object Clone()
        {
            return domCloner.CloneMapList<domCharacterSubstitutionList, domCharacterSubstitution>(this);
        }

        #endregion

        public override void Clear()
        {
            base.Clear();
            // The Update notification follows the base clear, so listeners see the list already
            // emptied.
            Notify(this.CreateNotification(eAction.Update, this));
        }

        public override eContext Context
        {
            get { return eContext.CharacterSubstitution; }
        }
    }
}
