namespace Veltelio.Postprocessor.Dom.Optfile
{
	#region	Includes
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;

	using Veltelio.Postprocessor.Dom.Fundamental;
	using Veltelio.Postprocessor.Dom.Optfile;
	#endregion

	/// <summary>
	/// List of Format objects.
	/// </summary>
	public class domFormatList :
		// Base classe
		domNamedElementList<domFormat,
		domOptfile, IOptfileVisitor>,
		//Interfaces
		IOptfileElementMapListRO
	{
		#region Constructors
		public domFormatList()
		{
		}
		#endregion

		/// <summary>
		/// A format's Id follows its Name, so a renamed format is filed under its new Id as well.
		/// </summary>
		public override void PostUpdateName(string a_sOld, string a_sNew)
		{
			domFormat format = ByName[a_sNew];
			PreUpdateId(Keys.First(a_sKey => this[a_sKey] == format), format.Id);
			base.PostUpdateName(a_sOld, a_sNew);
		}

		#region Implement domElement
		/// <summary>
		/// Accept a visitor and dispatch to contained value objects
		/// </summary>
		public override void Accept(IOptfileVisitor a_visitor)
		{
			// A false return from VisitFormatListStart skips every format and the end call alike.
			if (a_visitor.VisitFormatListStart(this))
			{
				foreach(domFormat format in Values)
                {
					format.Accept(a_visitor);
                }
				a_visitor.VisitFormatListEnd(this);
			}
		}
		#endregion

		protected override string DefaultName
		{
			get
			{
				// Used as the base name when the list makes up a name for a new entry.
				return "Format";
			}
		}

		#region Public function add copy
		public object AddCopyOf(string a_id_src, string a_idNew, string a_nameNew)
		{
			// Always returns null and adds nothing.
			return null;
		}
		#endregion

		#region Implement IOptfileElement
		/// <summary>
		/// Do a deep clone of our member state.
		/// </summary>
		public override object Clone()
		{
			// Items are cloned into a new list; domFormat.Clone also copies its unit parts.
			return domCloner.CloneMapList<domFormatList, domFormat>(this);
		}

		/// <summary>
		/// Get our context.
		/// </summary>
		public override eContext Context
		{
			get { return eContext.Format; }
		}
		#endregion

		#region Implement IOptfileElementMapListRO

		object IOptfileElementMapListRO.this[string key]
		{
			// Returned as object so callers can look up entries without knowing the element type.
			get { return this[key]; }
		}

		bool IOptfileElementMapListRO.ContainsKey(string key)
		{
			return ContainsKey(key);
		}
		#endregion
	}
	
}
