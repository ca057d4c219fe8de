/*
 * Loads the command list and the script section of an option-file XML document into this object,
 * resolving the pmp prefix through NamespaceManager. load_command_3000 walks the children of the
 * commands element, reads the attributes and the CDATA text of the definition and description of
 * each pmp:command or pmp:user-command, builds a CommandObject through
 * create_command_from_string_1700 and adds it to block_list under its id. load_script_3000 copies
 * the script language and text into script_lang and script_text. Both return false when their
 * element is absent.
 */
using System;
using System.Xml;
using Microsoft.JScript;
using System.Windows.Forms;

public partial class OptfileObject : INeedEngine
{
    public virtual bool load_command_3000(object a_model_root)
    {
        bool result;
        int i;
        XmlNode commands;
        XmlElement cmd_root;
        XmlNode states;
        int e_states;
        string id;
        object cmd_name;
        string val;
        string enabled;
        string advResponse;
        string ctrl;
        bool user_command;
        bool is_enabled;
        CommandObject command;

        result = true;
        commands = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:commands", NamespaceManager);
        // When commands is null, result becomes false and the loop condition tests result first,
        // so commands.ChildNodes is never read.
        if (commands == null)
        {
            result = false;
        }
        user_command = false;
        for (i = 0; result == true && i < commands.ChildNodes.Count; i = i + 1)
        {
            id = "";
            cmd_name = "";
            val = "";
            ctrl = "";
            advResponse = "";
            enabled = "";
            user_command = false;
            if (commands.ChildNodes[i].Name == "pmp:command")
            {
                user_command = false;
                cmd_root = commands.ChildNodes[i] as XmlElement;
                id = cmd_root.GetAttribute("id");
                advResponse = cmd_root.GetAttribute("advResponse");

                enabled = cmd_root.GetAttribute("enabled");
                if (advResponse != "")
                {
                    // Keeps the text before the first "()": "onReply()" gives "onReply", while a
                    // value with no "()" gives IndexOf -1, clamped to 0, so an empty string.
                    advResponse = advResponse.Substring(0, Math.Max(0, advResponse.IndexOf("()", StringComparison.Ordinal)));
                }
                // Skipped commands are never added to block_list.
                if (skip_command(id)) continue;
            }
            else if (commands.ChildNodes[i].Name == "pmp:user-command")
            {
                user_command = true;
                cmd_root = commands.ChildNodes[i] as XmlElement;
                id = cmd_root.GetAttribute("id");
                cmd_name = cmd_root.GetAttribute("name");
                cmd_name = correct_user_command_name(cmd_name); //--for old users name
                enabled = cmd_root.GetAttribute("enabled");
            }
            else if (commands.ChildNodes[i].Name == "#text")
            {
                // Whitespace text nodes are ignored, but any other node, a comment for example,
                // ends the loop with false and leaves the commands already added in block_list.
                continue;
            }
            else
            {
                result = false;
                break;
            }

            // If several CDATA sections are present, the last one wins; a pmp:command keeps an
            // empty name.
            states = commands.ChildNodes[i].SelectSingleNode("./pmp:definition", NamespaceManager);
            if (states != null)
            {
                e_states = 0;
                while (e_states < states.ChildNodes.Count)
                {
                    if (states.ChildNodes[e_states].Name == "#cdata-section")
                    {
                        val = states.ChildNodes[e_states].Value;
                    }
                    e_states = e_states + 1;
                }
            }
            states = commands.ChildNodes[i].SelectSingleNode("./pmp:description", NamespaceManager);
            if (states != null)
            {
                e_states = 0;
                while (e_states < states.ChildNodes.Count)
                {
                    if (states.ChildNodes[e_states].Name == "#cdata-section")
                    {
                        ctrl = states.ChildNodes[e_states].Value;
                    }
                    e_states = e_states + 1;
                }
            }
            if (result == true)
            {
                // Only the exact text "false" disables a command, so a missing attribute counts as
                // enabled, giving state 2, and a disabled one gives state 0.
                if (enabled == "false")
                {
                    is_enabled = false;
                }
                else
                {    //--for old flag
                    is_enabled = true;
                }
                command = create_command_from_string_1700(cmd_name, val, advResponse, ctrl, is_enabled == false ? 0 : 2);
                if (user_command)
                {
                    CommandObject command_1;
                    command_1 = command;
                    // Sets bit 1 to mark a user command, so state 2 becomes 3 and state 0 becomes
                    // 1.
                    command_1.state = Microsoft.JScript.Convert.ToInt32(command_1.state) | 1;
                }
                ((dynamic)block_list).Add(id, command);
            }
        }
        return result;
    }

    public virtual bool load_script_3000(object a_model_root)
    {
        XmlElement scriptExprObj;

        // The [@language] test means a script element without that attribute is treated as
        // missing.
        scriptExprObj = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:script[@language]", NamespaceManager) as XmlElement;
        if (scriptExprObj == null) return false;

        else
        {
            script_lang = scriptExprObj.GetAttribute("language");
            // InnerText joins all descendant text, CDATA included.
            script_text = scriptExprObj.InnerText;
            return true;
        }
    }
}
