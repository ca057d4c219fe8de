using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Obsolete item. </summary>
public class domObsoleteItem: domChild<domObsoleteItemList>, IIdentified, ICloneable
{
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="a_id"> The identifier. </param>
        public domObsoleteItem(string a_id)
        {
                m_Id = a_id;
        }

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="a_id">             The identifier. </param>
        /// <param name="a_replacmentId">   Identifier for the replacment. </param>
        public domObsoleteItem(string a_id, string a_replacmentId) : this(a_id)
        {
                m_replacmentId = a_replacmentId;
        }

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="a_id">     The identifier. </param>
        /// <param name="a_object"> The object. </param>
        public domObsoleteItem(string a_id, INamed a_object) : this(a_id)
        {
                m_Object = a_object;
        }

        /// <summary>   Gets/sets the identifier. </summary>
        ///
        /// <value>   The identifier. </value>
        public string Id
        {
                get { return m_Id; }
                set { m_Id = value; }
        }

        /// <summary>   Gets/sets the replacment identifier. </summary>
        ///
        /// <value>   Identifier for the replacment. </value>
        public string ReplacmentId	{
            get	{
                return m_replacmentId;
            }
            set	{
                m_replacmentId = value;
            }
        }

        /// <summary>   Gets/sets the object. </summary>
        ///
        /// <value>   The object. </value>
        public INamed Object
        {
                get { return m_Object; }
                set { m_Object = value; }
        }

        /// <summary>   Clone. </summary>
        ///
        /// <returns>   A copy of this object. </returns>
        public object Clone()
        {
                // MemberwiseClone copies Parent too, so the copy still points at the source's list
                // until it is added elsewhere.
                domObsoleteItem obsoleteItem = base.MemberwiseClone() as domObsoleteItem;
                // A cloneable object is deep-copied; anything else, null included, is shared with
                // the copy.
                if( (m_Object is ICloneable) && (m_Object != null))
                {
                        obsoleteItem.m_Object = (m_Object as ICloneable).Clone() as INamed;
                }
                else
                {
                        obsoleteItem.m_Object = m_Object;
                }
                return obsoleteItem;
        }

        #region members

        private string        m_Id = string.Empty;
        private string        m_replacmentId = string.Empty;

        private INamed          m_Object;

        #endregion

}
}
