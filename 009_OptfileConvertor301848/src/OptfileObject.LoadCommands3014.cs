/*
 * Reads the commands section of an option-file XML model and builds one CommandObject for each
 * pmp:command or pmp:user-command child, adding it to block_list under its id attribute. Standard
 * commands rejected by skip_command are dropped. User commands get a corrected name and block
 * group 7, while standard ones take their block group from s_global_data.block_list_std. Each
 * added command's frames_list is then filled from the child's pmp:definition through
 * load_cmd_definition_3014.
 */
using System;
using System.Windows.Forms;
using Microsoft.JScript;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

///////////////////////////////////OptfileObject  Part 3:Commands///////////////////////////////
public partial class OptfileObject : INeedEngine
{ 
public virtual Boolean load_commands_3014(object a_model_root)
{
	Boolean  result = true;
	int i;
	dynamic node;
	object arch2, name, advProc, disallowedMsg, state;
	Boolean b;
	object block_group;
	CommandObject cmd_code;
	object temp;

	node = ((dynamic)a_model_root).SelectSingleNode("/pmp:option-file/pmp:commands", NamespaceManager);
	// When the commands node is missing, result becomes false and the loop condition
	// short-circuits before node.ChildNodes is read.
	if (node == null || node is DBNull) result = false;
	for (i = 0; result && (i < node.ChildNodes.Count); i++)
	{
		arch2 = "";
		name = "";
		advProc = "";
		state = "";
		disallowedMsg = "";
		block_group = "";
		b = false;

		if (node.ChildNodes[i].Name == "pmp:command")
		{
			b = false;
			arch2 = node.ChildNodes[i].GetAttribute("id");
			if (skip_command(arch2))
			{
				continue;
			}else
			{
				advProc = node.ChildNodes[i].GetAttribute("advResponse");
				state = node.ChildNodes[i].GetAttribute("state");
				disallowedMsg = node.ChildNodes[i].GetAttribute("disallowedMessage");
			}
		}
		else if (node.ChildNodes[i].Name == "pmp:user-command")
		{
			b = true;
			 arch2 = node.ChildNodes[i].GetAttribute("id");

			 name = node.ChildNodes[i].GetAttribute("name");
			name = correct_user_command_name(name);

			 advProc = node.ChildNodes[i].GetAttribute("advResponse");
			 
			state = node.ChildNodes[i].GetAttribute("state");

			disallowedMsg = node.ChildNodes[i].GetAttribute("disallowedMessage");

		}
		else if (node.ChildNodes[i].Name == "#text")
		{
			// Text nodes are passed over without affecting result.
			continue;
		}
		else
		{
			// Any other element name aborts loading and makes the method return false.
			result = false;
			break;
		}
		// The description text becomes the fourth constructor argument, or stays an empty string
		// when there is none.
		temp = node.ChildNodes[i].SelectSingleNode("./pmp:description", NamespaceManager);
		if (temp != null && !(temp is DBNull))
		{
			object _node1 = temp;
			dynamic node1 = _node1;
			block_group = node1.InnerText;
		}

		if (result)
		{
			double blockk = 0;
			string strState = (string)state;
			// State maps "active" to 2, "disallowed" to 4 and anything else to 0.
			if (strState == "active") blockk = 2;
			else if (strState == "disallowed") blockk = 4;
			object state1 = name;
			object msg = blockk;
			object sbb = block_group;

			object blockgg;
			if (b) blockgg = 7;
			else
			{
				dynamic bloks = ((dynamic)s_global_data.block_list_std)[arch2];
				object _bg = bloks;
				dynamic bg = _bg;
				blockgg = bg.block_group;
			}

			object _cmd_code = new CommandObject(state1, msg, blockgg, sbb);
			((INeedEngine)_cmd_code).SetEngine(((INeedEngine)this).GetEngine());

			cmd_code = _cmd_code as CommandObject;

			cmd_code.adv_proc = advProc;
			// Bit 1 flags user commands, e.g. an active user command with state 2 becomes 3.
			cmd_code.state = System.Convert.ToInt32(cmd_code.state) | (b ? 1 : 0);
			cmd_code.disallowed_msg = disallowedMsg;
			 ((dynamic)block_list).Add(arch2, cmd_code);
		}
		if (result)
		{
			
			 // Reads back the entry just added under arch2, reusing block_group to hold its
			 // frames_list.
			 object _bg = ((dynamic)block_list)[arch2];
			 dynamic bg = _bg;
			 block_group = bg.frames_list;
			 load_cmd_definition_3014(block_group, node.ChildNodes[i].SelectSingleNode("./pmp:definition", NamespaceManager));
		}
	}
	return result;
}
}
