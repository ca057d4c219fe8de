/*
 * Reads one parameter-group XML element into param_list under its id attribute, then fills that
 * group's state names and values from its group-value children and sets format, prefix and postfix
 * on it. An id found in s_global_data.param_list_std with type GROUP is copied from there; any
 * other id gets a new UGROUP object. Any exception is caught and turns into a false result.
 */
using System;

//--------------------------------------
// パラメータのオブジェクト定義
public partial class OptfileObject//for PFC
{
	//-------------------------------------------------------------------
	//●■●■ パラメータグループを読み込む
	public virtual bool load_group_3009(object a_format, object a_node)
	{
		bool r = true;
		try
		{
			dynamic node = a_node;
			dynamic param_id = node.GetAttribute("id");
			dynamic param_name = node.GetAttribute("name");
			dynamic param_prefix = StaticObject.subst2symbols(node.GetAttribute("prefix"));
			dynamic param_postfix = StaticObject.subst2symbols(node.GetAttribute("postfix"));
			dynamic param_inner_text = "";

			//---
			dynamic param_outputted = node.GetAttribute("outputted");

			//--
			if (param_name == "")
			{
				// An empty name falls back to the standard list's name for this id; if the id is
				// not listed, the name stays empty.
				if (((dynamic)s_global_data.param_list_std).Contains(param_id))
				{
					param_name = ((dynamic)s_global_data.param_list_std)[param_id].name;
				}
			}
			else
			{
				param_name = correct_user_param_name(param_name);
			}

			//--
			dynamic tmp = node.SelectSingleNode("./pmp:description", NamespaceManager);
			if (tmp != null)
			{
				param_inner_text = tmp.InnerText;
			}

			//++
			if (((dynamic)s_global_data.param_list_std).Contains(param_id))
			{
				if (Convert.ToString(((dynamic)s_global_data.param_list_std)[param_id].type) == "GROUP")
				{
					((dynamic)param_list).Add(param_id, ((dynamic)s_global_data.param_list_std)[param_id].copy());
				}
				else
				{
					((dynamic)param_list).Add(param_id, new ParamGroupObject(param_name,
						"UGROUP",//group_type, //グループタイプ
						false,//group_inside_copyable,
						11,//word_command,
						param_inner_text));
				}
			}
			else
			{
				((dynamic)param_list).Add(param_id, new ParamGroupObject(param_name,
					"UGROUP",//group_type, //グループタイプ
					false,//group_inside_copyable,
					11,//word_command,
					param_inner_text));
			}

			dynamic group_obj = ((dynamic)param_list)[param_id];

			//-----
			int x;
			int y;
			int state_x;
			int idx;
			dynamic gs_node = node.SelectNodes("./pmp:group-value", NamespaceManager);
			if (gs_node != null)
			{
				x = 0;
				while (x < gs_node.Count)
				{
					// Each group-value overwrites the slot whose name matches its state attribute;
					// with no match, idx stays at the current length. For example, names [A,B] and
					// state C give idx 2.
					state_x = Convert.ToInt32(group_obj.state_names.length);
					idx = state_x;
					for (y = 0; y < state_x; y++)
					{
						if (group_obj.state_names[y] == gs_node[x].GetAttribute("state"))
						{
							idx = y;
							break;
						}
					}

					group_obj.state_names[idx] = gs_node[x].GetAttribute("state");
					group_obj.state_values[idx] = gs_node[x].InnerText;

					// A non-empty init attribute sets bit 1 of state and records this state and
					// the outputted attribute; a later init entry overwrites an earlier one.
					if (gs_node[x].GetAttribute("init") != "")
					{
						group_obj.state = Convert.ToInt32(group_obj.state) | 1;

						group_obj.init_data = gs_node[x].GetAttribute("state");
						group_obj.init_mode = param_outputted;
					}

					x++;
				}
			}

			((dynamic)param_list)[param_id].format = a_format;
			((dynamic)param_list)[param_id].prefix = param_prefix;
			((dynamic)param_list)[param_id].postfix = param_postfix;
		}
		catch (Exception)
		{
			// Entries already added to param_list stay in place when this returns false.
			r = false;
		}
		return r;
	}
}
