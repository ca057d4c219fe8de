using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Interface for a child of a parent object.
	/// </summary>
    public interface IChild : IChildRO
	{
	    /// <summary>
	    /// The parent object.
	    /// </summary>
	    new object Parent { get; set; }
	}

    /// <summary>
    /// flavoured interface for a child of a parent object.
    /// </summary>
    public interface IChild<P> : IChild, IChildRO
        where P : class
    {
        /// <summary>
        /// Hides the untyped Parent with one typed as P; implementers still supply the object
        /// versions, as domNamedElementList does explicitly.
        /// </summary>
        new P Parent { get; set; }
    }

    /// <summary>
    /// RO interface for a child of a parent object.
    /// </summary>
    [ComVisible(true), GuidAttribute("550DF731-88BA-4803-A7FE-D2DE816A7252")]
    public interface IChildRO
    {
        /// <summary>
        /// The parent object.
        /// </summary>
        object Parent { get; }
    }

	/// <summary>
	/// special interface for objects in Id-Lists
	/// </summary>
	public interface IParentOfIdentified
	{
		/// <summary>
		/// Informs the parent item that the id of the object is about to change.
		/// </summary>
		/// <param name="a_sOld">The old name</param>
		/// <param name="a_sNew">The new name</param>
		/// <returns>true when the changed is allowed, else the change is denied.</returns>
		bool PreUpdateId(string a_sOld, string a_sNew);

		/// <summary>
		/// Informs the parent item that the id of the object has changed.
		/// </summary>
		/// <param name="a_sOld">The old name</param>
		/// <param name="a_sNew">The new name</param>
		void PostUpdateId(string a_sOld, string a_sNew);
	}

	/// <summary>
	/// special interface for objects in Named lists
	/// </summary>
	public interface IParentOfNamed
	{
		/// <summary>
		/// Informs the parent item that the name of the object is about to change.
		/// </summary>
		/// <param name="a_sOld">The old name</param>
		/// <param name="a_sNew">The new name</param>
		/// <returns>true when the changed is allowed, else the change is denied.</returns>
		bool PreUpdateName(string a_sOld, string a_sNew);

		/// <summary>
		/// Informs the parent item that the name of the object has changed.
		/// </summary>
		/// <param name="a_sOld">The old name</param>
		/// <param name="a_sNew">The new name</param>
		void PostUpdateName(string a_sOld, string a_sNew);
	}

}
