/*
 * Gives COM clients a read-only view of a parameter. Each member reads the wrapped IParameterRO
 * when it is called. ParameterValue and Parent wrap their results in new COM wrappers on every
 * read, so two reads return two different wrapper objects. MasterParameter returns the inner
 * object as it is, without a wrapper. Name and Id require the wrapped object to also implement
 * INamed and IIdentified.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{	
	/// <summary>
	/// With ClassInterfaceType.None, COM sees the members only through the implemented interfaces,
	/// and IParameterRO is the default one. The fixed Guid is the COM class identity.
	/// </summary>
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface( typeof( IParameterRO ) )]
    [Guid( "46576AE6-E0D4-4910-AD37-7493C826BC5D" )]
	public class domParameterComWrapper : IParameterRO
	{		
		/// <summary>
		/// The constructor keeps a reference with no null check, so a null argument fails only on
		/// the first member read.
		/// </summary>
		public domParameterComWrapper( IParameterRO a_parameter )
		{
			m_parameter = a_parameter;
		}

		#region IParameterRO Members

        public eIncrementality Incremental { get { return m_parameter.Incremental; } }

        public eParameterCategory Category { get { return m_parameter.Category; } }

        public eParameterBelonging BelongsTo { get { return m_parameter.BelongsTo; } }

        public string Description { get { return m_parameter.Description; } }

        public eNcbUnits Units { get { return m_parameter.Units; } }

        public bool IsTranslatable { get { return m_parameter.IsTranslatable; } }

        public string InitialisationContext { get { return m_parameter.InitialisationContext; } }

        public IFormatRO Format { get { return m_parameter.Format; } }

        public eTableUsage TableUsage { get { return m_parameter.TableUsage; } }

        public bool IsAxis { get { return m_parameter.IsAxis; } }

        public bool IsCoordinate { get { return m_parameter.IsCoordinate; } }

        public bool IsGeneric { get { return m_parameter.IsGeneric; } }

        public bool IsInitialised { get { return m_parameter.IsInitialised; } }

        public bool IsReadOnly { get { return m_parameter.IsReadOnly; } }

        public bool IsUser { get { return m_parameter.IsUser; } }

        public eParameterSourceType SourceType { get { return m_parameter.SourceType; } }

        /// <summary>
        /// A new value wrapper is built on each get, so COM identity comparisons between two reads
        /// fail.
        /// </summary>
        public IParameterValueRO ParameterValue { get { return new domParameterValueComWrapper( m_parameter.ParameterValue ); } }

        public string Postfix { get { return m_parameter.Postfix; } }

        public string Prefix { get { return m_parameter.Prefix; } }

        public eValueType ValueType { get { return m_parameter.ValueType; } }

        public eParameterType Type { get { return m_parameter.Type; } }

        /// <summary>
        /// The parent list is wrapped in a new domParameterListComWrapper on each get.
        /// </summary>
        public IParameterListRO Parent { get { return new domParameterListComWrapper( m_parameter.Parent ); } }

        public eNcbType NcbType { get { return m_parameter.NcbType; } }

        public int NcbParam1 { get { return m_parameter.NcbParam1; } }

        public int NcbParam2 { get { return m_parameter.NcbParam2; } }

        /// <summary>
        /// Unlike ParameterValue and Parent, this result is passed through without a COM wrapper.
        /// </summary>
        public IParameterRO MasterParameter { get { return m_parameter.MasterParameter; } }

        /// <summary>
        /// If the parameter does not implement INamed, the as cast yields null and the access
        /// throws NullReferenceException. Id behaves the same way with IIdentified.
        /// </summary>
        public string Name { get { return ( m_parameter as INamed ).Name; } }

        public string Id { get { return ( m_parameter as IIdentified ).Id; } }
		#endregion
		
		protected IParameterRO m_parameter;
	}
}
