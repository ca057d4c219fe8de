/*
 * Provides the shared state and behaviour of option-file commands: blocks of items, category, help
 * text, description, disallowed message and state. Each setter raises a notification naming the
 * changed attribute. Equality, hashing and Assign each cover their own subset of these members.
 * The static helpers classify command ids against fixed lists.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48 {
	using System;

	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.Kinematics48;

	public abstract class domCommandBase : domNamedElement<IOptfileVisitor>, ICommand, ICategorizedElement {
		protected domBlockList m_Blocks;
		protected eCommandCategory m_Category;

		protected String m_Advanced = String.Empty;
		protected String m_Description = String.Empty;
		protected String m_DisallowedMessage = String.Empty;
		protected String m_Help = String.Empty;
		protected eCommandState m_State = eCommandState.Inactive;

		/// <summary>
		/// Category and help are fixed here and have no setters. The block list starts with one
		/// empty block from the factory, so Blocks is never null after construction.
		/// </summary>
		public domCommandBase(String a_sId, String a_sName, eCommandCategory a_eCatId, String a_sHelp) : base(a_sId, a_sName) {
		    m_Category = a_eCatId;
		    m_Help = a_sHelp;

		    Blocks = domFactory<domBlockListFactory>.Instance.CreateBlockList();
		    Blocks.Add(domFactory<domBlockListFactory>.Instance.CreateBlock());
		}

		[Comparable]public virtual String Advanced {
			get { return m_Advanced; }
			set {
				m_Advanced = value;
				Notify(CreateNotification(eAction.Advanced, this));
			}
		}

		/// <summary>
		/// The setter reparents the assigned list to this command; Assign passes a copy of the
		/// other command's list, so each command keeps its own.
		/// </summary>
		[Comparable]public virtual domBlockList Blocks {
			get { return m_Blocks; }
			set {
				m_Blocks = value;
				m_Blocks.Parent = this;
				Notify(CreateNotification(eAction.Blocks, this));
			}
		}

		[Comparable]public virtual eCommandCategory Category {
			get { return m_Category; }
		}

		[Comparable]public virtual String Description {
			get { return m_Description; }
			set {
				m_Description = value;
				Notify(CreateNotification(eAction.Description, this));
			}
		}

		[Comparable]public virtual String DisallowedMessage {
			get { return m_DisallowedMessage; }
			set {
				m_DisallowedMessage = value;
				Notify(CreateNotification(eAction.DisallowedMessage, this));
			}
		}

		[Comparable]public virtual String Help {
			get { return m_Help; }
		}

		public static bool IsCycleSetup(String a_sId) {
			// Returns true only for an exact, case-sensitive match against this fixed id list.
			return a_sId == "CS" || a_sId == "CD" || a_sId == "CE" || a_sId == "CB" || a_sId == "CT" ||
				   a_sId == "CA" || a_sId == "CH" || a_sId == "CG" || a_sId == "BA" || a_sId == "BB" ||
				   a_sId == "BC" || a_sId == "BD" || a_sId == "BE" || a_sId == "SA" || a_sId == "SC" ||
				   a_sId == "SD" || a_sId == "SF" || a_sId == "SG" || a_sId == "SH" || a_sId == "SI" ||
				   a_sId == "SJ" || a_sId == "SK" || a_sId == "SL";
		}

		public static bool IsToolChange(String a_sId) {
			// Only the two listed ids count as tool changes.
			return a_sId == "LF" || a_sId == "LT";
		}

		/// <summary>
		/// Both flags are false here; derived commands override them, and they take part in Equals
		/// and GetHashCode.
		/// </summary>
		public virtual bool IsGeneric { get { return false; } }
		public virtual bool IsUser { get { return false; } }
		[Comparable]public virtual eCommandState State {
			get { return m_State; }
			set {
				m_State = value;
				Notify(CreateNotification(eAction.State, this));
			}
		}

		#region IElement Members
		public override eContext Context {
			get { return eContext.Command; }
		}
		#endregion

		#region ICategorizedElement Members
		[Comparable]object ICategorizedElement.Category {
			get { return m_Category; }
		}
		#endregion

		#region IEquatable Members
		public override bool Equals(Object a_other) {
			// Non-command objects compare unequal; commands go to the typed comparison.
			return (a_other as domCommandBase) != null && Equals(a_other as domCommandBase);
		}

		/// <summary>
		/// Compares blocks, description, disallowed message, the generic and user flags, and state.
		/// Name, id, Advanced, Category and Help are not compared, so commands differing only in
		/// those count as equal.
		/// </summary>
		public bool Equals(domCommandBase a_other) {
			if (!m_Blocks.Equals(a_other.m_Blocks)) return false;
			if (!m_Description.Equals(a_other.m_Description)) return false;
			if (!m_DisallowedMessage.Equals(a_other.m_DisallowedMessage)) return false;
			if (!IsGeneric.Equals(a_other.IsGeneric)) return false;
			if (!IsUser.Equals(a_other.IsUser)) return false;
			if (!m_State.Equals(a_other.m_State)) return false;
			return true;
		}
		#endregion

		#region Object Members
		public override int GetHashCode() {
			// XORs the same members that Equals compares, so equal commands always hash alike.
			return m_Blocks.GetHashCode() ^ m_Description.GetHashCode() ^ m_DisallowedMessage.GetHashCode() ^ IsGeneric.GetHashCode() ^ IsUser.GetHashCode() ^ m_State.GetHashCode();
		}
		#endregion

		/// <summary>
		/// Copies the editable content but not the name, id, category or help. Each assignment goes
		/// through a setter, so one Assign raises five notifications.
		/// </summary>
		public virtual void Assign(domCommandBase a_obj) {
			Advanced = a_obj.Advanced;
			Blocks = a_obj.Blocks.Clone() as domBlockList;
			Description = a_obj.Description;
			DisallowedMessage = a_obj.DisallowedMessage;
			State = a_obj.State;
		}

		public override void CheckName(String a_sName) {
		}
	}
}
