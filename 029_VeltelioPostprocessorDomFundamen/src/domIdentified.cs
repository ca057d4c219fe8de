/*
 * A child object with a trimmed string Id. When its parent implements IParentOfIdentified, the
 * parent's PreUpdateId may veto each change and PostUpdateId receives the old and new ids
 * afterwards. With any other parent, or none, the id is stored directly.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domIdentified<P> : domChild<P>, IIdentified, IIdentifiedRO where P : class
    {
		protected string m_Id = "";

        /// <summary>
        /// No parent exists yet, so the id is only trimmed and stored. A null id throws inside
        /// PrepareId.
        /// </summary>
        public domIdentified(string a_sId)
        {
            this.Id = a_sId;
        }


        public virtual string Id
        {
            get { return m_Id; }
            set
            {
				IParentOfIdentified parent = this.m_Parent as IParentOfIdentified;
                // Trimming happens first, so the parent sees the final value: " a " becomes "a".
                value = PrepareId(value);

                if (parent != null)
                {
                    bool bAccept = parent.PreUpdateId(m_Id, value);

                    // A veto leaves the old id in place without any error.
                    if (bAccept)
                    {
                        string sOld = m_Id;
                        m_Id = value;

                        parent.PostUpdateId(sOld, value);
                    }
                }
                else
                {
                    m_Id = value;
                }
            }
        }


        public static string PrepareId(string a_sValue)
        {
            return a_sValue.Trim();
        }
    }
}
