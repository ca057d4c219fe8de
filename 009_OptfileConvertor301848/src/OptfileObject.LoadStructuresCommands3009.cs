/*
 * Reads structure and command definitions from an option file's XML into param_list and
 * block_list, keyed by each element's id. Each entry is added first, and then
 * load_cmd_definition_3009 fills its frames_list from the element's pmp:definition child. Standard
 * commands take their group from s_global_data.block_list_std, while user commands get a fixed
 * group. Both methods return false when their container node is missing.
 */
using System;
using System.Xml;

 public partial class OptfileObject
 {
	public virtual bool load_structures_3009(object a_model_root)
	{
		bool strcutures_exists;
		int i;

		XmlNodeList structures;
		XmlNode     description_node;
		object   id, name,  description;

		strcutures_exists = true;
		structures = ((XmlNode)a_model_root).SelectNodes("/pmp:option-file/pmp:structures/pmp:structure", NamespaceManager);
		if (structures == null)  strcutures_exists = false;

		// Set once outside the loop; each structure then takes its own description or an empty one.
		description = "";
    	for (i=0; ((i < structures.Count) && (strcutures_exists)); i++)
        {
            id   = ((XmlElement)structures[i]).GetAttribute("id");
            name = ((XmlElement)structures[i]).GetAttribute("name");
            name = correct_user_param_name(name);
            description_node = structures[i].SelectSingleNode("./pmp:description", NamespaceManager);
            description = (description_node != null)? description_node.InnerText : "";

            	// The entry must already be in param_list, because the next line looks it up by id
            	// to fill its frames_list.
            	if (strcutures_exists) ((dynamic)param_list).Add(id, new StructObject(name, description));
				if (strcutures_exists) load_cmd_definition_3009( (object)((dynamic)param_list)[id].frames_list, structures[i].SelectSingleNode("./pmp:definition", NamespaceManager));
	   }

		return strcutures_exists;
	}

	public virtual bool load_commands_3009(object a_model_root)
	{
		bool 	  command_exists;
		int i;

		XmlNode       commands, description_node;
		object        id, name, enabled, description;
		string        advResponse;

		bool   for_implicit_bl ;

		command_exists = true;
       	commands = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:commands", NamespaceManager);
        if (commands == null)  command_exists = false;

		for (i=0; (command_exists && (i < commands.ChildNodes.Count)); i++)
		{
			id = "";
			name = "";
			advResponse = "";
			enabled = "";
			description = "";
			for_implicit_bl = false;

			if (commands.ChildNodes[i].Name == "pmp:command")
				{
					for_implicit_bl = false;
					id = ((XmlElement)commands.ChildNodes[i]).GetAttribute("id");
					// Skipped ids are never added to block_list.
					if (skip_command(id)) continue;
					advResponse = ((XmlElement)commands.ChildNodes[i]).GetAttribute("advResponse");
					enabled = ((XmlElement)commands.ChildNodes[i]).GetAttribute("enabled");

					if (advResponse != "")
					{
						// Keeps the text before the first "()", so "Check()" gives "Check". With
						// no "()", IndexOf gives -1, which is clamped to 0, so the result is
						// empty.
						advResponse = advResponse.Substring(0, Math.Max(advResponse.IndexOf("()", StringComparison.Ordinal), 0));
					}
				}
			else if (commands.ChildNodes[i].Name == "pmp:user-command")
				{	
					for_implicit_bl = true;
					id = ((XmlElement)commands.ChildNodes[i]).GetAttribute("id");
					name = ((XmlElement)commands.ChildNodes[i]).GetAttribute("name");
					name = correct_user_command_name(name);
					enabled = ((XmlElement)commands.ChildNodes[i]).GetAttribute("enabled");
				}
				else if (commands.ChildNodes[i].Name == "#text")	//blanks
					{
						continue;
					}
				else
				{
					// Any other node, such as an XML comment, ends the loop and makes the method
					// return false. Entries already added stay in block_list.
					command_exists = false;
					break;
				}
	           	description_node = commands.ChildNodes[i].SelectSingleNode("./pmp:description", NamespaceManager);
	         	if (description_node != null)  description = description_node.InnerText;
           if (command_exists)
           {
	            // Only the exact string "false" disables a command; an empty or missing attribute
	            // counts as enabled.
	            enabled = (string)enabled == "false"? false : true;
	            int cmd_state = (Convert.ToBoolean(enabled))? 2 : 0;
	            object block_group = for_implicit_bl? (object)7 : ((dynamic)s_global_data.block_list_std)[id].block_group;
	            CommandObject cmd = new CommandObject(name, cmd_state, block_group, description);
	            // Marks user commands with bit 1, so if state holds 2, an enabled user command
	            // becomes 3 and a disabled one becomes 1.
	            cmd.state        = Convert.ToInt32(cmd.state) | (for_implicit_bl? 1 : 0)  ;
	            cmd.adv_proc     = advResponse;

	            ((dynamic)block_list).Add(id, cmd);
           }

            if (command_exists)
            	load_cmd_definition_3009( (object)((dynamic)block_list)[id].frames_list, commands.ChildNodes[i].SelectSingleNode("./pmp:definition", NamespaceManager));
		}

		return command_exists;
    }
 }
