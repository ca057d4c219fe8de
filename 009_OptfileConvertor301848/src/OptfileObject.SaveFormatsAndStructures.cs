/*
 * Serializes format and structure objects into XML elements under the "urn:dorvitro" namespace,
 * created through the shared model document, and reformats a finished document's markup as text.
 * Every property read and method call goes through the late-bound get_member and call_member
 * helpers, so the argument objects need only expose the named members. save_formats builds one
 * detached format element and then places it under the given root. save_structure attaches its
 * element first and fills it afterwards, passing the frames list to save_cmd_definition.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.Win32;

public partial class OptfileObject : Microsoft.JScript.INeedEngine
{
	public virtual object format_mtd_xml_string(object a_xmlDocument)
	{
		// Runs Replace on the document's InnerXml with the shared regex, replacing each match with
		// the first captured group followed by ">", a CRLF and "<". It returns the resulting
		// string, and the document itself is left unchanged.
		return call_member(StaticObject.XmlTagGapRegex, "Replace", get_member(a_xmlDocument, "InnerXml"), "$1>\r\n<");
	}
	public virtual void save_formats(object a_format, object a_root_node)
	{
		// Comparisons use the JScript operator objects, so values are compared with JScript loose
		// rules rather than .NET equality.
		Microsoft.JScript.Equality description_check = new Microsoft.JScript.Equality(54);
		Microsoft.JScript.Equality name_check = new Microsoft.JScript.Equality(53);
		Microsoft.JScript.Relational count_check = new Microsoft.JScript.Relational(57);
		// Each property is copied to an attribute as it is read, and the attribute names differ
		// from the property names, for example metr_scale becomes mScale.
		object format_element = call_member(model, "CreateElement", "pmp:format", "urn:dorvitro");
		call_member(format_element, "SetAttribute", "name", get_member(a_format, "name"));
		call_member(format_element, "SetAttribute", "outputToTape", get_member(a_format, "output_to_tape"));
		call_member(format_element, "SetAttribute", "dependency", get_member(a_format, "dependency"));
		call_member(format_element, "SetAttribute", "incremental", get_member(a_format, "incremental"));
		call_member(format_element, "SetAttribute", "sign", get_member(a_format, "sign"));
		call_member(format_element, "SetAttribute", "leadZeros", get_member(a_format, "lead_zeros"));
		call_member(format_element, "SetAttribute", "trailZeros", get_member(a_format, "trail_zeros"));
		call_member(format_element, "SetAttribute", "intZero", get_member(a_format, "int_zero"));
		call_member(format_element, "SetAttribute", "decZero", get_member(a_format, "dec_zero"));
		call_member(format_element, "SetAttribute", "exponent", get_member(a_format, "exponent"));
		call_member(format_element, "SetAttribute", "widthMode", get_member(a_format, "width_mode"));
		call_member(format_element, "SetAttribute", "width", get_member(a_format, "width"));
		call_member(format_element, "SetAttribute", "decSep", get_member(a_format, "dec_sep"));
		call_member(format_element, "SetAttribute", "mZeroString", get_member(a_format, "metr_zero_string"));
		call_member(format_element, "SetAttribute", "mDecPlaces", get_member(a_format, "metr_dec_places"));
		call_member(format_element, "SetAttribute", "mScale", get_member(a_format, "metr_scale"));
		call_member(format_element, "SetAttribute", "iZeroString", get_member(a_format, "imper_zero_string"));
		call_member(format_element, "SetAttribute", "iDecPlaces", get_member(a_format, "imper_dec_places"));
		call_member(format_element, "SetAttribute", "iScale", get_member(a_format, "imper_scale"));
		// The description element is written only when the description is not equal to the empty
		// string.
		if(!(description_check.EvaluateEquality(get_member(a_format, "description"), "")))
		{
			object description_element = call_member(format_element, "AppendChild", call_member(model, "CreateElement", "pmp:description", "urn:dorvitro"));
			call_member(description_element, "AppendChild", call_member(model, "CreateCDataSection", get_member(a_format, "description")));
		}
		if(name_check.EvaluateEquality(get_member(a_format, "name"), "Default format"))
		{
			object child_count = get_member(get_member(a_root_node, "ChildNodes"), "Count");
			// A format named "Default format" is prepended so it comes before formats already
			// saved. When the root has no children it falls through to AppendChild, which also
			// puts it first.
			if(count_check.EvaluateRelational(child_count, 0)>0)
			{
				call_member(a_root_node, "PrependChild", format_element);
				return;
			}
		}
		call_member(a_root_node, "AppendChild", format_element);
	}
	public virtual void save_structure(object a_struct_id, object a_structure, object a_structures_root)
	{
		// The structure element is appended to the root before its attributes and children are
		// set.
		object structure_element = call_member(a_structures_root, "AppendChild", call_member(model, "CreateElement", "pmp:structure", "urn:dorvitro"));
		call_member(structure_element, "SetAttribute", "id", a_struct_id);
		call_member(structure_element, "SetAttribute", "name", get_member(a_structure, "name"));
		// Unlike in save_formats, the description element and its CDATA section are written even
		// when the description is empty.
		object description_element = call_member(structure_element, "AppendChild", call_member(model, "CreateElement", "pmp:description", "urn:dorvitro"));
		call_member(description_element, "AppendChild", call_member(model, "CreateCDataSection", get_member(a_structure, "description")));
		object definition_element = call_member(structure_element, "AppendChild", call_member(model, "CreateElement", "pmp:definition", "urn:dorvitro"));
		this.save_cmd_definition(get_member(a_structure, "frames_list"), definition_element);
	}
}
