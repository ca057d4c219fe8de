/*
 * Writes commands as elements into the XML document held in `model` and answers lookups on
 * registers. save_command chooses between a user-command element, a command element or no element,
 * then fills in its attributes and passes the frames to save_cmd_definition. param_exists and
 * reg_type check the local param_list first, then the shared standard list, where they skip USER
 * and UGROUP entries.
 */
using System;
using System.Windows.Forms;

public partial class OptfileObject{

   //save command into XmlDoc section
   public virtual void save_command(Object a_cmd_id
                                   ,dynamic a_command
                                   ,dynamic a_root_node)
   {
       dynamic sl_comp_node;
       bool sb_write_to_doc;
       dynamic sl_def;


       // DBNull.Value marks "no element", so a command that produces no element adds nothing to
       // the root.
       sl_comp_node = System.DBNull.Value;
       sb_write_to_doc = false;
       // A command becomes a user command when it is missing from the standard block list, or when
       // its block entry has state bit 1 set (for example, state 3).
       if(!((dynamic) s_global_data.block_list_std).Contains(a_cmd_id))
           sb_write_to_doc = true;
       else if ((int)(((dynamic) s_global_data.block_list_std)[a_cmd_id].state & 1) != 0)
           sb_write_to_doc = true;
       if (sb_write_to_doc)
       {
           sl_comp_node = ((dynamic) model).CreateElement("pmp:user-command", "urn:dorvitro");
           sl_comp_node.SetAttribute("name", a_command.name);

       }
       else
       {
           // A listed command is left out only if it has no advanced procedure, no description,
           // neither state bit 2 nor bit 4, and no items in its frames.
           if (  (  a_command.adv_proc == "" )
               &&( a_command.description == "" )
               &&((a_command.state & 2) != 2)
               &&((a_command.state & 4) != 4)
               &&((a_command.frames_list.length <= 1)
                 &&(a_command.frames_list[0].items_list.length <= 0))
              )
           {;}
           else
               sl_comp_node = ((dynamic) model).CreateElement("pmp:command", "urn:dorvitro");
       }
       // sl_comp_node is a valid reference
       if(!(sl_comp_node.Equals(System.DBNull.Value)))
       {

           a_root_node.AppendChild(sl_comp_node);
           if(!(a_command.adv_proc == ""))
               sl_comp_node.SetAttribute("advResponse",a_command.adv_proc);
           sl_comp_node.SetAttribute("id",Convert.ToString(a_cmd_id));
           sl_comp_node.SetAttribute("state",(a_command as CommandObject) != null ? ((CommandObject) a_command).get_str_state() : a_command.get_str_state());
           if(!(a_command.disallowed_msg == ""))
               sl_comp_node.SetAttribute("disallowedMessage",a_command.disallowed_msg);
           if(!(a_command.description == ""))
               sl_comp_node.AppendChild(((dynamic) model).CreateElement("pmp:description", "urn:dorvitro")).AppendChild(((dynamic) model).CreateCDataSection(a_command.description));

           // The definition element is added for every written command, and save_cmd_definition
           // fills it from the frames.
           sl_def = sl_comp_node.AppendChild(((dynamic) model).CreateElement("pmp:definition", "urn:dorvitro"));
           save_cmd_definition(a_command.frames_list,sl_def);
       }
   }

   //Check existance of register (C)
   public virtual bool param_exists(Object a_s_reg)
   {
       bool b_ex;
       b_ex = false;
       // Standard entries are checked with a regex, so any type containing USER or UGROUP is
       // excluded.
       if(((dynamic) param_list).Contains(a_s_reg))
           b_ex = true;
       else if(((dynamic) s_global_data.param_list_std).Contains(a_s_reg))
           if(!System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(((dynamic) s_global_data.param_list_std)[a_s_reg].type), "USER|UGROUP"))
               b_ex = true;

       return b_ex;
   }

   //Get register type if it exists (C)
   public virtual Object reg_type(Object a_reg)
   {
       Object s_type;
       // "unknown" is returned for a register in neither list, or for a standard entry typed
       // exactly USER or UGROUP.
       s_type = "unknown";
       if(((dynamic) param_list).Contains(a_reg))
           s_type = ((dynamic) param_list)[a_reg].value_type;
       else if(((dynamic) s_global_data.param_list_std).Contains(a_reg))
              if(!(Microsoft.JScript.Equality.JScriptEquals(((dynamic) s_global_data.param_list_std)[a_reg].type,"USER")||
                   Microsoft.JScript.Equality.JScriptEquals(((dynamic) s_global_data.param_list_std)[a_reg].type,"UGROUP")))
               s_type = ((dynamic) s_global_data.param_list_std)[a_reg].value_type;
       return s_type;
   }
}
