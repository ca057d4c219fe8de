/*
 * Loads one parameter definition from an XML node into param_list. A standard id on a plain node
 * gets a copy of the standard entry. A user-param whose id matches a standard one is stored under
 * a free replacement id, recorded in param_replacements. The entry then gets its init value,
 * format, prefix and postfix from the node.
 */
using Microsoft.JScript;
using System;


public partial class OptfileObject
{
    /// <summary>
    /// Scans candidate ids from the highest pair downward: first character index 25 down to 10,
    /// second 35 down to 0, returning the first pair that neither the dictionary nor the parameter
    /// list holds. Returns an empty string when all 416 pairs are taken.
    /// </summary>
    public virtual object get_free_param_id_new(object a_dictionary)
    {
        dynamic dictionary = a_dictionary;
        object ret;
        int a1, a2;
        int a_start = 25;
        int a_end = 10;
        int b_start = 35;
        int b_end = 0;
        for (a1 = a_start; a1 >= a_end; a1--)
        {
            for (a2 = b_start; a2 >= b_end; a2--)
            {
                ret = (string)((ArrayObject)s_global_data.AlphaNumeric)[a1] + (string)((ArrayObject)s_global_data.AlphaNumeric)[a2];
                // The candidate must be absent from both the passed dictionary and param_list, so
                // it clashes with neither standard nor already loaded ids.
                if (!dictionary.Contains(ret) && !((dynamic)param_list).Contains(ret)) return ret;
            }
        }
        return "";
    }

    public virtual bool load_param_3009(object a_format, object a_node)
    {
        bool bRet = true;
        try
        {
            dynamic node = a_node;
            dynamic paramList = param_list;
            dynamic paramReplacements = param_replacements;
            dynamic standardParams = s_global_data.param_list_std;
            object sPmpParam;
            dynamic o_paramId;

            bool b_user_param;
            // Only this flag separates a user-defined parameter from a standard reference when the
            // id matches a standard one.
            b_user_param = (node.Name == "pmp:user-param");
            o_paramId = node.GetAttribute("id");

            string o_description = "";
            sPmpParam = node.SelectSingleNode("./pmp:description", NamespaceManager);
            if (sPmpParam != null && sPmpParam != System.DBNull.Value)
                o_description = ((dynamic)sPmpParam).InnerText;
            // An id already in paramList skips creation; only the init value, format, prefix and
            // postfix below are rewritten.
            if (!paramList.Contains(o_paramId))
            {
                if (standardParams.Contains(o_paramId) & !b_user_param)
                {
                    paramList.Add(o_paramId, standardParams[o_paramId].copy());
                }
                else
                {
                    if (standardParams.Contains(o_paramId))
                    {
                        if (paramReplacements.Contains(o_paramId))
                        {
                            // A standard id already remapped returns true straight away, so this
                            // node's init value, format and affixes are not applied.
                            return bRet;
                        }
                        // Passing standardParams makes the free id avoid both standard ids and ids
                        // already in paramList.
                        paramReplacements.Add(o_paramId, get_free_param_id_new(standardParams));
                        // From here on every write targets the entry under the replacement id, not
                        // the node's own id.
                        o_paramId = paramReplacements[o_paramId];
                    }
                    paramList.Add(o_paramId, (new ParamObject(node.GetAttribute("name"), "USER", node.GetAttribute("type"), false, 11, o_description)));
                }
            }

            sPmpParam = node.SelectSingleNode("./pmp:init-value", NamespaceManager);

            if (sPmpParam != null && sPmpParam != System.DBNull.Value)
            {
                //value of given bit set on 1=initial_value/0=not initial value
                int state;
                int value;
                state = Microsoft.JScript.Convert.ToInt32(paramList[o_paramId].state);
                // Only bit 0 is set and other bits are kept, e.g. state 4 becomes 5 and state 5
                // stays 5.
                value = state | 1;
                paramList[o_paramId].state = (value);//set bit to 1
                paramList[o_paramId].init_data = (((dynamic)sPmpParam).InnerText);
                paramList[o_paramId].init_mode = (node.GetAttribute("outputted"));
            }
            paramList[o_paramId].format = (a_format);
            paramList[o_paramId].prefix = (StaticObject.subst2symbols(node.GetAttribute("prefix")));
            paramList[o_paramId].postfix = (StaticObject.subst2symbols(node.GetAttribute("postfix")));
        }
        catch (Exception)
        {
            // Any exception, such as a failed XML lookup or a missing entry, gives false and
            // leaves earlier changes to the lists in place.
            bRet = false;
        }
        return bRet;
    }
}
