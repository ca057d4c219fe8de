/*
 * Builds the XML form of command definitions inside the tree under a_root_node. Every element and
 * CDATA section comes from model, and every property and method access is late-bound through the
 * engine that GetEngine returns. save_cmd_definition walks each frame and then each item of that
 * frame, appending nodes as it goes. Nodes appended before an exception stay in the tree. For
 * items of type 1 or 3, a definition is looked up first in this object's param_list and otherwise
 * in s_global_data.param_list_std, and that definition decides between a struct element and a
 * param element.
 */
using System;
using System.Collections;
using Microsoft.JScript;
using Convert = Microsoft.JScript.Convert;

public partial class OptfileObject : INeedEngine{
   /// <summary>
   /// Appends one pmp:block element per entry of a_frames_list to a_root_node, with every element
   /// created by model in the urn:dorvitro namespace. Each block holds a pmp:description, then one
   /// child per item in items_list order. Item type 0 becomes a text item, 1 or 3 a parameter or
   /// structure, and 2 a sub-command. Property access is late-bound, so a missing property is
   /// caught only when this method runs. An empty frames list adds nothing.
   /// </summary>
   public virtual void save_cmd_definition(Object a_frames_list, Object a_root_node)
   {Object   v_f, v_d, v_c_j, v_inode;
    // v_k and v_i are doubles because they are compared with late-bound lengths and passed as
    // index arguments to late-bound indexing.
    double   v_k;
    Object   v_v_d, v_c_i;
    double   v_i;
    Object   v_code_xml, v_item_xml;
    
    // The length of a_frames_list is fetched again through late binding on every pass, and the
    // loop continues while v_k compares below it, so frames are visited in index order from 0.
    for (v_k = 0 ; new Relational(58).EvaluateRelational(v_k, new LateBinding("length", Convert.ToObject(a_frames_list, ((INeedEngine)this).GetEngine())).GetNonMissingValue()) < 0; v_k += 1)
       {v_d = DBNull.Value;
        // The brackets flag passed to CallValue makes this an indexed read, a_frames_list[v_k],
        // evaluated against the default this object of the engine's current scope.
        v_f = LateBinding.CallValue(((IActivationObject)(Object)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(), a_frames_list, new Object[]{v_k}, false, true, ((INeedEngine)this).GetEngine());
        // AppendChild returns the node it appended. v_d therefore holds the new pmp:block, and the
        // description and items go under it rather than under a_root_node.
        v_d = new LateBinding("AppendChild", Convert.ToObject(a_root_node, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:block", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
        // The inner AppendChild returns the new pmp:description element, so the CDATA section
        // holding the frame's description is placed inside it. The description is therefore always
        // the block's first child.
        new LateBinding("AppendChild", Convert.ToObject(new LateBinding("AppendChild", Convert.ToObject(v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:description", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateCDataSection", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("description", Convert.ToObject(v_f, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
        // The length of items_list is read again on every pass, and items are visited in index
        // order.
        for (v_i = 0 ; new Relational(58).EvaluateRelational(v_i, new LateBinding("length", Convert.ToObject(new LateBinding("items_list", Convert.ToObject(v_f, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), ((INeedEngine)this).GetEngine())).GetNonMissingValue()) < 0; v_i += 1)
           {v_v_d = DBNull.Value;
            // This is an indexed read of the frame's items_list, v_f.items_list[v_i].
            v_inode = new LateBinding("items_list", Convert.ToObject(v_f, ((INeedEngine)this).GetEngine())).Call(new Object[]{v_i}, false, true, ((INeedEngine)this).GetEngine());
            // For a type 0 item, a text element is made, and its text goes into a nested pmp:text
            // child rather than into the element itself.
            if (new Equality(53).EvaluateEquality(new LateBinding("type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0))
               {v_v_d = new LateBinding("AppendChild", Convert.ToObject(v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:cmd-item-text", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                // The returned pmp:text element receives a CDATA section built from the item's
                // value.
                new LateBinding("AppendChild", Convert.ToObject(new LateBinding("AppendChild", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:text", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateCDataSection", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("value", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                // Text items get the dependency attribute with no range test, unlike param items
                // further down.
                new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"dependency", new LateBinding("dependency", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());
               }
            else
               {if (new Equality(53).EvaluateEquality(new LateBinding("type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 1) 
                || new Equality(53).EvaluateEquality(new LateBinding("type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 3))
                   {if (Convert.ToBoolean(new LateBinding("Contains", Convert.ToObject(param_list, ((INeedEngine)this).GetEngine())).Call(new Object[]{
                        new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()
                    }, false, false, ((INeedEngine)this).GetEngine()), true))
                       {v_c_j = LateBinding.CallValue(this, param_list, new Object[]{new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                    else
                       {v_c_j = LateBinding.CallValue(s_global_data, s_global_data.param_list_std, new Object[]{new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                    // At this point v_c_j is the definition found for the item's code. Only a
                    // definition whose type equals "STRUCT" produces a struct element; any other
                    // definition produces a param element.
                    if (new Equality(53).EvaluateEquality(new LateBinding("type", Convert.ToObject(v_c_j, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), "STRUCT"))
                       {v_v_d = new LateBinding("AppendChild", Convert.ToObject(v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:cmd-item-struct", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                        // A struct element carries only its id. None of the param attributes or
                        // value children below are written for it.
                        new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"id", new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                    else
                       {v_v_d = new LateBinding("AppendChild", Convert.ToObject(v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:cmd-item-param", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                        // The id attribute is the item's code, the same key used to look up the
                        // definition.
                        new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"id", new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());
                        // outputToTape is written only when output_to_tape compares at or above 0.
                        // For example, -1 omits the attribute and 0 writes outputToTape="0".
                        if (new Relational(60).EvaluateRelational(new LateBinding("output_to_tape", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) >= 0)
                           {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"outputToTape", new LateBinding("output_to_tape", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                        // dependency uses the same at-or-above-0 test, so a negative dependency
                        // leaves the attribute out.
                        if (new Relational(60).EvaluateRelational(new LateBinding("dependency", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) >= 0)
                           {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"dependency", new LateBinding("dependency", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                        // outputNext needs a value strictly above 0, so 0 is treated as absent.
                        if (new Relational(57).EvaluateRelational(new LateBinding("output_next", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) > 0)
                           {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"outputNext", new LateBinding("output_next", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                        // global also needs a value strictly above 0 before it is written.
                        if (new Relational(57).EvaluateRelational(new LateBinding("global", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) > 0)
                           {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"global", new LateBinding("global", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                        // longBlock is written for the item whose code equals "N" and whose global
                        // is at or above 0. The test reads global, but the written value comes
                        // from long_block.
                        if (new Relational(60).EvaluateRelational(new LateBinding("global", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) >= 0 && new Equality(53).EvaluateEquality(new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), "N"))
                           {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"longBlock", new LateBinding("long_block", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());  }
                        // A value child is added only when value_type is above 0. With value_type
                        // 0, the item's value is not saved at all.
                        if (new Relational(57).EvaluateRelational(new LateBinding("value_type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) > 0)
                           {v_c_i = new LateBinding("AppendChild", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:item-value", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                            // The type attribute of pmp:item-value records value_type, so the
                            // value can be read back as the right kind.
                            new LateBinding("SetAttribute", Convert.ToObject(v_c_i, ((INeedEngine)this).GetEngine())).Call(new Object[]{"type", new LateBinding("value_type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());
                            // The value is stored as CDATA inside pmp:item-value.
                            new LateBinding("AppendChild", Convert.ToObject(v_c_i, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateCDataSection", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("value", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                           }
                       }
                   }
                else if (new Equality(53).EvaluateEquality(new LateBinding("type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 2))
                   {v_v_d = new LateBinding("AppendChild", Convert.ToObject(v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:cmd-item-cmd", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                    // A sub-command element is identified only by its code.
                    new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"id", new LateBinding("code", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue()}, false, false, ((INeedEngine)this).GetEngine());
                    // value_type 1 marks the sub-command as advanced. Any other value_type leaves
                    // the advanced attribute out.
                    if (new Equality(53).EvaluateEquality(new LateBinding("value_type", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 1))
                       {new LateBinding("SetAttribute", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{"advanced", "true"}, false, false, ((INeedEngine)this).GetEngine());  }
                   }
               }
            // The links step runs after the type branches and for every item type. It appends to
            // v_v_d, the element just made for this item, and is skipped when links has a Count of
            // 0.
            if (new Relational(57).EvaluateRelational(new LateBinding("Count", Convert.ToObject(new LateBinding("links", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), ((INeedEngine)this).GetEngine())).GetNonMissingValue(), 0) > 0)
               {v_c_i = new LateBinding("AppendChild", Convert.ToObject(v_v_d, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:item-links", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                // v_code_xml holds the current link key during the loop below.
                v_code_xml = null;
                // v_c_j is reused here as the enumerator over the Keys of links, so the earlier
                // definition reference is no longer available. Links are written in the order that
                // Keys yields.
                for (v_c_j = ForIn.JScriptGetEnumerator(Convert.ToForInObject(new LateBinding("Keys", Convert.ToObject(new LateBinding("links", Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).GetNonMissingValue(), ((INeedEngine)this).GetEngine())).GetNonMissingValue(), ((INeedEngine)this).GetEngine())); ((IEnumerator)v_c_j).MoveNext(); ) 
                   {v_code_xml= ((IEnumerator)v_c_j).Current;
                    // Each key gets its own pmp:item-link under the single pmp:item-links element.
                    v_item_xml = new LateBinding("AppendChild", Convert.ToObject(v_c_i, ((INeedEngine)this).GetEngine())).Call(new Object[]{new LateBinding("CreateElement", Convert.ToObject(model, ((INeedEngine)this).GetEngine())).Call(new Object[]{"pmp:item-link", "urn:dorvitro"}, false, false, ((INeedEngine)this).GetEngine())}, false, false, ((INeedEngine)this).GetEngine());
                    // The key itself becomes the id of the link.
                    new LateBinding("SetAttribute", Convert.ToObject(v_item_xml, ((INeedEngine)this).GetEngine())).Call(new Object[]{"id", v_code_xml}, false, false, ((INeedEngine)this).GetEngine());
                    // System.Convert is written out because Convert refers to the JScript
                    // converter in this file. The value stored under the key is converted to Int32
                    // for the sign attribute; a double such as 1.0 gives "1", and a value that
                    // cannot convert throws, which ends the save with the nodes appended so far
                    // left in place.
                    new LateBinding("SetAttribute", Convert.ToObject(v_item_xml, ((INeedEngine)this).GetEngine())).Call(new Object[]{"sign", System.Convert.ToInt32(new LateBinding("links", 
                        Convert.ToObject(v_inode, ((INeedEngine)this).GetEngine())).Call(new Object[]{
                        v_code_xml
                    }, false, false, ((INeedEngine)this).GetEngine()))}, false, false, ((INeedEngine)this).GetEngine());
                   }
               }
           }
       }
   }
}
