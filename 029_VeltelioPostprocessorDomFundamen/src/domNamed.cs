using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Basic named object.
	/// </summary>
	public class domNamed<P> : domIdentified<P>, INamed
        where P:class

	{
		/// <summary>
		/// The name of the object.
		/// </summary>
		protected		string		m_Name;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sId">Id</param>
		/// <param name="a_sName">Name</param>
        public domNamed(string a_sId, string a_sName)
            : base(a_sId)
        {
		    // The name goes through PrepareId and CheckName before it is stored, so a name that
		    // fails the check makes the constructor throw.
		    a_sName = PrepareId(a_sName);
		    CheckName(a_sName);
		    
            m_Name = a_sName;
		}

		#region Properties
		/// <summary>
		/// Name.
		/// </summary>
		[Comparable]
		[ListElementIdentifier]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
                // Setting the current name again makes CheckName throw domExceptionNull, so the
                // parent is neither asked nor notified and the caller gets that exception.
                value = PrepareId(value);
			    CheckName(value);
			    
			    // Check new parent can have such name
			    IParentOfNamed parent = m_Parent as IParentOfNamed;
			    
			    // A parent that does not implement IParentOfNamed means the name is taken with no
			    // parent check and no notification.
			    if (parent == null)
			    {
			        m_Name = value;
			    }
                else
                {
                    // The parent still sees the old name here; if it refuses, the name stays
                    // unchanged and nothing is reported.
                    if (parent.PreUpdateName(m_Name, value))
                    {
                        string oldName = m_Name;
                        // m_Name must hold the new value before PostUpdateName, because
                        // domNamedElementList looks the item up by its new name.
                        m_Name = value;
                        // Inform parent that our name has changed. It will update itself and maybe inform his parent too.
                        parent.PostUpdateName(oldName, m_Name);
                    }
                }
			}
		}
		#endregion
		
		#region Overridings
		/// <summary>
		/// Represent object as a string
		/// </summary>
		/// <returns>this.Name</returns>
        public override string ToString()
		{
			return Name;
		}

        public virtual void CheckName(string a_sName)
		{
		    if (a_sName.Equals(m_Name))
                throw new domExceptionNull(); // If oldname and new name are equal null-method is called to avoid unnecessary calls.

		    domNameChecker<domNameCheckerGeneral>.Instance.Check(a_sName);
		}
		#endregion
	}
}
