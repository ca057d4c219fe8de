using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;


	
	public partial class StaticObject : INeedEngine
	{
		VsaEngine INeedEngine.GetEngine()
		{
			// One engine is created per object on first use, bound to this class's type.
			if( this.engine == null)
				this.engine = VsaEngine.CreateEngineWithType( typeof( StaticObject).TypeHandle);
			return this.engine;
		}

		void INeedEngine.SetEngine( VsaEngine value)
		{
			this.engine = value;
		}
	}


	[Serializable]
	public class ParamObject : INeedEngine
	{
		// status flags
		public const int PFLAG_INIT			= 0x0001;	// !!! not in use
		public const int PFLAG_READONLY		= 0x0010;	// input -- read only parameter
		public const int PFLAG_USER			= 0x0020;	// non-standard user-defined parameter
		public const int PFLAG_COORD		= 0x0040;	// is a parameter of fit_coordinates data object
		public const int PFLAG_GROUP		= 0x0100;	// is a parameter group object
		public const int PFLAG_INNER		= 0x0200;	// is a inner stand.calc.parameter
		// this value to add to new parameter in && parameter editor 
		public const int PFLAG_PARAM		= 0x0000;	// a premitive parameter (instead of group)
		/// <summary>
		/// USER_GROUP is 0x0120. PFLAG_TYPE adds INNER and COORD to give 0x0360, which leaves
		/// READONLY (0x0010) and INIT (0x0001) outside the mask.
		/// </summary>
		public const int PFLAG_USER_GROUP	= ParamObject.PFLAG_USER | ParamObject.PFLAG_GROUP;
		// mask to hide all type bits
		public const int PFLAG_TYPE			= ParamObject.PFLAG_USER_GROUP 
											| ParamObject.PFLAG_INNER
											| ParamObject.PFLAG_COORD;
		
		// !!! below are parameter attributes
		public object state;			// parameter status flag
		public object name;				// parameter's standard name e.g."w"
		public object type;				// parameter's name displayed in any graphs, e.g."&#969;"
		public object value_type;		// value type could be
										// "q" - an angle (in degrees); in this case
										// the parameter's value will be displayed as
										// angle using format "dms.sss"
										// "s" - a string constant

		public object description;				// parameter's description displayed in hints
		public object prefix;			// I/O -  to be added before the value when displaying 
								// parameter within language-dependent strings e.g."&#969;=",
		public object postfix;			// I/O - as above e.g." [deg/day]"

		public object format;			// I/O - parameter's value format; 
								// depends its 'value_type' attribute:
								// for a number:
								// >0 - number of decimal places after the delimiter .
								// 0 - value shoud be printed as integer number
								// <0 - number of significat digits; e.g. -8 means 8 significant digits
								// for a angles (type "q"):
								// 0 - dms
								// 1 - degrees
								// for a string (type "s"): format = -1
		public object param_group;		// I -- index of a parameter group this parameter is asigned to

		public object init_data;		// initial data imported from fit.log files;
								// it is value of the parameter "val", not strings
		public object init_mode;		// second character in the data file string

		/// <summary>
		/// The engine is not serialized, so a deserialized object starts with none and GetEngine
		/// builds a new one on first use.
		/// </summary>
		[NonSerialized]
		private VsaEngine engine;

		public ParamObject(	object a_name,
							object a_type,
							object a_value_type,
							object a_status,
							object a_i_param_group,
							object a_desc) 
		{
			// The defaults are set first. The fields below then overwrite most of them with the
			// arguments or the same defaults.
			this.setDefaults();
			this.state = 0;
			this.name = Microsoft.JScript.Convert.ToString( a_name, true);
			this.type = Microsoft.JScript.Convert.ToString( a_type, true);
			this.value_type = Microsoft.JScript.Convert.ToString( a_value_type, true);
			// JScript loose equality is used, so values equal to true such as 1 also mark the
			// parameter read-only.
			if( Equality.JScriptEquals( a_status, true))
				this.state = Microsoft.JScript.Convert.ToInt32( this.state) | ParamObject.PFLAG_READONLY;
			// A missing description becomes an empty string rather than "undefined".
			if( !System.String.Equals(Microsoft.JScript.Typeof.JScriptTypeof( a_desc),"undefined"))
				this.description = Microsoft.JScript.Convert.ToString( a_desc, true);
			else 
				this.description = "";
			this.prefix = "";
			this.postfix = "";
			this.format = 0;
			// The group index is stored as given, without conversion.
			this.param_group = a_i_param_group;
			this.init_data = System.DBNull.Value;
			this.init_mode = 0;

		}

		private void setDefaults()
		{
			this.state = 0;
			this.name = "";
			this.type = "";
			this.value_type = "";
			this.description = "";
			this.prefix = "";
			this.postfix = "";
			this.format = 0;
			this.param_group = 0;
			this.init_data = System.DBNull.Value;
			this.init_mode = 0;
		}
	
		public virtual void clear()
		{
			// Only the PFLAG_INIT bit is cleared. The type and READONLY bits, name, labels,
			// description and group are kept.
			this.state = Microsoft.JScript.Convert.ToInt32( this.state) & ~ParamObject.PFLAG_INIT;
			this.prefix = "";
			this.postfix = "";
			this.format = 0;
			this.init_data = System.DBNull.Value;
			this.init_mode = 0;
		}
	
		public virtual ParamObject copy()
		{
			ParamObject ret;
			ret = new ParamObject( this.name
								, this.type
								, this.value_type
								,  ( Microsoft.JScript.Convert.ToInt32( this.state) & ParamObject.PFLAG_READONLY) != 0
								, this.param_group
								, this.description);
			((INeedEngine)ret).SetEngine( ((INeedEngine)this).GetEngine());
			// The constructor only rebuilds the READONLY bit from a boolean, so the full state is
			// copied afterwards to keep the USER, GROUP, INNER and COORD bits.
			ret.state = this.state;
			ret.prefix = this.prefix;
			ret.postfix = this.postfix;
			ret.format = this.format;
			ret.init_data = this.init_data;
			ret.init_mode = this.init_mode;

			return ret;
		}

		VsaEngine INeedEngine.GetEngine()
		{
			if( this.engine == null)
				this.engine = VsaEngine.CreateEngineWithType( typeof( ParamObject).TypeHandle);
			return this.engine;
		}

		void INeedEngine.SetEngine( VsaEngine value)
		{
			this.engine = value;
		}
	
	}


	[Serializable]
	public class ParamGroupObject : INeedEngine
	{
		public object state;			// parameter status flag
		public object name;				// parameter's standard name e.g."w"
		public object type;				// parameter's name displayed in any graphs, e.g."&#969;"
		public object value_type;		// always = "s"

		public object description;				// parameter's description displayed in hints
		public object prefix;			// I/O -  to be added before the value when displaying 
								// parameter within language-dependent strings e.g."&#969;=",
		public object postfix;			// I/O - as above e.g." [deg/day]"

		public object format;			// I/O - has no sense; defined for compatibility
		public object param_group;		// has no sense; defined for compatibility
		public object init_data;		// initial data imported from fit.log files;
								// it is value of the parameter "val", not strings
		public object init_mode;		// second character in the data file string

		public object states_std_number;
		public object state_names;
		public object state_values;			

		[NonSerialized]
		private VsaEngine engine;

		public ParamGroupObject(object a_s_name,
								object a_s_type,
								object a_status,
								object a_i_param_group,
								object a_desc)
		{
			this.setDefaults();
			this.name = Microsoft.JScript.Convert.ToString( a_s_name, true);
			this.type = Microsoft.JScript.Convert.ToString( a_s_type, true);
			// Groups use the flag constants of ParamObject, so both kinds share one state bit
			// layout.
			if( Equality.JScriptEquals( a_status, true))
				this.state = Microsoft.JScript.Convert.ToInt32( this.state) | ParamObject.PFLAG_READONLY;
			if( !System.String.Equals(Microsoft.JScript.Typeof.JScriptTypeof( a_desc),"undefined"))
				this.description = Microsoft.JScript.Convert.ToString( a_desc, true);
			else
				this.description = "";

			this.param_group = a_i_param_group;
		}

		private void setDefaults()
		{
			this.state = 0;
			this.name = "";
			this.type = "";
			// A group's value type is always "s". The constructor takes no value type.
			this.value_type = "s";
			this.description = "";
			this.prefix = "";
			this.postfix = "";
			this.format = 0;
			this.param_group = 0;
			this.init_data = System.DBNull.Value;
			this.init_mode =0;
			this.states_std_number = 0;
			this.state_names = Microsoft.JScript.Globals.ConstructArrayLiteral( new object[0]);
			this.state_values = Microsoft.JScript.Globals.ConstructArrayLiteral( new object[0]);
		}
	
		public virtual void clear()
		{
			this.state = Microsoft.JScript.Convert.ToInt32( this.state) & ~ParamObject.PFLAG_INIT;
			this.prefix = "";
			this.postfix = "";
			this.format = 0;
			this.init_data = System.DBNull.Value;
			this.init_mode = 0;
			//
			this.setLength( this.state_names, this.states_std_number);
			this.setLength( this.state_values, this.states_std_number);
			// JScript indexes are numbers, so a double counter is compared with states_std_number
			// converted to a number.
			double i = 0;
			while( i < Microsoft.JScript.Convert.ToNumber( this.states_std_number))
			{
				// Only the values are reset to "". The surviving state names keep their text.
				LateBinding.SetIndexedPropertyValueStatic( this.state_values, new object[] { i }, "");
				i = i + 1;
			}
		}
	
		public virtual ParamGroupObject copy()
		{
			ParamGroupObject ret;
			ret = new ParamGroupObject( this.name
										, this.type
										,  (Microsoft.JScript.Convert.ToInt32( this.state) & ParamObject.PFLAG_READONLY) != 0
										, this.param_group
										, this.description);
			((INeedEngine)ret).SetEngine( ((INeedEngine)this).GetEngine());
				
			// Unlike ParamObject.copy, the copied fields are converted here: numbers to Int32 and
			// labels to string.
			ret.state = System.Convert.ToInt32( this.state);
			ret.prefix = Microsoft.JScript.Convert.ToString( this.prefix, true);
			ret.postfix = Microsoft.JScript.Convert.ToString( this.postfix, true);
			ret.format = System.Convert.ToInt32( this.format);
			ret.init_data = this.init_data;
			ret.init_mode = System.Convert.ToInt32( this.init_mode);
			ret.states_std_number = System.Convert.ToInt32( this.states_std_number);
			// slice(0) gives the copy its own arrays, so later length changes or element writes in
			// one object do not affect the other. The elements themselves are not copied.
			ret.state_names = this.sliceAll( this.state_names);
			ret.state_values = this.sliceAll( this.state_values);
			
			return ret;
		}

		private void setLength( object array, object length)
		{
			LateBinding binding = new LateBinding( "length");
			// The array is wrapped as a JScript object under this object's engine so that its
			// length property can be set by name.
			binding.obj = Microsoft.JScript.Convert.ToObject( array, ((INeedEngine)this).GetEngine());
			binding.SetValue( length);
		}

		private object sliceAll( object array)
		{
			LateBinding binding = new LateBinding( "slice");
			binding.obj = Microsoft.JScript.Convert.ToObject( array, ((INeedEngine)this).GetEngine());
			return binding.Call( new object[] { 0 }, false, false, ((INeedEngine)this).GetEngine());
		}

		VsaEngine INeedEngine.GetEngine()
		{
			if( this.engine == null)
				this.engine = VsaEngine.CreateEngineWithType( typeof( ParamGroupObject).TypeHandle);
			return this.engine;
		}

		void INeedEngine.SetEngine( VsaEngine value)
		{
			this.engine = value;
		}
	}
