/*
 * Builds command frames from an XML definition. Each pmp:block under the root becomes one
 * CommandFrameObject, which is appended to the supplied frame list; that list is emptied first.
 * The children of a block are read in document order. A description child sets the frame's text,
 * while parameter, struct and text children become CommandItemObjects of type 1, 3 and 0 on the
 * frame's items_list. Parameter ids, and values of type 2 or 4, pass through the
 * param_replacements map, and every XPath query relies on NamespaceManager resolving the pmp
 * prefix.
 */
using System;
using System.Windows.Forms;

public partial class OptfileObject
{
    public virtual void load_cmd_definition_3009(object a_frame_list, object a_definition_root)
    {
        dynamic block_list = ((dynamic)a_definition_root).SelectNodes("pmp:block", NamespaceManager);
		// The assignment both clears the target list and yields 0, so the frame counter starts at
		// zero.
		int frame_num = ((dynamic)a_frame_list).length = 0;
		
		while(frame_num < block_list.Count)
		{
			CommandFrameObject p_cmd_frame = new CommandFrameObject();
			dynamic cmd_frame = p_cmd_frame;
	
			dynamic item_list = block_list[frame_num].ChildNodes;
			int item_num = 0;
			
			while(item_num < item_list.Count)
			{
				dynamic node_item = item_list[item_num];
				CommandItemObject p_cmd_item = new CommandItemObject();
				dynamic cmd_item = p_cmd_item;
				
				// A child with any other name is not pushed, though its links are still read
				// further down.
				if (node_item.Name == "pmp:description")
				{
					cmd_frame.description = node_item.InnerText;
				}
				else if (node_item.Name == "pmp:cmd-item-param")
				{
					cmd_item.type = 1;
					dynamic node_id = node_item.GetAttribute("id");
					
					cmd_item.code = node_id.ToString();
					
					// When the id is a key in param_replacements, it is swapped for its mapped
					// value, so later code sees the replacement rather than the XML id.
					if (((dynamic)param_replacements).Contains(cmd_item.code))
						cmd_item.code = ((dynamic)param_replacements)[cmd_item.code];

					node_id = node_item.GetAttribute("outputToTape");
					// GetAttribute returns an empty string for a missing attribute, and here that
					// becomes -1. The three attributes after dependency instead keep the item's
					// default when absent.
					if (node_id == "")
						cmd_item.output_to_tape = -1;
					else
						cmd_item.output_to_tape = System.Convert.ToInt32(node_id);
					
					node_id = node_item.GetAttribute("dependency");
					if (node_id == "")
						cmd_item.dependency = -1;
					else
						cmd_item.dependency = System.Convert.ToInt32(node_id);
					
					node_id = node_item.GetAttribute("outputNext");
					if (node_id != "")
						cmd_item.output_next = System.Convert.ToInt32(node_id);
					
					node_id = node_item.GetAttribute("global");
					if (node_id != "")
						cmd_item.@global = System.Convert.ToInt32(node_id);
					
					node_id = node_item.GetAttribute("longBlock");
					if (node_id != "")
						cmd_item.long_block = System.Convert.ToInt32(node_id);
	
					dynamic node_val = node_item.SelectSingleNode("./pmp:item-value", NamespaceManager);
					
					if (node_val != null)
					{
						// A missing or empty type attribute makes ToInt32 throw. Only value types
						// 2 and 4 are looked up in the replacement map.
						cmd_item.value_type = System.Convert.ToInt32(node_val.GetAttribute("type"));
	                    cmd_item.value = StaticObject.subst2symbols(node_val.InnerText);
						if (cmd_item.value_type == 2 |
							cmd_item.value_type == 4)
						{
							if (((dynamic)param_replacements).Contains(cmd_item.value))
								cmd_item.value = ((dynamic)param_replacements)[cmd_item.value];
						}
					}
					
	                cmd_frame.items_list.push(cmd_item);
                }
				else if (node_item.Name == "pmp:cmd-item-struct")
				{
					cmd_item.type = 3;
					cmd_item.code = node_item.GetAttribute("id");					
					cmd_frame.items_list.push(cmd_item);
				}
				else if (node_item.Name == "pmp:cmd-item-text")
				{
					cmd_item.type = 0;
					dynamic node_dependency = node_item.GetAttribute("dependency");
					if (node_dependency != "")
						cmd_item.dependency = System.Convert.ToInt32(node_dependency);
					cmd_item.value = StaticObject.subst2symbols(node_item.SelectSingleNode("./pmp:text", NamespaceManager).InnerText);
					cmd_frame.items_list.push(cmd_item);
				}
				
				// Each pmp:item-link is added to the item's links as its id paired with its sign
				// converted to an integer.
				var node_linksv = node_item.SelectNodes("pmp:item-links/pmp:item-link", NamespaceManager);
                int num_link = 0;
                while (num_link < node_linksv.Count)
                {
                    cmd_item.links.Add(node_linksv[num_link].GetAttribute("id"), System.Convert.ToInt32(node_linksv[num_link].GetAttribute("sign")));
                    num_link = num_link + 1;
                }

				item_num = item_num + 1;
            }
            ((dynamic)a_frame_list).push(cmd_frame);
            
			frame_num = frame_num + 1;
        }
    }
}
