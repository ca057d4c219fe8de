/*
 * Serves as the base for the comparer wrappers. It supplies default IWrapper behaviour: no wrapped
 * object, Copy and Remove that do nothing, and a merge check that always allows. Its
 * ICustomTypeDescriptor implementation forwards every call to TypeDescriptor with the
 * no-custom-descriptor flag set. Property grids therefore see the concrete wrapper's own public
 * properties and attributes, and those property setters push changes through the Modifier.
 */
using System;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.ComponentModel;
using System.Reflection;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
	public class domWrapperBase : System.ComponentModel.ICustomTypeDescriptor, IWrapper
	{
		/// <summary>
		/// Settable by callers; nothing in this class reads it.
		/// </summary>
		public domOptfile Optfile { get; set; }

		public virtual bool IsMergeAvailable (domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value)
		{
			// By default any merge is allowed; a subclass can override to refuse particular
			// properties or values.
			return true;
		}

		public virtual bool ContainsProperty (PropertyInfo a_property)
		{
			// Only the property name is matched, against the runtime wrapper type, so a property
			// taken from another type counts as present whenever a public property of the same
			// name exists here.
			return (GetType ().GetProperty (a_property.Name) != null);
		}

		////////////////////////////////////////////////////
		//
		// IWrapper Members
		//
		////////////////////////////////////////////////////

		public IModificationManager Modifier { get; set; }

		public virtual object WrappedObject
		{
			// Subclasses return the DOM object they wrap; the base has none.
			get { return null; }
		}

		public virtual void Copy (domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
		{
		}

		public virtual void Remove (params object[] a_params)
		{
		}

		////////////////////////////////////////////////////
		//
		// ICustomTypeDescriptor Members
		//
		////////////////////////////////////////////////////

		public virtual String GetClassName ()
		{
			// The true flag keeps TypeDescriptor from asking this object's own descriptor again,
			// which would call straight back into this method.
			return TypeDescriptor.GetClassName (this, true);
		}

		public virtual AttributeCollection GetAttributes ()
		{
			return TypeDescriptor.GetAttributes (this, true);
		}

		public virtual String GetComponentName ()
		{
			return TypeDescriptor.GetComponentName (this, true);
		}

		public virtual TypeConverter GetConverter ()
		{
			return TypeDescriptor.GetConverter (this, true);
		}

		public virtual EventDescriptor GetDefaultEvent ()
		{
			return TypeDescriptor.GetDefaultEvent (this, true);
		}

		public virtual PropertyDescriptor GetDefaultProperty ()
		{
			return TypeDescriptor.GetDefaultProperty (this, true);
		}

		public virtual object GetEditor (Type editorBaseType)
		{
			return TypeDescriptor.GetEditor (this, editorBaseType, true);
		}

		public virtual EventDescriptorCollection GetEvents (Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents (this, attributes, true);
		}

		public virtual EventDescriptorCollection GetEvents ()
		{
			return TypeDescriptor.GetEvents (this, true);
		}

		public virtual PropertyDescriptorCollection GetProperties (Attribute[] attributes)
		{
			// Passing true skips this custom descriptor and reads the type's own members; the
			// overload without filters below does the same.
			return TypeDescriptor.GetProperties (this, attributes, true);
		}

		public virtual PropertyDescriptorCollection GetProperties ()
		{
			return TypeDescriptor.GetProperties (this, true);
		}

		public virtual Object GetPropertyOwner (PropertyDescriptor pd)
		{
			// Every property is resolved against the wrapper itself, so reads and writes go
			// through the wrapper's properties rather than the wrapped DOM object.
			return this;
		}
	}  // domWrapperBase

}  // Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
