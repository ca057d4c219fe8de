/*
 * Gives COM clients a read-only view of a parameter value. Each property reads the wrapped
 * IParameterValueRO when it is called. Parent is the exception: it always throws, so from a value
 * wrapper COM clients cannot navigate back to the owning parameter.
 * domParameterComWrapper.ParameterValue creates these wrappers, one per read.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{	
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IParameterValueRO ) )]
    [Guid( "3CE70AD0-1B22-4889-B8DA-204C467BFC31" )]
	public class domParameterValueComWrapper : IParameterValueRO
	{		
		public domParameterValueComWrapper( IParameterValueRO a_value )
		{
			m_value = a_value;
		}

		#region IParameterValueRO Members
		public string InitialisationNotes { get { return m_value.InitialisationNotes; } }

		public int InitialisationOrder { get { return m_value.InitialisationOrder; } }

		public eInitialisationType InitialisationType { get { return m_value.InitialisationType; } }

		public object InitialValue { get { return m_value.InitialValue; } }

		public bool IsDuration { get { return m_value.IsDuration; } }

		public bool IsEmpty { get { return m_value.IsEmpty; } }

		public bool IsGroup { get { return m_value.IsGroup; } }

		public bool IsInitialised { get { return m_value.IsInitialised; } }

		public bool IsInteger { get { return m_value.IsInteger; } }

		public bool IsNull { get { return m_value.IsNull; } }

		public bool IsReal { get { return m_value.IsReal; } }

		public bool IsString { get { return m_value.IsString; } }

		public bool FirstOutput { get { return m_value.FirstOutput; } }

		public eValueType Type { get { return m_value.Type; } }

		public string UiName { get { return m_value.UiName; } }

		public IParameterRO Parent
		{
			// This property always throws NotSupportedException and never reads m_value.
			get { throw new NotSupportedException(); }
		}

		public object DefaultValue { get { return m_value.DefaultValue; } }
		#endregion
		
		/// <summary>
		/// The value comes from the constructor without a null check, so a null value fails on the
		/// first property read.
		/// </summary>
		protected IParameterValueRO m_value;
	}
}
