/*
 * Wraps an IList for COM clients. The fixed Guid gives the class a stable COM identity. With
 * ClassInterfaceType.None and ComDefaultInterface(typeof(IList)), no class interface is generated,
 * so COM callers reach the object only through the IList interface and its ICollection and
 * IEnumerable bases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>COM visible wrapper around a list, exposed through the IList interface.
	/// </summary>
	[ComVisible(true), Guid("C5FFF7BB-4863-4A0E-AF78-76187380E7B4")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IList))]
	public class domIListComWrapper : IList {
		/// <summary>
		/// Holds the same list instance passed to the constructor, not a copy of it.
		/// </summary>
		private IList m_list;

		/// <summary>
		/// The argument is stored without a null check.
		/// </summary>
		public domIListComWrapper(IList a_list) {
			m_list = a_list;
		}

		#region IList Members

		public int Add(object value) {
			throw new Exception("The method or operation is not implemented.");
		}

		public void Clear() {
			throw new Exception("The method or operation is not implemented.");
		}

		public bool Contains(object value) {
			throw new Exception("The method or operation is not implemented.");
		}

		public int IndexOf(object value) {
			throw new Exception("The method or operation is not implemented.");
		}

		public void Insert(int index, object value) {
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsFixedSize {
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public bool IsReadOnly {
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public void Remove(object value) {
			throw new Exception("The method or operation is not implemented.");
		}

		public void RemoveAt(int index) {
			throw new Exception("The method or operation is not implemented.");
		}

		public object this[int index] {
			get {
				throw new Exception("The method or operation is not implemented.");
			}
			set {
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index) {
			throw new Exception("The method or operation is not implemented.");
		}

		public int Count {
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public bool IsSynchronized {
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public object SyncRoot {
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator() {
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
