/*
 * Exposes a COM component to managed code as a creatable class whose methods have no managed
 * bodies: each call is routed by the runtime to the COM object, matched by its dispatch id.
 * Arguments and results cross the boundary as BSTR strings, VARIANTs (object), IDispatch pointers,
 * ints and doubles, and the marshaling attributes on each parameter decide which. Every member on
 * one instance goes to the same underlying COM object, so values set through one method are held
 * by that object rather than by this class. Events that object raises reach managed handlers
 * through the event interface the class implements. Turning off CS1591 keeps the compiler quiet
 * about these public members having no XML documentation.
 */
#pragma warning disable CS1591

namespace Interop.pmpCore48
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because of ComImport with FCanCreate, a `new` on this class makes the runtime create the COM
    /// object registered under the Guid above instead of running a managed constructor.
    /// ClassInterface None means no class interface is generated, so callers reach the members
    /// through the implemented interfaces. ComSourceInterfaces names the outgoing interface whose
    /// calls are turned into managed events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("40233ADC-980B-4DA8-9F8F-7F9C43E73796")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_IpmpCoreLink48Events))]
    [ComImport()]
    public class pmpCoreLink48Class : IpmpCoreLink48, pmpCoreLink48, _IpmpCoreLink48Events_Event
    {
        
        /// <summary>
        /// Dispatch ids must match the COM type library; changing one sends the call to a different
        /// COM member or to none. The BSTR result comes back as a managed string.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseBlock([In] [MarshalAs(UnmanagedType.BStr)] string a_block_name);
        
        /// <summary>
        /// Both the register name and the value go across as strings, so any number must be
        /// formatted by the caller first.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetParamExternally([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_value);
        
        /// <summary>
        /// The argument is passed as a VARIANT by reference, so the caller must hand over a
        /// variable, not a value.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetMultiaxisTransformerPtr([In] [MarshalAs(UnmanagedType.Struct)] ref object a_p_mxs_transformer);
        
        /// <summary>
        /// Returns the coordinate as a double, while GetCoordinateForOutput below takes the same
        /// two arguments and returns a string.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetCoordinate([In] [MarshalAs(UnmanagedType.BStr)] string a_reg_name, [In] int a_i_coord_represent_id);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCoordinateForOutput([In] [MarshalAs(UnmanagedType.BStr)] string a_reg_name, [In] int a_i_coord_represent_id);
        
        /// <summary>
        /// The locale object travels as a by-reference VARIANT, together with an integer table
        /// number.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int LinkLocale([In] [MarshalAs(UnmanagedType.Struct)] ref object a_locale_ptr, [In] int a_table_num);
        
        /// <summary>
        /// All 26 arguments are positional for the COM call, so their order here must match the
        /// type library exactly. Flag-like arguments are plain ints rather than bools, and metric
        /// and imperial settings come as two parallel triples of string, int and double.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FormatPreviewDefine(
                        [In] int a_i_output_to_tape, 
                        [In] int a_b_incremental, 
                        [In] int a_i_sign, 
                        [In] int a_i_dependency, 
                        [In] int a_b_leading_zeros, 
                        [In] int a_b_trailing_zeros, 
                        [In] int a_i_int_zero, 
                        [In] int a_i_dec_zero, 
                        [In] int a_i_exponent, 
                        [In] int a_i_fwm, 
                        [In] int a_i_width, 
                        [In] int a_b_dec_sep, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_metric_zs, 
                        [In] int a_i_metric_dec_places, 
                        [In] double a_d_metric_scale, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_imperial_zs, 
                        [In] int a_i_imperial_dec_places, 
                        [In] double a_d_imperial_scale, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_param_id, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_value_type, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_prefix_string, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_postfix_string, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_dec_sep_string, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_exp_letter, 
                        [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_units_string, 
                        [In] int a_i_duration_format);
        
        /// <summary>
        /// Takes the value as a string and returns a string, so nothing numeric is parsed on the
        /// managed side.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FormatPreviewGet([In] [MarshalAs(UnmanagedType.BStr)] string a_value_string);
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCoreProgID();
        
        /// <summary>
        /// The result is an int, not a bool, so callers compare it against integer values.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int IsUpdated([In] [MarshalAs(UnmanagedType.BStr)] string a_reg_name);
        
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetUpdatedProperty([In] [MarshalAs(UnmanagedType.BStr)] string a_reg_name, [In] int a_updated_flag);
        
        /// <summary>
        /// When the block name is left out, the compiler passes an empty string in its place.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseBlockRaw([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_block_name = "");
        
        /// <summary>
        /// The value is marshaled as a VARIANT, so a boxed int, double or string reaches COM with
        /// the matching variant type. Leaving out the last argument passes 0.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetParam([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In] [MarshalAs(UnmanagedType.Struct)] object a_vt_value, [In] int a_i_output_mode = 0);
        
        /// <summary>
        /// The VARIANT result arrives as object, so callers must check its runtime type before
        /// casting. Leaving out the rounding mode passes 0.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetParam([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In] int a_i_rounding_mode = 0);
        
        /// <summary>
        /// As in ParseBlockRaw, an omitted block name is sent as an empty string.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StandardResponse([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_block_name = "");
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AdvancedResponse([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_block_name);
        
        /// <summary>
        /// Same shape as GetParam: a VARIANT result, with the rounding mode defaulting to 0.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetParamPrevValue([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In] int a_i_rounding_mode = 0);
        
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLabelValue([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_label_id, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_label_value);
        
        /// <summary>
        /// The path comes back as a VARIANT, not a BSTR, so the result must be type-checked before
        /// use as a string.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetModulePath();
        
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so a managed object passed here is
        /// exposed to COM through its dispatch interface.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetOptionFile([In] [MarshalAs(UnmanagedType.IDispatch)] object newVal);
        
        /// <summary>
        /// A string counterpart to SetOptionFile, taking text instead of a dispatch object.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetOptionFileText([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_text);
        
        /// <summary>
        /// The data model goes by reference as a VARIANT, and the input mode defaults to 0 when
        /// omitted.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ProcessFile([In] [MarshalAs(UnmanagedType.Struct)] ref object a_xml_cldata_model, [In] int a_i_input_mode = 0);
        
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetNCFileExplicit([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_file_name);
        
        /// <summary>
        /// An omitted timeout argument is sent as 1000.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TerminateProcessing([In] int a_i_timeout = 1000);
        
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeltaWorkplaneFile([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_wp_file);
        
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeltaWorkplaneDocument([In] [MarshalAs(UnmanagedType.Struct)] ref object a_xml_xmat);
        
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserError([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_error_string);
        
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserWarning([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_warning_string);
        
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Break();
        
        /// <summary>
        /// Optional with DefaultParameterValue(0) means callers that omit the value pass a boxed
        /// integer 0, not null or a missing-argument marker.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PromptParam([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In] [Optional] [DefaultParameterValue(0)] [MarshalAs(UnmanagedType.Struct)] object a_vt_value);
        
        /// <summary>
        /// Unlike ProcessFile, the same kind of model is passed here as an IDispatch pointer by
        /// value.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewTable([In] [MarshalAs(UnmanagedType.IDispatch)] object a_xml_cldata_model);
        
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurDate([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_format);
        
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ResetMachineCoordinates();
        
        /// <summary>
        /// Each of the three Euler methods returns one double for the convention string given, so a
        /// full set takes three separate calls with the same convention.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double WorkplaneEulerA([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_convention);
        
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double WorkplaneEulerB([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_convention);
        
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double WorkplaneEulerC([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_convention);
        
        /// <summary>
        /// Axis limits are set from strings here but read back as doubles by GetDynamicAxisMin and
        /// GetDynamicAxisMax.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDynamicAxisMin([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_axis_reg_name, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_value);
        
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetDynamicAxisMax([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_axis_reg_name, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_value);
        
        /// <summary>
        /// An omitted axis name is sent as an empty string.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ResetDynamicAxisLimits([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_axis_reg_name = "");
        
        /// <summary>
        /// Returns a double, although SetDynamicAxisMin took its value as a string.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetDynamicAxisMin([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_axis_reg_name);
        
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetDynamicAxisMax([In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_axis_reg_name);
    }
}
#pragma warning restore CS1591
