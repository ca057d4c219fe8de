/*
 * An ordered list of translations searched by language id, ignoring case. Adding replaces the
 * contents of a matching entry in place or appends a new one, and only accepts ids that resolve to
 * a known culture.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domTranslationList : domArrayElementList<domTranslation, IOptfileVisitor>, ITranslationListRO
    {
        #region Construction
        public domTranslationList()
        {
        }
        #endregion
        
        #region Private member functions

        private bool Contains(string a_languageId)
        {
            var pos = FindTranslation(a_languageId);

            return pos >= 0;
        }
        #endregion

        /// <summary>
        /// One native name per translation in list order; unresolvable ids give "".
        /// </summary>
        public List<string> NativeNames
        {
            get
            {
                var rc = new List<string>();
                this.ForEach( o => rc.Add(domTranslation.LanguageFullName(o.LanguageId)) );
                return rc;
            }
        }

        #region calculated members
        /// <summary>
        /// Linear scan returning the first case-insensitive match of the stored normalized id, or
        /// -1.
        /// </summary>
        private int FindTranslation(string a_languageId)
        {
            int pos = -1;
            int count = Count;

            for(int i = 0; i < count; i++)
            {
                domTranslation trans = this[i];

                // The id is compared as given, so "DE-DE" finds a stored "de-DE" but "de" does
                // not.
                if(string.Compare(a_languageId, trans.LanguageId, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    pos = i;
                    break;
                }
            }

            return pos;
        }
        #endregion

        #region ITranslationListRO

        [ComparableTest]
        public virtual int CountTranslations
        {
            get
            {
                return Count;
            }
        }

        public virtual ITranslationRO GetTranslation(int a_index)
        {
            return this[a_index];
        }

        public bool AddTranslation(string a_languageId, string a_contents)
        {
            var rc = false;
            // An unknown culture name leaves the list unchanged and returns false.
            if (!string.IsNullOrEmpty(domTranslation.LanguageFullName(a_languageId)))
            {
                var pos = FindTranslation(a_languageId);
                // Replacing keeps the entry's position, and its parse is reset through the
                // Contents setter.
                if (pos >= 0)
                {
                    // Replace existing one.
                    this[pos].Contents = a_contents;
                }
                else
                {
                    // Add new translation.
                    this.Add(new domTranslation(a_languageId, a_contents));
                }
                rc = true;
            }
            return rc;
        }

        
        public void ClearTranslations()
        {
            Clear();
        }
        #endregion
        
        #region ICloneable members
        public override object Clone()
        {
            return (domCloner.CloneArrayList<domTranslationList, domTranslation>(this) as domTranslationList);
        }
        #endregion

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // A false return skips all child visits and the end call.
            if(a_visitor.VisitTranslationListStart(this))
            {
                foreach(domTranslation child in this)
                {
                    child.Accept(a_visitor);
                }

                a_visitor.VisitTranslationListEnd(this);
            }
        }
        #endregion

        #region IChildContext
        public override eContext Context
        {
            get
            {
                return eContext.Translation;
            }
        }
        #endregion
    }
}
