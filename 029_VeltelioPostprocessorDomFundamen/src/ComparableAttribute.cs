using System;

namespace Veltelio.Postprocessor.Dom.Fundamental {
	/// <summary>
	/// Attribute that helps to automatize object equality comaring
	/// </summary>
	///<remarks> Automatize object comparison. For more information about object comparison see <see cref="domComparerByContent" />
	///</remarks>
	[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple=false)]
	public sealed class ComparableAttribute : Attribute
	{

		///<summary>
		/// Allows to specify comparison level to provide exact comparison result.
		///</summary>
		/// <value>-1 - disable comparison, default - compare only specified (level=0), any other number - depth of comparison step.</value>
		/// <remarks>If this setting ignored then general comparison level will be used.</remarks>
		public int Level
		{
			// The default constructor gives 0.
			get{return m_level;}
		}

		///<summary>
		/// Attribute constructor.
		/// Property that marked this attribute will be boundary to comparison of parent object.
		/// </summary>
		public ComparableAttribute() : this(0)
		{
		}

		///<summary>
		/// Attribute constructor
		///</summary>
		/// <param name="a_level">Level of comparison. If pare comparison is equal then its inner properties will be compared also.
		/// Comparison iteration for property to happend iteration must be equal or more than specified value.
		/// -1 - disable comparison, default - compare only specified (level=0), any other number - depth of comparison step.
		/// </param>
		/// <remarks>
		/// For more information about object comparison see <see cref="domComparerByContent"/>
		///</remarks>
		public ComparableAttribute(int a_level)
		{
			m_level = a_level;
		}

		private int m_level;
	}
}
