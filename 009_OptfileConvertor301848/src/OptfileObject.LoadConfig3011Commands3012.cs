public partial class OptfileObject
{
    /// <summary>
    /// Loads the configuration by first running the 3010 loader, then reading the multiaxis Euler
    /// convention. It returns false if the earlier loader fails or if the config-wp-definition node
    /// is missing.
    /// </summary>
    public virtual System.Boolean load_config_3011(System.Object a_model_root)
    {
        System.Boolean a_success;
        /* The XML node with all configuration data. */
        System.Xml.XmlNode l_config_node;
        /* The XML node with definition of named multiaxis configuration angles. */
        System.Xml.XmlNode l_node;
        a_success = true;
        l_config_node = ((System.Xml.XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        if (a_success)
    {
            // The older format's configuration is loaded first. The 3011-specific step below only
            // runs if that succeeds, so a failure there stops the whole load.
            a_success = this.load_config_3010(a_model_root);
        }

        if (a_success)
    {
            l_node = ((System.Xml.XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration/pmp:config-wp-definition", NamespaceManager);
            // Only a missing node fails. If the node exists but lacks the eulerConvention
            // attribute, GetAttribute returns an empty string, which is stored as the convention.
            if (l_node == null) a_success = false; else this.multiaxis_euler_convention = ((System.Xml.XmlElement)l_node).GetAttribute("eulerConvention" );
        }

        return a_success;
    }

    /// <summary>
    /// Walks the children of pmp:commands in document order and builds one CommandObject for each
    /// command or user-command element. Each object is added to block_list under its id, and then
    /// its definition frames are loaded. The method returns false if the commands node is missing
    /// or an unexpected element appears.
    /// </summary>
    public virtual System.Boolean load_commands_3012(System.Object a_model_root)
    {
        System.Boolean a_success;
        System.Boolean temp;
        System.Double l_n;
        /* Identifier of the command. */
        System.String l_id;
        /* Name of the command */
        System.String l_name;
        /* Message that command added to the program. */
        System.String l_message;
        /* State of the command. */
        System.String l_state;
        /* Name of the processing function. */
        System.String l_adv_proc;
        /* Disallowed message. */
        System.String l_disallowed_msg;
        /* Node with all commands. */
        System.Xml.XmlNode l_command_node;
        CommandObject a_command;
        System.Object l_frames;
        a_success = true;
        l_command_node = ((System.Xml.XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:commands", NamespaceManager);
        // With a_success false the loop condition short-circuits, so ChildNodes is never read on
        // the null node.
        if (l_command_node == null) a_success = false;
        // The index is held as a double and cast to int every time a child is read.
        l_n = 0;
        while (a_success && (System.Int32)(l_n) < l_command_node.ChildNodes.Count)
    {
            l_id = "";
            l_name = "";
            l_message = "";
            l_state = "";
            l_adv_proc = "";
            l_disallowed_msg = "";
            // temp becomes true only for user-command elements. It later selects block group 7 and
            // sets the low state bit.
            temp = false;
            if (l_command_node.ChildNodes[(System.Int32)l_n].Name == "pmp:command")
            {
                temp = false;
                l_id = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("id");
                // Skipped ids get no block_list entry. The index must still advance before
                // continue, or the loop would never end.
                if (this.skip_command(l_id))
            {
                    l_n += 1;
                    continue;
                }
                else
                {
                    l_adv_proc = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("advResponse");
                    // State precedence is: an explicit state attribute, else enabled="true" gives
                    // "active", else "inactive".
                    if (((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("state") != "")
                    {
                        l_state = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("state");
                    }
                    else if (((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("enabled") == "true")
                    {
                        l_state = "active"; 
                    }
                    else
                    {
                        l_state = "inactive";
                    }

                    l_disallowed_msg = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("disallowedMessage");
                    if (l_adv_proc != "")
                    {
                        // Everything from the first "()" onward is cut off, for example "doIt()"
                        // becomes "doIt". If there is no "()", IndexOf gives -1, Max turns that
                        // into 0, and the name becomes empty.
                        l_adv_proc = l_adv_proc.Substring(0, System.Math.Max(0, l_adv_proc.IndexOf("()", System.StringComparison.Ordinal)));
                    }
                }
            }
            else if (l_command_node.ChildNodes[(System.Int32)l_n].Name == "pmp:user-command")
            {
                temp = true;
                l_id = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("id");
                l_name = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("name");
                // User-command names come from the name attribute and pass through
                // correct_user_command_name. Standard commands keep an empty name and no
                // advResponse.
                l_name = (string)correct_user_command_name(l_name);
                if (((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("state") != "")
                {
                    l_state = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("state");
                }
                else if (((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("enabled") == "true")
                {
                    l_state = "active";
                }
                else
                {
                    l_state = "inactive";
                }

                l_disallowed_msg = ((System.Xml.XmlElement)l_command_node.ChildNodes[(System.Int32)l_n]).GetAttribute("disallowedMessage");
            }
            else if (
                l_command_node.ChildNodes[(System.Int32)l_n].Name != "#text")
            {
                // Any node name other than the two command tags and "#text" aborts the whole load
                // with false. This includes other elements and XML comments.
                a_success = false;
                break;
            }
            else
            {
                l_n += 1;
                continue;
            }

            // The description is optional, and the message stays empty without it.
            if (l_command_node.ChildNodes[(System.Int32)l_n].SelectSingleNode("./pmp:description", NamespaceManager) != null)
            {
                l_message = l_command_node.ChildNodes[(System.Int32)l_n].SelectSingleNode("./pmp:description", NamespaceManager).InnerText;
            }

            if (a_success)
            {
                /* Race mode as a bit-flag*/
                System.Double l_race_mode_flag;
                l_race_mode_flag = 0;
                // The state string maps to race-mode flags: "active" gives 2, "disallowed" gives
                // 4, and anything else, including "inactive", gives 0.
                if (l_state == "active") l_race_mode_flag = 2; else if (l_state == "disallowed") l_race_mode_flag = 4;
                // Standard commands take their block group from the global block_list_std entry
                // with the same id. User commands always use 7.
                a_command = new CommandObject(l_name, l_race_mode_flag, temp ? (System.Object)7 : ((dynamic)s_global_data.block_list_std)[l_id].block_group, l_message);
                a_command.adv_proc = l_adv_proc;
                // For user commands, bit 1 is ORed into the state set by the constructor, keeping
                // its other bits.
                a_command.state = Microsoft.JScript.Convert.ToInt32(a_command.state) | (temp ? 1 : 0);
                a_command.disallowed_msg = l_disallowed_msg;
                ((dynamic)this.block_list).Add(l_id, a_command);
            }

            if (a_success)
            {
                // The frames list is read back from the entry just added and filled from the
                // optional definition node. Its result does not change a_success.
                l_frames = ((dynamic)this.block_list)[l_id].frames_list;
                this.load_cmd_definition_3009(l_frames, l_command_node.ChildNodes[(System.Int32)l_n].SelectSingleNode("./pmp:definition", NamespaceManager));
            }

            l_n += 1;
        }

        return a_success;
    }
}
