/*
 * Loads structure definitions and script settings from an XSL stylesheet into param_list,
 * block_list, script_lang and script_text. load_structure_0018 passes each xsl:if under the
 * DefineStructures template to pmpCore_DefineStruct_1_8_0 and stops at the first false result. It
 * then merges each oe:struct entry into param_list, keyed by its reg attribute. load_script_0018
 * stores the script language and text, then sets adv_proc on block_list entries keyed by template
 * match values.
 */
using System;
using Microsoft.JScript;
using System.Xml.Xsl;
using System.Windows.Forms;

public partial class OptfileObject
{
	public virtual bool load_structure_0018(object a_model_root)
	{
		bool load_structure_0018 = true;
		int child_index;
		int struct_index;
		dynamic s_node, declare_node, p_node, p_val;
		s_node = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/xsl:template[@name = \"DefineStructures\"]", NamespaceManager);
		// A missing template makes the result false, and because the loop tests the flag first,
		// s_node is never dereferenced.
		if (s_node == null || s_node is System.DBNull) load_structure_0018 = false; 

		child_index = 0;
		while (load_structure_0018 && child_index < s_node.ChildNodes.Count)
		{
			if (s_node.ChildNodes[child_index].Name == "xsl:if")
			{
				// This passes the value of the first attribute of the xsl:if, and a false result
				// ends the loop.
				load_structure_0018 = pmpCore_DefineStruct_1_8_0(s_node.ChildNodes[child_index].Attributes[0].Value);
			}
			child_index = child_index + 1;
		}

		if (load_structure_0018)
		{
			s_node = ((dynamic)a_model_root).SelectNodes("/xsl:stylesheet/oe:config/oe:structures/oe:struct" , NamespaceManager);
			struct_index = 0;
			while (struct_index < s_node.Count)
			{
				declare_node = s_node[struct_index].GetAttribute("name");
				p_node = s_node[struct_index].GetAttribute("reg");
				declare_node = correct_user_param_name(declare_node);

				p_val = "";
				child_index = 0;
				// When there are several oe:desc or CDATA children, the last one in document order
				// wins, and p_val stays empty when there are none.
				while (child_index < s_node[struct_index].ChildNodes.Count)
				{
					if (s_node[struct_index].ChildNodes[child_index].Name == "oe:desc")
					{
						p_val = s_node[struct_index].ChildNodes[child_index].InnerText;
					}
					if (s_node[struct_index].ChildNodes[child_index].Name == "#cdata-section")
					{
						p_val = s_node[struct_index].ChildNodes[child_index].Value;

					}
					child_index = child_index + 1;

				}


				// An existing reg key has its name and description overwritten, while a new key
				// gets a new StructObject.
				if (((dynamic)param_list).Contains(p_node))
				{
					((dynamic)param_list)[p_node].name = declare_node.ToString();
					((dynamic)param_list)[p_node].description = p_val.ToString();


				}
				else
				{

					((dynamic)param_list).Add(p_node, new StructObject(declare_node, p_val));
				}
				struct_index = struct_index + 1;
			}
		}
		return load_structure_0018;

	}

	public virtual bool load_script_0018(object a_model_root)
	{
		dynamic node_s;
		int template_index;
		dynamic node_n, s_match;

		node_s = ((dynamic)a_model_root).SelectSingleNode("/xsl:stylesheet/oe:script[@language]" ,NamespaceManager);
		if (node_s == null || node_s is System.DBNull) return false; 
		script_lang = node_s.GetAttribute("language");
		script_text = node_s.InnerText;
		node_s = ((dynamic)a_model_root).SelectNodes("/xsl:stylesheet/xsl:template[@match != \"/PROGRAM\"]" , NamespaceManager);
		if (node_s == null || node_s is System.DBNull) return false; 

		template_index = 0;
		while (template_index < node_s.Count)
		{
			s_match = node_s[template_index].GetAttribute("match");
			// Templates matching "*", "EC" or "text()" are skipped.
			if (!(s_match == "*" || s_match == "EC" || s_match == "text()"))
			{
				// Capture group 1 of AuxTagRegex, run on the select attribute of the first xsl:if
				// child, becomes adv_proc, but only for matches already in block_list.
				node_n = ((System.Text.RegularExpressions.Regex)StaticObject.AuxTagRegex).Match(node_s[template_index].SelectSingleNode("./xsl:if" ,NamespaceManager).GetAttribute("select"));
				if (((dynamic)block_list).Contains(s_match))
				{
					((dynamic)block_list)[s_match].adv_proc = node_n.Groups[1].Value; 
				}
			}
			template_index = template_index + 1;
		}


		return true;

	}
}
