/*
 * Builds the parameter objects of an option-file model: axis, drilling, generic and user
 * parameters. Each parameter is paired with a new value object chosen from a value-type enum, and
 * group values get their allowed states from string arrays. The typed builders get their value
 * objects from CreateParameterValue or from a value object the caller passes in, and the longer
 * overloads call the shorter ones before setting description and read-only flags. CreatePrototypes
 * uses these same builders to fill one list with the built-in parameter catalogue, grouped by
 * category in the order of its Add calls. The DefaultFormat setter reaches into the base class's
 * Prototypes collection and pushes the new format onto each parameter held there.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// The first type argument of the base is this class itself and the second is the list type
	/// that CreatePrototypes returns. CreateEmptyList and Prototypes are inherited from that base;
	/// this class only supplies the builders and the catalogue content.
	/// </summary>
	public class domParameterFactory : domFactoryWithPrototypeList<domParameterFactory, domParameterList>
	{
		/// <summary>
		/// Backing store for DefaultFormat. Only the property setter writes it, and it is read only
		/// by the getter and by the loop that copies it onto the prototypes.
		/// </summary>
		private domFormat m_defaultFormat;
		
		/// <summary>
		/// Does no setup of its own, so m_defaultFormat keeps its field default until DefaultFormat
		/// is first assigned.
		/// </summary>
		public domParameterFactory()
		{
		}

		/// <summary>
		/// The getter reports the last assigned format and is not computed from the prototypes. A
		/// prototype whose Format was changed directly afterwards can therefore differ from this
		/// value.
		/// </summary>
		public domFormat DefaultFormat
		{
			get { return m_defaultFormat; }
			set
			{
				// The field is stored before the loop, so each prototype receives exactly the
				// value the getter will report.
				m_defaultFormat = value;
				// The foreach casts each element of Prototypes.Values to domParameterBase. An
				// element of another type would throw InvalidCastException partway through,
				// leaving earlier prototypes updated and later ones not. Only parameters present
				// in Prototypes at the moment of assignment change. Parameters built later by the
				// Create methods of this class get no Format from here. Assigning again overwrites
				// any Format that was set on a single prototype in the meantime.
				foreach (domParameterBase p in Prototypes.Values)
					p.Format = m_defaultFormat;
			}
		}

		/// <summary>
		/// Axis parameters always get a real-valued value object, because the value type is not an
		/// argument here. The workplane and rotary flags go straight to the domParameterAxis
		/// constructor, while description and read-only state are left as that constructor sets
		/// them.
		/// </summary>
		public domParameterAxis CreateParameterAxis(string a_sId, string a_sName, bool a_bIsWorkplaneAxis, bool a_bIsRotary)
		{
			// The value is attached in an object initializer, so it is set after the constructor
			// has run and replaces any value the constructor gave ParameterValue.
			return new domParameterAxis(a_sId, a_sName, a_bIsWorkplaneAxis, a_bIsRotary) { ParameterValue = CreateParameterValue(eValueType.Real) };
		}
		
		/// <summary>
		/// Builds through the four-argument overload, so the value object is still a real one, then
		/// sets the description and the read-only flag on the returned instance. Each axis entry in
		/// CreatePrototypes uses this overload with the read-only argument false.
		/// </summary>
		public domParameterAxis CreateParameterAxis(string a_sId, string a_sName, bool a_bIsWorkplaneAxis, bool a_bIsRotary, bool a_bIsReadOnly, string a_sDescription)
		{
			domParameterAxis parameter = CreateParameterAxis(a_sId, a_sName, a_bIsWorkplaneAxis, a_bIsRotary);
			parameter.Description = a_sDescription;
			parameter.IsReadOnly = a_bIsReadOnly;
			return parameter;
		}

		/// <summary>
		/// Turns the value-type enum into a fresh value object through CreateParameterValue and
		/// forwards every other argument unchanged. Both drilling overloads therefore end in the
		/// same constructor call. An enum value the switch does not list yields a null-value
		/// object, not an exception.
		/// </summary>
		public domParameterDrilling CreateParameterDrilling(string a_sId, string a_sName, eValueType a_valueType, eParameterCategory a_iCategory, eTableUsage a_tableUsage, bool a_bIsReadOnly, string a_sDescription)
		{
			return CreateParameterDrilling(a_sId, a_sName, CreateParameterValue(a_valueType), a_iCategory, a_tableUsage, a_bIsReadOnly, a_sDescription);
		}
		
		/// <summary>
		/// This overload attaches a value object the caller has already built, such as a group
		/// value with its states filled in. Category and table usage go to the constructor.
		/// Description, read-only flag and value are assigned afterwards by the initializer, so
		/// they replace whatever the constructor gave those properties.
		/// </summary>
		public domParameterDrilling CreateParameterDrilling(string a_sId, string a_sName, domParameterValueBase a_parameterValue, eParameterCategory a_iCategory, eTableUsage a_tableUsage, bool a_bIsReadOnly, string a_sDescription)
		{
			return new domParameterDrilling(a_sId, a_sName, a_iCategory, a_tableUsage) { Description = a_sDescription, IsReadOnly = a_bIsReadOnly, ParameterValue = a_parameterValue };
		}
		
		/// <summary>
		/// Same pattern as the drilling pair: this overload only creates the value object and
		/// delegates. For example, id SG with eValueType.Duration ends as a domParameterGeneric
		/// holding a domParameterValueDuration.
		/// </summary>
		public domParameterGeneric CreateParameterGeneric(string a_sId, string a_sName, eValueType a_valueType, eParameterType a_type, eParameterCategory a_iCategory, eTableUsage a_tableUsage, bool a_bIsReadOnly, string a_sDescription)
		{
			return CreateParameterGeneric(a_sId, a_sName, CreateParameterValue(a_valueType), a_type, a_iCategory, a_tableUsage, a_bIsReadOnly, a_sDescription);
		}
		
		/// <summary>
		/// The generic form also takes an eParameterType. CreatePrototypes passes Coordinate for
		/// entries such as X, Y, Z and the arc centre components, and Generic elsewhere. The
		/// initializer assignments run after the constructor in the order written: Description,
		/// then IsReadOnly, then ParameterValue.
		/// </summary>
		public domParameterGeneric CreateParameterGeneric(string a_sId, string a_sName, domParameterValueBase a_parameterValue, eParameterType a_type, eParameterCategory a_iCategory, eTableUsage a_tableUsage, bool a_bIsReadOnly, string a_sDescription)
		{
			return new domParameterGeneric(a_sId, a_sName, a_type, a_iCategory, a_tableUsage) { Description = a_sDescription, IsReadOnly = a_bIsReadOnly, ParameterValue = a_parameterValue };
		}

		/// <summary>
		/// User parameters get no category, table usage or parameter type. IsReadOnly is set to
		/// false explicitly, so a parameter built here is writable whatever the constructor's
		/// default is. CreatePrototypes adds no user parameters, so they exist only where callers
		/// build them.
		/// </summary>
		public domParameterUser CreateParameterUser(string a_sId, string a_sName, eValueType a_valueType)
		{
			// The value object comes from CreateParameterValue, so an unlisted eValueType gives a
			// user parameter a null-value object as well.
			return new domParameterUser(a_sId, a_sName) { ParameterValue = CreateParameterValue(a_valueType), IsReadOnly = false };
		}
		
		/// <summary>
		/// Calls the three-argument overload first, so the value object and the writable flag are
		/// in place before the description is set.
		/// </summary>
		public domParameterUser CreateParameterUser(string a_sId, string a_sName, eValueType a_valueType, string a_sDescription)
		{
			domParameterUser parameter = CreateParameterUser(a_sId, a_sName, a_valueType);
			parameter.Description = a_sDescription;
			return parameter;
		}
		
		/// <summary>
		/// Returns a new, separate value object on every call, so no two parameters built through
		/// it share one. Integer, String, Real, Group and Duration each map to their own class. A
		/// group made here starts with no states added by this class; CreateParameterValueGroup is
		/// the builder that fills them.
		/// </summary>
		public domParameterValueBase CreateParameterValue(eValueType a_valueType)
		{
			switch (a_valueType)
			{
				case eValueType.Integer:
					return new domParameterValueInteger();
				case eValueType.String:
					return new domParameterValueString();
				case eValueType.Real:
					return new domParameterValueReal();
				case eValueType.Group:
					return new domParameterValueGroup();
				case eValueType.Duration:
					return new domParameterValueDuration();
				// Any other enum value falls here, including an integer cast to eValueType that
				// has no member, so the method never returns null. The fallback is silent: an
				// eValueType member not listed in this switch shows up only as a parameter holding
				// a domParameterValueNull.
				default:
					return new domParameterValueNull();
			}
		}

		/// <summary>
		/// Appends one state per string in array order, so the first string becomes the first state
		/// added. For example, { "ON", "OFF" } yields two states with ids ON and OFF, in that
		/// order. An empty array gives a group with nothing added, and a null array throws
		/// NullReferenceException when the foreach starts. Repeated strings are each added, because
		/// this method does not check for duplicates.
		/// </summary>
		public domParameterValueGroup CreateParameterValueGroup(string[] a_states)
		{
			// The group is constructed directly rather than through
			// CreateParameterValue(eValueType.Group). Both paths give a domParameterValueGroup,
			// but only this one adds states.
			domParameterValueGroup result = new domParameterValueGroup();
			foreach (string state in a_states)
				result.States.Add((domGroupState)CreateGroupStateProtected(state));
			return result;
		}

		/// <summary>
		/// Sets only the id; unlike CreateGroupState, this builder takes no value argument.
		/// </summary>
		public domGroupStateProtected CreateGroupStateProtected(string a_sId)
		{
			return new domGroupStateProtected(a_sId);
		}

		/// <summary>
		/// Shorthand that passes string.Empty as the value, so the state's Value is set explicitly
		/// by the two-argument overload instead of being left as the constructor leaves it.
		/// </summary>
		public domGroupState CreateGroupState(string a_sId)
		{
			return CreateGroupState(a_sId, string.Empty);
		}
		
		/// <summary>
		/// Value is assigned in an initializer after the constructor. A null a_value is stored as
		/// given, since nothing here replaces it.
		/// </summary>
		public domGroupState CreateGroupState(string a_sId, string a_value)
		{
			return new domGroupState(a_sId) { Value = a_value };
		}

		/// <summary>
		/// Starts from an empty list and appends each built-in parameter in a fixed order, grouped
		/// by eParameterCategory. The order is: program, toolpath, controller switches, move,
		/// machine axes, tool, workplane, workplane in world coordinates, drilling and thread
		/// milling, probing, arc, spline, workpiece, option-file settings and info, then
		/// traceability. Each call builds new parameter and value objects, so parameters from two
		/// calls are distinct instances. No Format is set here; DefaultFormat applies one to
		/// whatever Prototypes holds.
		/// </summary>
		public override domParameterList CreatePrototypes()
		{
			// The empty list comes from the inherited CreateEmptyList, so its concrete instance
			// and any setup it carries are decided by the base class, not by this method.
			domParameterList result = CreateEmptyList();

			// Program-level entries all pass eTableUsage.None. The input-units group uses the
			// value-object overload so that its MM and INCH states exist when the parameter is
			// created.
			result.Add(CreateParameterGeneric("SC", "Input Linear Units", CreateParameterValueGroup(new string[] { "MM", "INCH" } ), eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, false, "The units used to input linear units (MM / INCH)."));
			// The first-point components XF, YF and ZF, and the first tool-vector components IF,
			// JF and KF, are separate Coordinate reals. Each component is its own parameter with
			// its own id and value object.
			result.Add(CreateParameterGeneric("XF", "From X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The X coordinate of the first programmed point, not appropriate for use in multi axis option files."));
			result.Add(CreateParameterGeneric("YF", "From Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The Y coordinate of the first programmed point, not appropriate for use in multi axis option files."));
			result.Add(CreateParameterGeneric("ZF", "From Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The Z coordinate of the first programmed point, not appropriate for use in multi axis option files."));
			result.Add(CreateParameterGeneric("IF", "Tool Vector From X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The X coordinate of the first programmed tool vector."));
			result.Add(CreateParameterGeneric("JF", "Tool Vector From Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The Y coordinate of the first programmed tool vector."));
			result.Add(CreateParameterGeneric("KF", "Tool Vector From Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Program, eTableUsage.None, false, "The Z coordinate of the first programmed tool vector."));
			// NO is an Integer value, so it gets a domParameterValueInteger, unlike the
			// real-valued coordinates above it.
			result.Add(CreateParameterGeneric("NO", "Program Number", eValueType.Integer, eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, false, "The number of the NC Program."));
			// SG, VE, PG and NC are created read-only, while the entries before them in this block
			// stay writable. SG uses the Duration value type, so it holds a
			// domParameterValueDuration rather than a real.
			result.Add(CreateParameterGeneric("SG", "Program Cutting Duration", eValueType.Duration, eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, true, "The duration of the NC Program."));
			result.Add(CreateParameterGeneric("VE", "CAM System Version Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, true, "The version of the CAM System used to create the cutfile."));
			result.Add(CreateParameterGeneric("PG", "Project Name", eValueType.String, eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, true, "The name of the project generated in CLDATA."));
			result.Add(CreateParameterGeneric("NC", "NC Program Name", eValueType.String, eParameterType.Generic, eParameterCategory.Program, eTableUsage.None, true, "The name of the associated NC Program."));

			// Toolpath entries mostly pass eTableUsage.All, but OT and TVF pass None and CDR
			// passes Toolpath. Check this argument when adding or moving an entry rather than
			// copying a neighbouring line.
			result.Add(CreateParameterGeneric("RS", "Skim Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "The skim rate."));
			result.Add(CreateParameterGeneric("TPR", "Skim Distance", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "The skim distance"));
			result.Add(CreateParameterGeneric("RP", "Plunge Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "The Plunge Rate from a PowerMILL cutfile is used as the Feed Rate if the cutfile is of type Plunging."));
			result.Add(CreateParameterGeneric("RC", "Cutting Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "The rate (or speed) that the material moves past the cutting edge of the tool. See also Feed Rate."));
			result.Add(CreateParameterGeneric("OT", "CLDATA Tolerance", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.None, false, "The tolerance for an input toolpath in the CLDATA. The toolpath cannot be moved away from the model by more than this value. For PowerMILL, it is set to the machining tolerance, so Tolerance = (INTOL + OUTTOL)*0.5."));
			result.Add(CreateParameterGeneric("TK", "Thickness", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "The thickness (stock offset) left on the model."));
			// TM, CL, TP, SR and SF are read-only, while TSS after them is writable again, so
			// read-only flags in this block are not grouped by position. TM is the second Duration
			// value in the catalogue, after SG.
			result.Add(CreateParameterGeneric("TM", "Toolpath Cutting Duration", eValueType.Duration, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, true, "The length of time required to cut the toolpath."));
			result.Add(CreateParameterGeneric("CL", "Toolpath Length", eValueType.Real, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, true, "The length of the toolpath."));
			result.Add(CreateParameterGeneric("TP", "Toolpath Name", eValueType.String, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, true, "The name of the toolpath."));
			// SR is a five-state group built inline. The order of the strings is the order in
			// which the states are added to the group.
			result.Add(CreateParameterGeneric("SR", "Toolpath Type", CreateParameterValueGroup(new string[] { "ROUGHING", "FINISHING", "DRILLING", "SEMIFINISHING", "PROBING" } ), eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, true, "The type of the toolpath."));
			result.Add(CreateParameterGeneric("SF", "Toolpath Cutting Strategy", eValueType.String, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, true, "The cutting strategy used within PowerMILL."));
			result.Add(CreateParameterGeneric("TSS", "Toolpath Strategy Subtype", eValueType.String, eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.All, false, "Strategy type (e.g. single peck for drilling)"));
			// TVF and CDR are writable groups. CDR is the only entry in the whole catalogue that
			// passes eTableUsage.Toolpath.
			result.Add(CreateParameterGeneric("TVF", "Variable Feed Rate", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.None, false, "The toolpath following this record contains some feedrates which are not plunge,cutting or rapid"));
			result.Add(CreateParameterGeneric("CDR", "Cutting Direction", CreateParameterValueGroup(new string[] { "ANY", "CLIMB", "CONVENTIONAL" } ), eParameterType.Generic, eParameterCategory.Toolpath, eTableUsage.Toolpath, false, "Cutting direction of the toolpath"));

			// Each controller switch is a writable group value with table usage None and its
			// states listed inline. The string arrays fix both the set of states and their order.
			// Adding a state means extending the array here, since nothing else in this class
			// creates states for these groups.
			result.Add(CreateParameterGeneric("MM", "Motion Mode", CreateParameterValueGroup(new string[] { "LIN", "RAP", "CW", "CCW", "SPL", "CYC" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The Motion Mode (LIN / RAP / CW / CCW / SPL / CYC / REF)."));
			result.Add(CreateParameterGeneric("SE", "Spindle Direction Mode", CreateParameterValueGroup(new string[] { "OFF", "CW", "CCW" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The Spindle Rotation Mode (CW / CCW / OFF)."));
			// The coolant group has nine states. ON and OFF sit in the same list as the specific
			// coolant kinds, as peer states of one group.
			result.Add(CreateParameterGeneric("CO", "Coolant Mode", CreateParameterValueGroup(new string[] { "ON", "OFF", "FLOOD", "MIST", "TAPPING", "VACUUM", "THROUGH", "AIR", "DOUBLE" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The Coolant Mode (ON / OFF / FLOOD / MIST / TAPPING / VACUUM / THROUGH / AIR / DOUBLE)."));
			result.Add(CreateParameterGeneric("CU", "Cutter Compensation Mode", CreateParameterValueGroup(new string[] { "ON", "OFF", "LEFT", "RIGHT" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The Cutter Compensation Mode (ON / OFF / LEFT / RIGHT)."));
			// XP lists OFF before ON, the reverse of MW and TC just below. Because array order is
			// the order of the added states, on/off groups in this catalogue do not share one
			// common state order.
			result.Add(CreateParameterGeneric("XP", "RTCP Mode", CreateParameterValueGroup(new string[] { "OFF", "ON" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The Rotation Tool Compensation Point (ON / OFF). If it is set to OFF, Veltelio PostProcessor will calculate the Pivot Point from the tip of the tool."));
			result.Add(CreateParameterGeneric("MW", "Workplane Transformation Mode", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "This can be controlled manually using Set Workplane ON and OFF."));
			result.Add(CreateParameterGeneric("TC", "Tool Length Compensation Mode", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "The tool length compensation value."));
			result.Add(CreateParameterGeneric("FM", "Feed Mode", CreateParameterValueGroup(new string[] { "PER_MINUTE", "PER_ROTATION", "INVERSE_TIME" } ), eParameterType.Generic, eParameterCategory.ControllerSwitches, eTableUsage.None, false, "Sets Feed Rate representation mode: mm(inch) per minute, mm(inch) per one tool rotation or inverse time."));			

			// Contact normal, tool position and tool vector components are writable Coordinate
			// reals. The retract-and-reconfigure points that follow are Coordinate reals created
			// read-only.
			result.Add(CreateParameterGeneric("NX", "Contact Normal X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The X coordinate of the contact normal."));
			result.Add(CreateParameterGeneric("NY", "Contact Normal Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The Y coordinate of the contact normal."));
			result.Add(CreateParameterGeneric("NZ", "Contact Normal Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The Z coordinate of the contact normal."));
			// X, Y and Z use the id itself as the display name, unlike most entries, whose names
			// are spelled out.
			result.Add(CreateParameterGeneric("X", "X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The current X coordinate of the tool."));
			result.Add(CreateParameterGeneric("Y", "Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The current Y coordinate of the tool."));
			result.Add(CreateParameterGeneric("Z", "Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The current Z coordinate of the tool."));
			result.Add(CreateParameterGeneric("IT", "Tool Vector X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The X coordinate of the current tool vector."));
			result.Add(CreateParameterGeneric("JT", "Tool Vector Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The Y coordinate of the current tool vector."));
			result.Add(CreateParameterGeneric("KT", "Tool Vector Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, false, "The Z coordinate of the current tool vector."));
			// The origin, safe and plunge points are each split into X, Y and Z entries and added
			// as consecutive triples: nine read-only parameters in all.
			result.Add(CreateParameterGeneric("ROX", "RR Origin X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure origin point."));
			result.Add(CreateParameterGeneric("ROY", "RR Origin Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure origin point."));
			result.Add(CreateParameterGeneric("ROZ", "RR Origin Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure origin point."));
			result.Add(CreateParameterGeneric("RSX", "RR Safe X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure safe point."));
			result.Add(CreateParameterGeneric("RSY", "RR Safe Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure safe point."));
			result.Add(CreateParameterGeneric("RSZ", "RR Safe Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure safe point."));
			result.Add(CreateParameterGeneric("RPX", "RR Plunge X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure plunge point."));
			result.Add(CreateParameterGeneric("RPY", "RR Plunge Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure plunge point."));
			result.Add(CreateParameterGeneric("RPZ", "RR Plunge Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Move, eTableUsage.None, true, "Retract & Reconfigure plunge point."));
			// MZ, TA, AM, JM and MK are group values. AM and JM share the same four states, with
			// NONE first, whereas TA has only the three axis modes and no NONE state.
			result.Add(CreateParameterGeneric("MZ", "Output Point Mode", CreateParameterValueGroup(new string[] { "TOOL_TIP", "PIVOT", "GAUGE_FACE" } ), eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "Contains information about the mode of the point coordinates currently held in the X, Y and Z parameters."));
			result.Add(CreateParameterGeneric("OI", "Output Point Info", eValueType.String, eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "Contains information about the properties of the point coordinates currently held in the X, Y and Z parameters."));
			result.Add(CreateParameterGeneric("TA", "Axis Mode", CreateParameterValueGroup(new string[] { "3AXIS", "5AXIS", "3+2" } ), eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "Current axis mode depending on Multiaxis ON/OFF state and multiaxis existance in the program."));
			result.Add(CreateParameterGeneric("AM", "Toolpath Axis Mode", CreateParameterValueGroup(new string[] { "NONE", "3AXIS", "5AXIS", "3+2" } ), eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "Axis mode of a current toolpath."));
			result.Add(CreateParameterGeneric("JM", "Join-Up Axis Mode", CreateParameterValueGroup(new string[] { "NONE", "3AXIS", "5AXIS", "3+2" } ), eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "Axis mode of a current join-up."));
			// The move-type group lists thirteen states. Each string becomes one protected state
			// id, in the order written.
			result.Add(CreateParameterGeneric("MK", "Move Type", CreateParameterValueGroup(new string[] { "CUTTING", "LINK", "APPROACH", "RETRACT", "PLUNGE", "LEAD_IN", "LEAD_OUT", "CYCLE_LINK", "CYCLE_PLUNGE", "CYCLE_RAPID", "CYCLE_OUTPUT", "JOINUP_3AXIS", "JOINUP" } ), eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "The Move Type (CUTTING / LINK / APPROACH / RETRACT / PLUNGE / LEAD IN / LEAD OUT / CYCLE LINK / CYCLE PLUNGE / CYCLE RAPID / CYCLE OUTPUT / JOINUP 3 AXIS / JOINUP)."));
			result.Add(CreateParameterGeneric("S", "Spindle Speed", eValueType.Real, eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "The spindle speed."));
			result.Add(CreateParameterGeneric("F", "Feed Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.Move, eTableUsage.None, false, "The feed rate is the distance (in millimetres, for metric units) that a cutting tool advances per revolution. The Plunge Rate value is used instead if the cutfile is of type Plunging."));

            // Machine axes use CreateParameterAxis, so each gets a real value object. The third
            // argument marks the W-prefixed entries as workplane axes and the fourth marks A, B
            // and C as rotary. For example, MACHB passes false then true, while WMACHX passes true
            // then false. All twelve axis entries are writable.
            result.Add(CreateParameterAxis("MACHX", "Machine X", false, false, false, "Coordinate of Machine X axis."));
            result.Add(CreateParameterAxis("MACHY", "Machine Y", false, false, false, "Coordinate of Machine Y axis."));
            result.Add(CreateParameterAxis("MACHZ", "Machine Z", false, false, false, "Coordinate of Machine Z axis."));
            result.Add(CreateParameterAxis("MACHA", "Machine A", false, true, false, "Coordinate of Machine A axis."));
            result.Add(CreateParameterAxis("MACHB", "Machine B", false, true, false, "Coordinate of Machine B axis."));
            result.Add(CreateParameterAxis("MACHC", "Machine C", false, true, false, "Coordinate of Machine C axis."));
            // The workplane axis entries repeat the machine axis set in the same X, Y, Z, A, B, C
            // order, with the workplane flag set to true.
            result.Add(CreateParameterAxis("WMACHX", "WP Machine X", true, false, false, "Coordinate of WP Machine X axis."));
            result.Add(CreateParameterAxis("WMACHY", "WP Machine Y", true, false, false, "Coordinate of WP Machine Y axis."));
            result.Add(CreateParameterAxis("WMACHZ", "WP Machine Z", true, false, false, "Coordinate of WP Machine Z axis."));
            result.Add(CreateParameterAxis("WMACHA", "WP Machine A", true, true, false, "Coordinate of WP Machine A axis."));
            result.Add(CreateParameterAxis("WMACHB", "WP Machine B", true, true, false, "Coordinate of WP Machine B axis."));
            result.Add(CreateParameterAxis("WMACHC", "WP Machine C", true, true, false, "Coordinate of WP Machine C axis."));
            
            // Tool entries: the numeric ones, including counts and numbers such as PN, TN, TB, TR
            // and TF, are Real, so they get domParameterValueReal rather than integer values.
            // Table usage is All for TN, TL, TD, TS, TI, TT, TB, TR, TX and TF, and None for the
            // others in this block.
            result.Add(CreateParameterGeneric("PN", "Tool Number Next", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The number of the next tool."));
			result.Add(CreateParameterGeneric("TN", "Tool Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The number of the tool."));
			result.Add(CreateParameterGeneric("TL", "Tool Length", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "'The length is the total length of the cutter and holder assembly when it is mounted in the machine. The length is measured from the tip of the tool to the Gauge Face, which is the ground face of the spindle."));
			result.Add(CreateParameterGeneric("TD", "Tool Diameter", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The diameter of the tool."));
			result.Add(CreateParameterGeneric("TS", "Tool Name", eValueType.String, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The name of the tool."));
			result.Add(CreateParameterGeneric("TI", "Tool Tip Radius", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The radius of the tool tip."));
			result.Add(CreateParameterGeneric("TT", "Tool Type", eValueType.String, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The type of tool."));
			// TO is the only group value in the tool block; its two states are added in the order
			// TIP, CENTRE.
			result.Add(CreateParameterGeneric("TO", "Tool Output Point", CreateParameterValueGroup(new string[] { "TIP", "CENTRE" } ), eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The tool output point (Tip / Centre)."));
			result.Add(CreateParameterGeneric("TB", "Tool Length Offset Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The tool length offset number in the machine table."));
			result.Add(CreateParameterGeneric("TR", "Tool Radius Offset Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The tool radius offset number in the machine table."));
			result.Add(CreateParameterGeneric("TX", "Tool Compensation Length", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The compensation length is only useful for 3 axis and is used to transform the whole toolpath in Z by that length."));
			result.Add(CreateParameterGeneric("RO", "Tool Compensation Radius", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The tool radius compensation value."));
			result.Add(CreateParameterGeneric("TF", "Tool Flutes Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.All, false, "The number of flutes."));
			result.Add(CreateParameterGeneric("SQ", "Tool Cutting Length", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The cutting length of the tool."));
			result.Add(CreateParameterGeneric("TE", "Tool Taper Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The tool taper angle."));
			result.Add(CreateParameterGeneric("RX", "Tool Tip Radius X", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The X value of the tool tip radius."));
			result.Add(CreateParameterGeneric("RY", "Tool Tip Radius Y", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The Y value of the tool tip radius."));
			result.Add(CreateParameterGeneric("RL", "Tool Overhang", eValueType.Real, eParameterType.Generic, eParameterCategory.Tool, eTableUsage.None, false, "The value of the tool overhang required to avoid collisions."));
			
			// Workplane origin, rotation matrix, Euler angles and start and safe heights are
			// Generic reals, not Coordinate, even where they hold coordinate values. WN and WI are
			// strings.
			result.Add(CreateParameterGeneric("XO", "Workplane Origin X", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The displacement of the set local origin relative to the global origin for the X coordinate. Used in Workplane Transformation for 3+2 enabled controllers."));
            result.Add(CreateParameterGeneric("YO", "Workplane Origin Y", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The displacement of the set local origin relative to the global origin for the Y coordinate."));
            result.Add(CreateParameterGeneric("ZO", "Workplane Origin Z", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The displacement of the set local origin relative to the global origin for the Z coordinate."));
			// The matrix entries follow row-major order by their names: O1 is element 00, O3 is
			// element 02 and O4 is element 10, through O9 as element 22.
			result.Add(CreateParameterGeneric("O1", "Output Rotation Matrix 00", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O2", "Output Rotation Matrix 01", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O3", "Output Rotation Matrix 02", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O4", "Output Rotation Matrix 10", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O5", "Output Rotation Matrix 11", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O6", "Output Rotation Matrix 12", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O7", "Output Rotation Matrix 20", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O8", "Output Rotation Matrix 21", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			result.Add(CreateParameterGeneric("O9", "Output Rotation Matrix 22", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The elements of a rotation matrix defining the local coordinates relative to the global coordinates."));
			// The id CW here is a parameter id. The CW strings inside the spindle-direction and
			// motion-mode groups are state ids inside those group values, so they are separate
			// objects from this parameter.
			result.Add(CreateParameterGeneric("AW", "Workplane Euler A", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The Euler angle A taken from the rotation matrix of the local coordinates. The angular position can be described by three Euler angles or two Machine angles, depending on how the controller is set up."));
			result.Add(CreateParameterGeneric("BW", "Workplane Euler B", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The Euler angle B taken from the rotation matrix of the local coordinates."));
			result.Add(CreateParameterGeneric("CW", "Workplane Euler C", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The Euler angle C taken from the rotation matrix of the local coordinates."));
			result.Add(CreateParameterGeneric("WN", "Workplane Toolpath Name", eValueType.String, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The name of the toolpath output in local coordinates."));
			result.Add(CreateParameterGeneric("WI", "Workplane Output Name", eValueType.String, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The name of the workplane used to output the local coordinates."));
			result.Add(CreateParameterGeneric("WX", "WP mxs X", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The workplane X coordinate for multi-axis representation."));
			result.Add(CreateParameterGeneric("WY", "WP mxs Y", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The workplane Y coordinate for multi-axis representation."));
			result.Add(CreateParameterGeneric("WZ", "WP mxs Z", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The workplane Z coordinate for multi-axis representation."));
			result.Add(CreateParameterGeneric("ZS", "WP Start Z", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The workplane start height."));
			result.Add(CreateParameterGeneric("SZ", "WP Safe Z", eValueType.Real, eParameterType.Generic, eParameterCategory.Workplane, eTableUsage.None, false, "The workplane safe height."));

			// World-coordinate copies of the workplane: UX to UZ for the origin and U1 to U9 for
			// the matrix, using the same row-major naming as O1 to O9. Each of these passes an
			// empty description string and uses the WorkplaneInWorldCS category.
			result.Add(CreateParameterGeneric("UX", "CAD WP Origin X", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("UY", "CAD WP Origin Y", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("UZ", "CAD WP Origin Z", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U1", "CAD WP Matrix 00", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U2", "CAD WP Matrix 01", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U3", "CAD WP Matrix 02", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U4", "CAD WP Matrix 10", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U5", "CAD WP Matrix 11", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U6", "CAD WP Matrix 12", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U7", "CAD WP Matrix 20", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U8", "CAD WP Matrix 21", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("U9", "CAD WP Matrix 22", eValueType.Real, eParameterType.Generic, eParameterCategory.WorkplaneInWorldCS, eTableUsage.None, false, ""));
			
			// The Drilling category mixes two classes. SJ and the entries from PT onwards are
			// domParameterGeneric, while FD through RT are built with CreateParameterDrilling and
			// are domParameterDrilling. A type check for domParameterDrilling therefore matches
			// only FD through RT. The SJ group lists NONE first, and a new cycle type must be
			// appended to this array to exist as a state.
			result.Add(CreateParameterGeneric("SJ", "Drilling Cycle Type", CreateParameterValueGroup(new string[] { "NONE", "SINGLE_PECKING", "DEEP_DRILL", "DEEP_DRILL_2", "BREAK_CHIP", "TAPPING", "RIGID_TAPPING", "HELICAL", "REVERSE_HELICAL", "REAM", "COUNTER_BORE", "BORE_3", "BORE_4", "BORE_5", "HELICAL_CLOCKWISE", "REVERSE_HELICAL_CW", "PROFILE", "PROFILE_CW", "FINE_BORING", "CYCLE_1", "CYCLE_2", "CYCLE_3", "CYCLE_4", "CYCLE_5", "THREAD_MILL_UP_CCW", "THREAD_MILL_UP_CW", "THREAD_MILL_DOWN_CCW", "THREAD_MILL_DOWN_CW" } ), eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "The current type of drilling cycle."));
			result.Add(CreateParameterDrilling("FD", "Drilling First Depth", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The depth of the first peck of a drilling cycle."));
			result.Add(CreateParameterDrilling("DI", "Drilling Peck Depth", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The depth of a cycle peck."));
			// DQ is the only Integer entry among the drilling and thread-milling parameters; the
			// depths, rates and factors around it are Real.
			result.Add(CreateParameterDrilling("DQ", "Drilling Number of Depths", eValueType.Integer, eParameterCategory.Drilling, eTableUsage.None, false, "The number of pecks in a cycle."));
			result.Add(CreateParameterDrilling("DT", "Drilling Total Depth", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The total depth of the cycle hole."));
			result.Add(CreateParameterDrilling("CP", "Drilling Clear Plane", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The height of a cycle lead move's plane."));
			result.Add(CreateParameterDrilling("CF", "Drilling Feed Rate", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The feed rate for a cycle. See also Feed Rate."));
			result.Add(CreateParameterDrilling("BT", "Drilling Hole Top", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "Height of hole top measured from last Z position."));
			result.Add(CreateParameterDrilling("DW", "Drilling Dwell", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The length of a cycle dwell."));
			result.Add(CreateParameterDrilling("HD", "Drilling Hole Diameter", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The diameter of the hole associated with a cycle."));
			result.Add(CreateParameterDrilling("RT", "Drilling Retract 2nd Height", eValueType.Real, eParameterCategory.Drilling, eTableUsage.None, false, "The retract distance after the drill."));
			// From PT onwards the block switches back to CreateParameterGeneric. These entries are
			// domParameterGeneric with eParameterType.Generic even though they share the Drilling
			// category.
			result.Add(CreateParameterGeneric("PT", "Drilling Thread Pitch", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "This is calculated inside the Postprocessor from values in the output (otherwise, it needs to be set)."));
			result.Add(CreateParameterGeneric("DU", "Drilling User Parameter", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Allows you to set a user parameter for a drilling cycle."));
			result.Add(CreateParameterGeneric("PD", "Drilling Peck Decrement", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Peck decrement if each peck is to be smaller than the last"));
			result.Add(CreateParameterGeneric("MP", "Drilling Minimum Peck", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Smallest peck if each peck is to be smaller than the last"));
			result.Add(CreateParameterGeneric("FRS", "Drilling Feed Reduction Start", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Proportion by which feed is to be reduced at the bottom of the drill"));
			result.Add(CreateParameterGeneric("RDS", "Drilling Feed Reduction Distance Start", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Distance for which feed is to be reduced at the bottom of the drill"));
			result.Add(CreateParameterGeneric("RF", "Drilling Feed Reduction End", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Proportion by which feed is to be reduced at the bottom of the drill"));
			result.Add(CreateParameterGeneric("RE", "Drilling Feed Reduction Distance End", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Distance for which feed is to be reduced at the bottom of the drill"));
			// FC, DEM and DRR are two-state groups with different leading states: FC starts with
			// PARTIAL_RETRACT, DEM with OFF and DRR with ON. Do not assume a common state order
			// across similar switches.
			result.Add(CreateParameterGeneric("FC", "Drilling Retract Mode", CreateParameterValueGroup(new string[] { "PARTIAL_RETRACT", "FULL_RETRACT" } ), eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Drilling : if 1 retract to safe Z (G98) otherwise to the clear plane (G99)"));
			result.Add(CreateParameterGeneric("DEM", "Drilling Expanded Cycle Mode", CreateParameterValueGroup(new string[] { "OFF", "ON" } ), eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Drilling : Expanded Cycle Mode"));
			result.Add(CreateParameterGeneric("DDA", "Drilling Draft Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Peck decrement if each peck is to be smaller than the last"));
			result.Add(CreateParameterGeneric("DOA", "Drilling Overlap Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "The factor by which a profile overlaps in profile drilling"));
			result.Add(CreateParameterGeneric("RDF", "Drilling Retract Factor", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "The factor of the peck used to retract for break chip drilling"));
			result.Add(CreateParameterGeneric("RFF", "Drilling Retract Feed Factor", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "The retract may be done at a different feedrate from cutting"));
			result.Add(CreateParameterGeneric("DCD", "Drilling Chamfer Diameter", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Chamfer diameter for drilling"));
			result.Add(CreateParameterGeneric("DSP", "Drilling Sub Peck", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Subsidiary peck (for each peck several sub pecks are performed)"));
			result.Add(CreateParameterGeneric("DRR", "Drilling Rapid Retract", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "If ON then drilling cycle retracts at rapid"));
			result.Add(CreateParameterGeneric("CHD", "Drilling Hole Depth", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "The depth of the actual hole"));
			result.Add(CreateParameterGeneric("DSO", "Drilling Start Offset", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Incremental offset from the hole top"));

			// Thread-milling entries are filed under eParameterCategory.Drilling, with no category
			// of their own in this catalogue. The cut and turn counts are Real, not Integer.
			result.Add(CreateParameterGeneric("TAW", "Thread Milling Allowance", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Thread Milling Allowance"));
			result.Add(CreateParameterGeneric("TCN", "Thread Milling Cuts Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Thread Milling Cuts Number"));
			result.Add(CreateParameterGeneric("TTN", "Thread Milling Turns Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Thread Milling Turns Number"));
			result.Add(CreateParameterGeneric("TLA", "Thread Milling Lead Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Drilling, eTableUsage.None, false, "Thread Milling Lead Angle"));

			// Probing distances and speeds are Generic reals. The search direction, target point
			// and expected touch point triples are Coordinate reals, and DB is the only group
			// value in this block.
			result.Add(CreateParameterGeneric("DA", "Probing Approach Distance", eValueType.Real, eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "The approach distance used in a PowerINSPECT probe path."));
			result.Add(CreateParameterGeneric("DR", "Probing Retract Distance", eValueType.Real, eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "The distance that the probe is retracted in PowerINSPECT."));
			result.Add(CreateParameterGeneric("DC", "Probing Search Distance", eValueType.Real, eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "The length of the probing search in  PowerINSPECT."));
			result.Add(CreateParameterGeneric("DO", "Probing Touch Speed", eValueType.Real, eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "The speed of the probing touches in PowerINSPECT."));
			result.Add(CreateParameterGeneric("DM", "Probing Move Speed", eValueType.Real, eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "The speed of the move in PowerINSPECT."));
			result.Add(CreateParameterGeneric("VI", "Probing Search Direction I", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The X coordinate of the probing search direction in PowerINSPECT."));
			result.Add(CreateParameterGeneric("VJ", "Probing Search Direction J", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Y coordinate of the probing search direction in PowerINSPECT."));
			result.Add(CreateParameterGeneric("VK", "Probing Search Direction K", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Z coordinate of the probing search direction in PowerINSPECT."));
			result.Add(CreateParameterGeneric("DB", "Probing Is Composite Move Used", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.Probing, eTableUsage.None, false, "Set to ON for a composite move in PowerINSPECT. Otherwise, set to OFF."));
			result.Add(CreateParameterGeneric("BX", "Probing Target Point X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The X coordinate of the probing target point in PowerINSPECT."));
			result.Add(CreateParameterGeneric("BY", "Probing Target Point Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Y coordinate of the probing target point in PowerINSPECT."));
			result.Add(CreateParameterGeneric("BZ", "Probing Target Point Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Z coordinate of the probing target point in PowerINSPECT."));
			result.Add(CreateParameterGeneric("CX", "Probing Expected Touch Point X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The X coordinate of the point that is expected to be touched next in a PowerINSPECT probe path."));
			result.Add(CreateParameterGeneric("CY", "Probing Expected Touch Point Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Y coordinate of the point that is expected to be touched next in a PowerINSPECT probe path."));
			result.Add(CreateParameterGeneric("CZ", "Probing Expected Touch Point Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Probing, eTableUsage.None, false, "The Z coordinate of the point that is expected to be touched next in a PowerINSPECT probe path."));

			// PL is a three-state plane group. The axis vector, start, centre and middle-point
			// components are Coordinate reals, while the angles, radius and tolerance are Generic
			// reals.
			result.Add(CreateParameterGeneric("PL", "Arc Plane Mode", CreateParameterValueGroup(new string[] { "XY", "XZ", "YZ" } ), eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "From a PowerMILL cutfile, this is the tool axis (XY, XZ or YZ) used as the current plane for arc interpolation."));
			result.Add(CreateParameterGeneric("XA", "Arc Axis Vector X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The X coordinate of the vector normal to the plane of an assigned arc."));
			result.Add(CreateParameterGeneric("YA", "Arc Axis Vector Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Y coordinate of the vector normal to the plane of an assigned arc."));
			result.Add(CreateParameterGeneric("ZA", "Arc Axis Vector Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Z coordinate of the vector normal to the plane of an assigned arc."));
			result.Add(CreateParameterGeneric("XB", "Arc Start X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The X coordinate of an initial arc point."));
			result.Add(CreateParameterGeneric("YB", "Arc Start Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Y coordinate of an initial arc point."));
			result.Add(CreateParameterGeneric("ZB", "Arc Start Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Z coordinate of an initial arc point."));
			result.Add(CreateParameterGeneric("I", "Arc Centre X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The X coordinate of the centre of an arc move. This often requires the associated format to be set to Incremental Mode."));
			result.Add(CreateParameterGeneric("J", "Arc Centre Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Y coordinate of the centre of an arc move. This often requires the associated format to be set to Incremental Mode."));
			result.Add(CreateParameterGeneric("K", "Arc Centre Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Z coordinate of the centre of an arc move. This often requires the associated format to be set to Incremental Mode."));
			result.Add(CreateParameterGeneric("AMX", "Arc Middle Point X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The X coordinate of arc miiddle point."));
			result.Add(CreateParameterGeneric("AMY", "Arc Middle Point Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Y coordinate of arc miiddle point."));
			result.Add(CreateParameterGeneric("AMZ", "Arc Middle Point Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Arc, eTableUsage.None, false, "The Z coordinate of arc miiddle point."));
			result.Add(CreateParameterGeneric("ASA", "Arc Start Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "The start arc angle."));
			result.Add(CreateParameterGeneric("AEA", "Arc End Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "The end arc angle."));
			result.Add(CreateParameterGeneric("RD", "Arc Radius", eValueType.Real, eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "The radius of an assigned arc."));
			result.Add(CreateParameterGeneric("AA", "Arc Travel Angle", eValueType.Real, eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "The angle between the vector from the centre of an arc to its start point and from the centre of the arc to the arc's finish point."));
			result.Add(CreateParameterGeneric("AT", "Arc Linearisation Tolerance", eValueType.Real, eParameterType.Generic, eParameterCategory.Arc, eTableUsage.None, false, "The tolerance of arc linearisation specified by the user."));
			
			// Spline coefficients come in x, y and z triples for orders 0 to 3 by their names, all
			// Generic reals. SO and SM, which close the block, are Integer values.
			result.Add(CreateParameterGeneric("FI", "Spline K0x", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K0x\"."));
			result.Add(CreateParameterGeneric("FJ", "Spline K0y", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K0y\"."));
			result.Add(CreateParameterGeneric("FK", "Spline K0z", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K0z\"."));
			result.Add(CreateParameterGeneric("GI", "Spline K1x", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K1x\" (MillPlus X51)."));
			result.Add(CreateParameterGeneric("GJ", "Spline K1y", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K1y\" (MillPlus Y51)."));
			result.Add(CreateParameterGeneric("GK", "Spline K1z", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K1z\" (MillPlus Z51)."));
			result.Add(CreateParameterGeneric("HI", "Spline K2x", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K2x\" (MillPlus X52)."));
			result.Add(CreateParameterGeneric("HJ", "Spline K2y", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K2y\" (MillPlus Y52)."));
			result.Add(CreateParameterGeneric("HK", "Spline K2z", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K2z\" (MillPlus Z52)."));
			result.Add(CreateParameterGeneric("II", "Spline K3x", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K3x\" (MillPlus X53)."));
			result.Add(CreateParameterGeneric("IJ", "Spline K3y", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K3y\" (MillPlus Y53)."));
			result.Add(CreateParameterGeneric("IK", "Spline K3z", eValueType.Real, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "Spline coefficient \"Spline K3z\" (MillPlus Z53)."));
			result.Add(CreateParameterGeneric("SO", "Spline Order", eValueType.Integer, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "The order of the spline coefficients."));
			result.Add(CreateParameterGeneric("SM", "Spline Mode", eValueType.Integer, eParameterType.Generic, eParameterCategory.Spline, eTableUsage.None, false, "For example, the mode representing Cubic Polynomial Splines."));

			// Block extents are Coordinate reals in min and max triples, X1 to Z1 then X2 to Z2.
			// SN, the last workpiece entry, is an Integer.
			result.Add(CreateParameterGeneric("X1", "Block Min X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The lower block limit along the X axis. Together with X Block Max, this defines the extents of the PowerMILL material block along the X axis."));
			result.Add(CreateParameterGeneric("Y1", "Block Min Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The lower block limit along the Y axis. Together with Y Block Max, this defines the extents of the PowerMILL material block along the Y axis."));
			result.Add(CreateParameterGeneric("Z1", "Block Min Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The lower block limit along the Z axis. Together with z Block Max, this defines the extents of the PowerMILL material block along the Z axis."));
			result.Add(CreateParameterGeneric("X2", "Block Max X", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The upper block limit along the X axis. Together with X Block Min, this defines the extents of the PowerMILL material block along the X axis."));
			result.Add(CreateParameterGeneric("Y2", "Block Max Y", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The upper block limit along the Y axis. Together with Y Block Min, this defines the extents of the PowerMILL material block along the Y axis."));
			result.Add(CreateParameterGeneric("Z2", "Block Max Z", eValueType.Real, eParameterType.Coordinate, eParameterCategory.Workpiece, eTableUsage.None, false, "The upper block limit along the Z axis. Together with Z Block Min, this defines the extents of the PowerMILL material block along the Z axis."));
			result.Add(CreateParameterGeneric("SN", "Workpiece Coordinate System Number", eValueType.Integer, eParameterType.Generic, eParameterCategory.Workpiece, eTableUsage.None, false, "The number of the Workpiece Coordinate System. In other words, the number of the datum shift (usually, it is set using G54-59 for Fanuc)."));

			// Option-file settings: UE, SD and WM are writable groups, and RM, MF and ET are
			// writable reals. WM passes an empty description string.
			result.Add(CreateParameterGeneric("UE", "Output Linear Units", CreateParameterValueGroup(new string[] { "MM", "INCH" } ), eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, "From a PowerMILL cutfile, the output format of the linear units (MM / INCH)."));
			result.Add(CreateParameterGeneric("SD", "Output Angular Units", CreateParameterValueGroup(new string[] { "DEG", "RAD" } ), eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, "From a PowerMILL cutfile, the output format of the angular units (DEG / RAD)."));
			result.Add(CreateParameterGeneric("WM", "Workplane Definition Mode", CreateParameterValueGroup(new string[] { "EULER", "MACHINE", "HEID_SPATIAL" } ), eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, ""));
			result.Add(CreateParameterGeneric("RM", "Max Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, "The maximum Feed Rate."));
			result.Add(CreateParameterGeneric("MF", "Max Cutting Rate", eValueType.Real, eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, "The maximum rate of cutting. See also Feed Rate."));
			result.Add(CreateParameterGeneric("ET", "Multi-Axis Tolerance", eValueType.Real, eParameterType.Generic, eParameterCategory.OptionFileSettings, eTableUsage.None, false, "The tolerance of the multi-axis linearisation of a toolpath."));
			// From MN onwards the category switches to OptionFileInfo, and every entry in that run
			// is a read-only string value.
			result.Add(CreateParameterGeneric("MN", "Optfile Machine Tool Manufacturer", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The manufacturer of the machine tool associated with the option file."));
			result.Add(CreateParameterGeneric("VA", "Optfile Machine Tool Model", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The model of the machine tool associated with the option file."));
			result.Add(CreateParameterGeneric("CN", "Optfile Controller Manufacturer", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The manufacturer of the machine controller associated with the option file."));
			result.Add(CreateParameterGeneric("CS", "Optfile Controller Series", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The series and version numbers of the machine controller associated with the option file."));
			result.Add(CreateParameterGeneric("FV", "Optfile Version", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The version of Veltelio PostProcessor that was used to create the option file."));
			result.Add(CreateParameterGeneric("AU", "Optfile Author", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The author of the option file."));
			result.Add(CreateParameterGeneric("CM", "Optfile Customer", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The customer for whom the option file is intended."));
			result.Add(CreateParameterGeneric("CR", "Optfile Created Date", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The date on which the option file was created."));
			result.Add(CreateParameterGeneric("LM", "Optfile Last Modified Date", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The date on which the option file was last modified."));
			result.Add(CreateParameterGeneric("VB", "Optfile Special Note", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "For example ISO, Advanced Function, Vertical, etc."));
			result.Add(CreateParameterGeneric("VC", "Optfile Name", eValueType.String, eParameterType.Generic, eParameterCategory.OptionFileInfo, eTableUsage.None, true, "The name of the option file."));

			// Traceability entries: ZT is a group, PP, ST and SP are writable strings, DE and DL
			// are reals, and N is a writable Real rather than an Integer.
			result.Add(CreateParameterGeneric("ZT", "Zero Tool Length", CreateParameterValueGroup(new string[] { "ON", "OFF" } ), eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "Allows you to set this switch ON or OFF."));
			result.Add(CreateParameterGeneric("PP", "PPfun", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "User function that can be set from within PowerMILL or PowerINSPECT."));
			result.Add(CreateParameterGeneric("DE", "Delay", eValueType.Real, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "The length of the delay."));
			result.Add(CreateParameterGeneric("ST", "Comment", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "A comment string, and one which does not therefore form part of the commands in the tapefile."));
			result.Add(CreateParameterGeneric("SP", "Controller Command String", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "A string containing the command for a particular machine tool controller."));
			result.Add(CreateParameterGeneric("N", "Block Number", eValueType.Real, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "Number of current frame. The variable uses for itself calculation two global variables Number of start block and Block increment."));
			// PA, the date and time parts, and the version and user entries are created read-only,
			// unlike the writable entries earlier in this block.
			result.Add(CreateParameterGeneric("PA", "Part Name", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The name of the part to be machined."));
			// The date and time parts GY to GS are Integer values, whereas CT and CD, the whole
			// time and the whole date, are strings.
			result.Add(CreateParameterGeneric("GY", "Time - Year", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The last two digits of the current year."));
            result.Add(CreateParameterGeneric("GM", "Time - Month", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "Contains current month as a number 1-12."));
			result.Add(CreateParameterGeneric("GD", "Time - Day", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current number days into the current month (in the range 1-31)."));
			result.Add(CreateParameterGeneric("GH", "Time - Hour", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current number of hours into the current day (in the range 0-23)."));
			result.Add(CreateParameterGeneric("GT", "Time - Min", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current number of minutes into the current hour (in the range 0-59)."));
			result.Add(CreateParameterGeneric("GS", "Time - Sec", eValueType.Integer, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current number of seconds into the current minute (in the range 0-59)."));
			result.Add(CreateParameterGeneric("CT", "Time", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "Contains current time."));
			result.Add(CreateParameterGeneric("CD", "Date", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current date in the default format mm/dd/yy."));
			result.Add(CreateParameterGeneric("PM", "Product Version", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "The current version of Veltelio PostProcessor."));
			result.Add(CreateParameterGeneric("UC", "Current User", eValueType.String, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, true, "Login name of windows user"));		
			// DL is the final entry, writable and Real, and follows the run of read-only time,
			// version and user entries.
			result.Add(CreateParameterGeneric("DL", "Dumb Tool Length", eValueType.Real, eParameterType.Generic, eParameterCategory.Traceability, eTableUsage.None, false, "Allows you to specify the length of the tool."));

			// Returns the list filled by the Add calls above. Nothing is cached in a field, so
			// each call builds the catalogue again from new objects.
			return result;
		}
	}
}
