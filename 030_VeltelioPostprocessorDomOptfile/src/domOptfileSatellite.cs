/*
 * Represents an auxiliary optfile attached to a parent optfile. It reports the Optfile context and
 * IsSatellite true, and adds a MergeOutputWithParent flag that sends a notification when it
 * changes. Its id is always given the pmoptz extension, and a new name must differ from the
 * current one and pass the general name check. Id and name changes go through the parent when it
 * implements IParentOfIdentified or IParentOfNamed: PreUpdate can veto the change, and PostUpdate
 * gets the old and new values afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileSatellite : domOptfile, INamedElement<IOptfileVisitor>
	{
		private domOptfileSatellite() {}
		/// <summary>
		/// The id is set before the name. Because m_Name is still null here, CheckName's equality
		/// test cannot raise domExceptionNull.
		/// </summary>
		public domOptfileSatellite(string a_id, string a_name) { SetId(a_id); Name = a_name; }
		
		// Overrides base proeprties
		public override eContext Context
		{
			get { return eContext.Optfile; }
		}
		public override bool IsSatellite
		{
			get	{ return true; }
		}
		[Comparable]
		public override bool MergeOutputWithParent
		{
			get { return m_mergeOutputWithParent; }
			set
			{
				// A notification goes out only when the value actually changes, so setting the
				// same value again is silent.
				if (m_mergeOutputWithParent != value)
				{
					this.m_mergeOutputWithParent = value;
					base.Notify(base.CreateNotification(eAction.MergeOutputWithParent, value));

				}
			}
		}

		// Overriedes common INamedElement<IOptfileVisitor> properties & methodss
		public override string Id
		{
			get	{return m_Id; }
		}
		string	IIdentified.Id
		{
			get { return this.Id; }
			set	{ SetId(value); }
		}
		public void		SetId(string a_value)
		{
			IParentOfIdentified	parent	= this.m_Parent as IParentOfIdentified;
			// ChangeExtension replaces any existing extension: "Aux" and "Aux.xml" both become
			// "Aux.pmoptz". When the parent's PreUpdateId returns false, the id stays as it was
			// and no error is raised.
			a_value	= System.IO.Path.ChangeExtension(a_value, "pmoptz");
			if (parent == null)
			{
				this.m_Id	= a_value;
			}
			else if (parent.PreUpdateId(this.m_Id, a_value))
			{
				string	oldId	= this.m_Id;
				this.m_Id	= a_value;
				parent.PostUpdateId(oldId, a_value);
			}
		}
		/// <summary>
		/// Checks, that new name differs from old one and passes default name check;
		/// Throues domExceptionNull if names are equal
		/// </summary>
		/// <param name="a_sName"></param>
		public void		CheckName(string a_sName)
		{
			// String.Equals is ordinal and case-sensitive, so renaming "Aux" to "aux" counts as a
			// change.
			if (a_sName.Equals(this.m_Name))
			{
				throw new domExceptionNull();
			}
			domNameChecker<domNameCheckerGeneral>.Instance.Check(a_sName);
		}
		[Comparable]
		[ListElementIdentifier]
		public override string Name
		{
			get { return m_Name; }
			set
			{
				// The check runs before the parent is consulted, so an invalid or unchanged name
				// throws before the parent sees it. A veto from PreUpdateName leaves the name as
				// it was without an error.
				CheckName(value);
				IParentOfNamed	parent	= this.m_Parent as IParentOfNamed;
				if (parent == null)
				{
					this.m_Name	= value;
				}
				else if (parent.PreUpdateName(this.m_Name, value))
				{
					string	oldName	= this.m_Name;
					this.m_Name	= value;
					parent.PostUpdateName(oldName, this.m_Name);
				}
			}
		}
		
		private	bool	m_mergeOutputWithParent;

		private	 string		m_Id;
		private	 string		m_Name;

		public IChild Parent { get; set; }
	}
}
