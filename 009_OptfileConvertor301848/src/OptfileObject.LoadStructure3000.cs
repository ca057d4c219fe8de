/*
 * Reads the structures section of an option-file XML document and adds one StructObject per
 * structure element to param_list, keyed by its id attribute. Each object gets the corrected name
 * attribute, the description CDATA, and a frame list parsed from the definition CDATA.
 */
using System;
using Microsoft.JScript;


public partial class OptfileObject
{
 //Loads structure information and initializes input_frame objects for further processing
 public virtual bool load_structure_3000(Object a_model_root)
 {
  bool a_bool;
  int i;
  int j;
  dynamic a_node_list, a_node;
  dynamic user_param_name, str_cdata, str_cdat, a_structure_id;
  StructObject a_angle_set;

  a_bool = true;

  a_node_list = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:structures", NamespaceManager);
  if (a_node_list == null) a_bool = false;

  user_param_name = "";
  str_cdata = "";
  str_cdat = "";
  a_structure_id = "";


  // The a_bool test runs first, so a missing structures node ends the loop before ChildNodes is
  // read.
  for (i = 0; a_bool && i < a_node_list.ChildNodes.Count; i++)
  {
   if (a_node_list.ChildNodes[i].Name == "#text") continue;
   // Whitespace text nodes are skipped, but any other node, including an XML comment, makes the
   // load return false.
   if (a_node_list.ChildNodes[i].Name != "pmp:structure")
   {
    // Structures already added to param_list stay there when the load stops here.
    a_bool = false;
    break;
   }

   a_structure_id = a_node_list.ChildNodes[i].GetAttribute("id");
   user_param_name = a_node_list.ChildNodes[i].GetAttribute("name");
   user_param_name = correct_user_param_name(user_param_name);
   a_node = a_node_list.ChildNodes[i].SelectSingleNode("./pmp:definition", NamespaceManager);
   if (a_node != null)
    for (j = 0; j < a_node.ChildNodes.Count; j++)
    {
     // If there are several CDATA sections, the last one read is kept.
     if (a_node.ChildNodes[j].Name == "#cdata-section")
      str_cdat = a_node.ChildNodes[j].Value;
    }
   a_node = a_node_list.ChildNodes[i].SelectSingleNode("./pmp:description", NamespaceManager);
   if (a_node != null)
    for (j = 0; j < a_node.ChildNodes.Count; j++)
    {
     if (a_node.ChildNodes[j].Name == "#cdata-section")
      str_cdata = a_node.ChildNodes[j].Value;
    }


   if (a_bool)
   {
    a_angle_set = new StructObject(user_param_name, str_cdata);
    a_angle_set.frames_list = create_frame_list_from_string_1700(str_cdat);
    ((dynamic)param_list).Add(a_structure_id, a_angle_set);
   }

  }


  return a_bool;
 }
}
