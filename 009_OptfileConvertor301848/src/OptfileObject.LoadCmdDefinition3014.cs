/*
 * Turns an XML command definition into frame and item objects, builds a kinematics XML document
 * from axis parameters, and parses text into an XML document. load_cmd_definition_3014 selects
 * block elements and makes one frame per block. It sorts each child of a block by element name
 * into the frame's description or a typed item, copies attributes and link pairs onto the item,
 * and pushes finished frames onto the caller's list. The loader relies on the class's
 * NamespaceManager and param_replacements, and create_mtd_data reads the class's file_version.
 * Every member access in the loader is resolved by name at run time through JScript late binding.
 */
using System;
using Microsoft.JScript;
using Convert = Microsoft.JScript.Convert;

public partial class OptfileObject : INeedEngine
{
	/// <summary>
	/// Fills a_frame_list with one CommandFrameObject per pmp:block element, in document order.
	/// XPath queries resolve the pmp prefix through NamespaceManager, so it must be set before the
	/// call.
	/// </summary>
	public virtual void load_cmd_definition_3014(object a_frame_list, object a_definition_root)
	{
		object all_frames;
		double frame_index;
		CommandFrameObject frame_object;
		object all_items;
		double item_index;
		object cur_item;
		CommandItemObject item_object;
		object tmp;
		object all_links;
		double link_index;
		// Each late-bound handle below names one member; its obj is reassigned to the current
		// target just before each use, so one handle serves every iteration.
		LateBinding oSelectNodes = new LateBinding("SelectNodes");
		LateBinding oLength = new LateBinding("length");
		LateBinding oCount = new LateBinding("Count");
		Relational oObj1 = new Relational((int)JSToken.LessThan);
		LateBinding oChildNodes = new LateBinding("ChildNodes");
		LateBinding oCount2 = new LateBinding("Count");
		Relational oObj2 = new Relational((int)JSToken.LessThan);
		LateBinding oName = new LateBinding("Name");
		Equality oObj3 = new Equality((int)JSToken.Equal);
		LateBinding oInnerText = new LateBinding("InnerText");
		LateBinding oName2 = new LateBinding("Name");
		Equality oObj4 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute = new LateBinding("GetAttribute");
		LateBinding oToString = new LateBinding("toString");
		LateBinding oGetAttribute2 = new LateBinding("GetAttribute");
		Equality oObj5 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute3 = new LateBinding("GetAttribute");
		Equality oObj6 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute4 = new LateBinding("GetAttribute");
		Equality oObj7 = new Equality((int)JSToken.NotEqual);
		LateBinding oGetAttribute5 = new LateBinding("GetAttribute");
		Equality oObj8 = new Equality((int)JSToken.NotEqual);
		LateBinding oGetAttribute6 = new LateBinding("GetAttribute");
		Equality oObj9 = new Equality((int)JSToken.NotEqual);
		LateBinding oSelectSingleNode = new LateBinding("SelectSingleNode");
		LateBinding oGetAttribute7 = new LateBinding("GetAttribute");
		LateBinding oInnerText2 = new LateBinding("InnerText");
		Equality oObj10 = new Equality((int)JSToken.Equal);
		Equality oObj11 = new Equality((int)JSToken.Equal);
		LateBinding oContains = new LateBinding("Contains");
		LateBinding opush = new LateBinding("push");
		LateBinding oName3 = new LateBinding("Name");
		Equality oObj12 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute8 = new LateBinding("GetAttribute");
		LateBinding opush2 = new LateBinding("push");
		LateBinding oName4 = new LateBinding("Name");
		Equality oObj13 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute9 = new LateBinding("GetAttribute");
		Equality oObj14 = new Equality((int)JSToken.NotEqual);
		LateBinding oSelectSingleNode2 = new LateBinding("SelectSingleNode");
		LateBinding oInnerText3 = new LateBinding("InnerText");
		LateBinding opush3 = new LateBinding("push");
		LateBinding oName5 = new LateBinding("Name");
		Equality oObj15 = new Equality((int)JSToken.Equal);
		LateBinding oGetAttribute10 = new LateBinding("GetAttribute");
		LateBinding oToString2 = new LateBinding("toString");
		LateBinding oGetAttribute11 = new LateBinding("GetAttribute");
		Equality oObj16 = new Equality((int)JSToken.NotEqual);
		LateBinding oToString3 = new LateBinding("toString");
		Equality oObj17 = new Equality((int)JSToken.Equal);
		LateBinding opush4 = new LateBinding("push");
		LateBinding oSelectNodes2 = new LateBinding("SelectNodes");
		LateBinding oCount3 = new LateBinding("Count");
		Relational oObj18 = new Relational((int)JSToken.LessThan);
		LateBinding oAdd = new LateBinding("Add");
		LateBinding oGetAttribute12 = new LateBinding("GetAttribute");
		LateBinding oGetAttribute13 = new LateBinding("GetAttribute");
		LateBinding opush5 = new LateBinding("push");
		oSelectNodes.obj = Convert.ToObject(a_definition_root, ((INeedEngine)this).GetEngine());
		// The path is relative to a_definition_root, so only its direct pmp:block children are
		// selected.
		all_frames = oSelectNodes.Call(new object[] { "pmp:block", NamespaceManager }, false, false, ((INeedEngine)this).GetEngine());
		oLength.obj = Convert.ToObject(a_frame_list, ((INeedEngine)this).GetEngine());
		// Setting the JScript length to zero empties the caller's list, so the frames built here
		// replace any earlier contents instead of being appended.
		oLength.SetValue(0);
		// Counters are doubles to match JScript numbers; Count is re-read on every pass, and an
		// empty node list ends the loop at once.
		frame_index = 0.0;
		while (true)
		{
			Relational oObj19 = oObj1;
			object left = frame_index;
			oCount.obj = Convert.ToObject(all_frames, ((INeedEngine)this).GetEngine());
			if (!(oObj19.EvaluateRelational(left, oCount.GetNonMissingValue()) < 0))
			{
				break;
			}
			CommandFrameObject commandFrameObject = new CommandFrameObject();
			((INeedEngine)commandFrameObject).SetEngine(((INeedEngine)this).GetEngine());
			frame_object = commandFrameObject;
			// The block list is indexed with bracket semantics and all child nodes are taken, not
			// only elements, so text or comment nodes also reach the name checks below and match
			// none of them.
			oChildNodes.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(), all_frames, new object[] { frame_index }, false, true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
			all_items = oChildNodes.GetNonMissingValue();
			item_index = 0.0;
			while (true)
			{
				Relational oObj20 = oObj2;
				object left2 = item_index;
				oCount2.obj = Convert.ToObject(all_items, ((INeedEngine)this).GetEngine());
				if (!(oObj20.EvaluateRelational(left2, oCount2.GetNonMissingValue()) < 0))
				{
					break;
				}
				cur_item = LateBinding.CallValue(((IActivationObject)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(), all_items, new object[] { item_index }, false, true, ((INeedEngine)this).GetEngine());
				// A fresh item is made for every child node, but only the four cmd-item branches
				// push it onto items_list; a description node only sets the frame's description.
				CommandItemObject commandItemObject = new CommandItemObject();
				((INeedEngine)commandItemObject).SetEngine(((INeedEngine)this).GetEngine());
				item_object = commandItemObject;
				Equality oObj21 = oObj3;
				oName.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
				// Type codes set below: text 0, param 1, cmd 2, struct 3.
				if (oObj21.EvaluateEquality(oName.GetNonMissingValue(), "pmp:description"))
				{
					CommandFrameObject commandFrameObject2 = frame_object;
					oInnerText.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
					commandFrameObject2.description = oInnerText.GetNonMissingValue();
				}
				else
				{
					Equality oObj22 = oObj4;
					oName2.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
					if (oObj22.EvaluateEquality(oName2.GetNonMissingValue(), "pmp:cmd-item-param"))
					{
						item_object.type = 1;
						oGetAttribute.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						// GetAttribute yields an empty string for an absent attribute, so a
						// missing id becomes code "" after toString.
						tmp = oGetAttribute.Call(new object[1] { "id" }, false, false, ((INeedEngine)this).GetEngine());
						CommandItemObject commandItemObject2 = item_object;
						oToString.obj = Convert.ToObject(tmp, ((INeedEngine)this).GetEngine());
						commandItemObject2.code = oToString.Call(new object[0], false, false, ((INeedEngine)this).GetEngine());
						oGetAttribute2.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						tmp = oGetAttribute2.Call(new object[1] { "outputToTape" }, false, false, ((INeedEngine)this).GetEngine());
						// The empty checks guard System.Convert.ToInt32, which throws on an empty
						// string; for outputToTape and dependency an absent attribute maps to -1,
						// e.g. outputToTape="3" gives 3 and no attribute gives -1.
						if (oObj5.EvaluateEquality(tmp, ""))
						{
							item_object.output_to_tape = -1;
						}
						else
						{
							item_object.output_to_tape = System.Convert.ToInt32(tmp);
						}
						oGetAttribute3.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						tmp = oGetAttribute3.Call(new object[1] { "dependency" }, false, false, ((INeedEngine)this).GetEngine());
						if (oObj6.EvaluateEquality(tmp, ""))
						{
							item_object.dependency = -1;
						}
						else
						{
							item_object.dependency = System.Convert.ToInt32(tmp);
						}
						// outputNext, global and longBlock are set only when present, so an absent
						// attribute leaves whatever value the new CommandItemObject already holds.
						oGetAttribute4.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						tmp = oGetAttribute4.Call(new object[1] { "outputNext" }, false, false, ((INeedEngine)this).GetEngine());
						if (!oObj7.EvaluateEquality(tmp, ""))
						{
							item_object.output_next = System.Convert.ToInt32(tmp);
						}
						oGetAttribute5.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						tmp = oGetAttribute5.Call(new object[1] { "global" }, false, false, ((INeedEngine)this).GetEngine());
						if (!oObj8.EvaluateEquality(tmp, ""))
						{
							item_object.global = System.Convert.ToInt32(tmp);
						}
						oGetAttribute6.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						tmp = oGetAttribute6.Call(new object[1] { "longBlock" }, false, false, ((INeedEngine)this).GetEngine());
						if (!oObj9.EvaluateEquality(tmp, ""))
						{
							item_object.long_block = System.Convert.ToInt32(tmp);
						}
						oSelectSingleNode.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						// The item-value child is optional, but when it exists its type attribute
						// must hold an integer, since it is converted without an empty check.
						tmp = oSelectSingleNode.Call(new object[2] { "./pmp:item-value", NamespaceManager }, false, false, ((INeedEngine)this).GetEngine());
						// Value type and value are read only when the lookup result is not loosely
						// equal to DBNull.Value.
						if (!Equality.JScriptEquals(tmp, DBNull.Value))
						{
							CommandItemObject commandItemObject3 = item_object;
							oGetAttribute7.obj = Convert.ToObject(tmp, ((INeedEngine)this).GetEngine());
							commandItemObject3.value_type = System.Convert.ToInt32(oGetAttribute7.Call(new object[1] { "type" }, false, false, ((INeedEngine)this).GetEngine()));
							CommandItemObject commandItemObject4 = item_object;
							oInnerText2.obj = Convert.ToObject(tmp, ((INeedEngine)this).GetEngine());
							// subst2symbols runs on the raw inner text before the replacement
							// lookup, so param_replacements keys are matched against the
							// substituted text.
							commandItemObject4.value = StaticObject.subst2symbols(oInnerText2.GetNonMissingValue());
							// Only value types 2 and 4 are checked against param_replacements;
							// other types keep the substituted text.
							if (oObj10.EvaluateEquality(item_object.value_type, 2) || oObj11.EvaluateEquality(item_object.value_type, 4))
							{
								oContains.obj = Convert.ToObject(param_replacements, ((INeedEngine)this).GetEngine());
								if (Convert.ToBoolean(oContains.Call(new object[1] { item_object.value }, false, false, ((INeedEngine)this).GetEngine()), true))
								{
									OptfileObject optfileObject;
									// The replacement is obtained by invoking param_replacements
									// with the value as its one argument, and it overwrites the
									// value.
									item_object.value = LateBinding.CallValue(optfileObject = this, param_replacements, new object[1] { item_object.value }, false, false, ((INeedEngine)this).GetEngine());
								}
							}
						}
						opush.obj = Convert.ToObject(frame_object.items_list, ((INeedEngine)this).GetEngine());
						opush.Call(new object[1] { item_object }, false, false, ((INeedEngine)this).GetEngine());
					}
					else
					{
						Equality oObj23 = oObj12;
						oName3.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
						if (oObj23.EvaluateEquality(oName3.GetNonMissingValue(), "pmp:cmd-item-struct"))
						{
							item_object.type = 3;
							oGetAttribute8.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
							// Struct items keep the id attribute value as returned, without the
							// toString call the param and cmd branches make.
							item_object.code = oGetAttribute8.Call(new object[1] { "id" }, false, false, ((INeedEngine)this).GetEngine());
							opush2.obj = Convert.ToObject(frame_object.items_list, ((INeedEngine)this).GetEngine());
							opush2.Call(new object[1] { item_object }, false, false, ((INeedEngine)this).GetEngine());
						}
						else
						{
							Equality oObj24 = oObj13;
							oName4.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
							if (oObj24.EvaluateEquality(oName4.GetNonMissingValue(), "pmp:cmd-item-text"))
							{
								item_object.type = 0;
								oGetAttribute9.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
								tmp = oGetAttribute9.Call(new object[1] { "dependency" }, false, false, ((INeedEngine)this).GetEngine());
								// Text items set dependency only when the attribute is present;
								// unlike param items they get no -1 for an absent one.
								if (!oObj14.EvaluateEquality(tmp, ""))
								{
									item_object.dependency = System.Convert.ToInt32(tmp);
								}
								CommandItemObject commandItemObject5 = item_object;
								LateBinding obj = oInnerText3;
								LateBinding obj2 = oInnerText3;
								oSelectSingleNode2.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
								// Text items take their value from the ./pmp:text child rather
								// than from their own inner text, again after symbol substitution.
								obj2.obj = Convert.ToObject(oSelectSingleNode2.Call(new object[2] { "./pmp:text", NamespaceManager }, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
								commandItemObject5.value = StaticObject.subst2symbols(obj.GetNonMissingValue());
								opush3.obj = Convert.ToObject(frame_object.items_list, ((INeedEngine)this).GetEngine());
								opush3.Call(new object[1] { item_object }, false, false, ((INeedEngine)this).GetEngine());
							}
							else
							{
								Equality oObj25 = oObj15;
								oName5.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
								if (oObj25.EvaluateEquality(oName5.GetNonMissingValue(), "pmp:cmd-item-cmd"))
								{
									item_object.type = 2;
									CommandItemObject commandItemObject6 = item_object;
									LateBinding obj3 = oToString2;
									LateBinding obj4 = oToString2;
									oGetAttribute10.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
									obj4.obj = Convert.ToObject(oGetAttribute10.Call(new object[1] { "id" }, false, false, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
									commandItemObject6.code = obj3.Call(new object[0], false, false, ((INeedEngine)this).GetEngine());
									oGetAttribute11.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
									tmp = oGetAttribute11.Call(new object[1] { "advanced" }, false, false, ((INeedEngine)this).GetEngine());
									// advanced maps to value_type: exactly "true" gives 1; any
									// other text such as "True" or "1", or an absent attribute,
									// gives 0.
									if (!oObj16.EvaluateEquality(tmp, ""))
									{
										Equality oObj26 = oObj17;
										oToString3.obj = Convert.ToObject(tmp, ((INeedEngine)this).GetEngine());
										if (oObj26.EvaluateEquality(oToString3.Call(new object[0], false, false, ((INeedEngine)this).GetEngine()), "true"))
										{
											item_object.value_type = 1;
										}
										else
										{
											item_object.value_type = 0;
										}
									}
									else
									{
										item_object.value_type = 0;
									}
									opush4.obj = Convert.ToObject(frame_object.items_list, ((INeedEngine)this).GetEngine());
									opush4.Call(new object[1] { item_object }, false, false, ((INeedEngine)this).GetEngine());
								}
							}
						}
					}
				}
				// The link scan runs for every child node whichever branch it took, reading
				// pmp:item-link elements under pmp:item-links.
				oSelectNodes2.obj = Convert.ToObject(cur_item, ((INeedEngine)this).GetEngine());
				all_links = oSelectNodes2.Call(new object[2] { "pmp:item-links/pmp:item-link", NamespaceManager }, false, false, ((INeedEngine)this).GetEngine());
				link_index = 0.0;
				while (true)
				{
					Relational oObj27 = oObj18;
					object left3 = link_index;
					oCount3.obj = Convert.ToObject(all_links, ((INeedEngine)this).GetEngine());
					if (!(oObj27.EvaluateRelational(left3, oCount3.GetNonMissingValue()) < 0))
					{
						break;
					}
					oAdd.obj = Convert.ToObject(item_object.links, ((INeedEngine)this).GetEngine());
					LateBinding oAdd2 = oAdd;
					object[] obj5 = new object[2];
					object[] array = obj5;
					int num = 0;
					// The link node is indexed once per attribute; id is stored as returned while
					// sign must convert to an integer, e.g. id="7" sign="-1" adds ("7", -1).
					oGetAttribute12.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(), all_links, new object[] { link_index }, false, true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
					array[num] = oGetAttribute12.Call(new object[1] { "id" }, false, false, ((INeedEngine)this).GetEngine());
					object[] array2 = obj5;
					int num2 = 1;
					oGetAttribute13.obj = Convert.ToObject(LateBinding.CallValue(((IActivationObject)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).GetDefaultThisObject(), all_links, new object[] { link_index }, false, true, ((INeedEngine)this).GetEngine()), ((INeedEngine)this).GetEngine());
					array2[num2] = System.Convert.ToInt32(oGetAttribute13.Call(new object[1] { "sign" }, false, false, ((INeedEngine)this).GetEngine()));
					// Add receives id and sign as two separate arguments.
					oAdd2.Call(obj5, false, false, ((INeedEngine)this).GetEngine());
					link_index += 1.0;
				}
				item_index += 1.0;
			}
			// A frame is pushed only after all its children are processed, so frames reach
			// a_frame_list in block order with complete item lists.
			opush5.obj = Convert.ToObject(a_frame_list, ((INeedEngine)this).GetEngine());
			opush5.Call(new object[1] { frame_object }, false, false, ((INeedEngine)this).GetEngine());
			frame_index += 1.0;
		}
	}

	/// <summary>
	/// Chooses a kinematics template by axis count and axis placement, adds two axes in an order
	/// set by b_exchange, sets the model origin and tool direction, and returns the result
	/// serialized as an XmlDocument. Numeric inputs are parsed with string_to_double where they are
	/// used here.
	/// </summary>
	public virtual System.Xml.XmlDocument create_mtd_data(object n_axis, object x_min, object y_min, object z_min, object x_max, object y_max, object z_max, object primary_name, object primary_place, object primary_origin_x, object primary_origin_y, object primary_origin_z, object primary_vector_x, object primary_vector_y, object primary_vector_z, object primary_min_angle, object primary_max_angle, object secondary_name, object secondary_place, object secondary_origin_x, object secondary_origin_y, object secondary_origin_z, object secondary_vector_x, object secondary_vector_y, object secondary_vector_z, object secondary_min_angle, object secondary_max_angle, object model_origin_x, object model_origin_y, object model_origin_z, object tool_vector_x, object tool_vector_y, object tool_vector_z, object b_exchange)
	{
		Veltelio.Postprocessor.Dom.Kinematics48.domKinematics all_obj = null;
		Veltelio.Postprocessor.Dom.Kinematics48.domKinematicsWriter serializer;
		Equality oObj = new Equality((int)JSToken.Equal);
		Equality oObj2 = new Equality((int)JSToken.Equal);
		Equality oObj3 = new Equality((int)JSToken.Equal);
		Equality oObj4 = new Equality((int)JSToken.Equal);
		Equality oObj5 = new Equality((int)JSToken.Equal);
		Relational oObj6 = new Relational((int)JSToken.LessThan);
		// Strict equality means n_axis must be the number 4 or 5; a string such as "5" matches
		// neither and yields the 3-axis template.
		if (StrictEquality.JScriptStrictEquals(n_axis, 4))
		{
			if (oObj.EvaluateEquality(primary_place, "TABLE"))
			{
				all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create4AxisTable();
			}
			else
			{
				all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create4AxisHead();
			}
		}
		else if (StrictEquality.JScriptStrictEquals(n_axis, 5))
		{
			// Five-axis choice: both places TABLE gives TableTable, both SPINDLE gives HeadHead,
			// and any other pairing, e.g. TABLE with SPINDLE, gives TableHead.
			if (oObj2.EvaluateEquality(primary_place, secondary_place) && oObj3.EvaluateEquality(primary_place, "TABLE"))
			{
				all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create5AxisTableTable();
			}
			else if (oObj4.EvaluateEquality(primary_place, secondary_place) && oObj5.EvaluateEquality(primary_place, "SPINDLE"))
			{
				all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create5AxisHeadHead();
			}
			else
			{
				all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create5AxisTableHead();
			}
		}
		else
		{
			all_obj = Veltelio.Postprocessor.Dom.Kinematics48.domKinematics.Create3Axis();
		}
		// Without exchange and for file_version below 3007, the primary origin is shifted by the
		// secondary origin, e.g. primary x "10" and secondary x "5" give 15; this happens before
		// the axis calls so the summed origin is what they receive.
		if (!Convert.ToBoolean(b_exchange, true) && oObj6.EvaluateRelational(file_version, 3007) < 0)
		{
			primary_origin_x = StaticObject.string_to_double(primary_origin_x) + StaticObject.string_to_double(secondary_origin_x);
			primary_origin_y = StaticObject.string_to_double(primary_origin_y) + StaticObject.string_to_double(secondary_origin_y);
			primary_origin_z = StaticObject.string_to_double(primary_origin_z) + StaticObject.string_to_double(secondary_origin_z);
		}
		// b_exchange picks the axis passed first with the final flag true: the secondary axis when
		// set, otherwise the primary; the next call passes the other axis with false.
		add_axis_to_kinematics(all_obj, Convert.ToBoolean(b_exchange, true) ? secondary_name : primary_name, Convert.ToBoolean(b_exchange, true) ? secondary_place : primary_place, Convert.ToBoolean(b_exchange, true) ? secondary_origin_x : primary_origin_x, Convert.ToBoolean(b_exchange, true) ? secondary_origin_y : primary_origin_y, Convert.ToBoolean(b_exchange, true) ? secondary_origin_z : primary_origin_z, Convert.ToBoolean(b_exchange, true) ? secondary_vector_x : primary_vector_x, Convert.ToBoolean(b_exchange, true) ? secondary_vector_y : primary_vector_y, Convert.ToBoolean(b_exchange, true) ? secondary_vector_z : primary_vector_z, Convert.ToBoolean(b_exchange, true) ? secondary_min_angle : primary_min_angle, Convert.ToBoolean(b_exchange, true) ? secondary_max_angle : primary_max_angle, true);
		add_axis_to_kinematics(all_obj, !Convert.ToBoolean(b_exchange, true) ? secondary_name : primary_name, !Convert.ToBoolean(b_exchange, true) ? secondary_place : primary_place, !Convert.ToBoolean(b_exchange, true) ? secondary_origin_x : primary_origin_x, !Convert.ToBoolean(b_exchange, true) ? secondary_origin_y : primary_origin_y, !Convert.ToBoolean(b_exchange, true) ? secondary_origin_z : primary_origin_z, !Convert.ToBoolean(b_exchange, true) ? secondary_vector_x : primary_vector_x, !Convert.ToBoolean(b_exchange, true) ? secondary_vector_y : primary_vector_y, !Convert.ToBoolean(b_exchange, true) ? secondary_vector_z : primary_vector_z, !Convert.ToBoolean(b_exchange, true) ? secondary_min_angle : primary_min_angle, !Convert.ToBoolean(b_exchange, true) ? secondary_max_angle : primary_max_angle, false);
		// Model origin and tool direction are set after both axes are added, on the Table and Head
		// attach points of the chosen template.
		all_obj.Table.AttachPoint.Origin = new Veltelio.Postprocessor.Dom.Fundamental.Point3D(StaticObject.string_to_double(model_origin_x), StaticObject.string_to_double(model_origin_y), StaticObject.string_to_double(model_origin_z));
		all_obj.Head.AttachPoint.Direction = new Veltelio.Postprocessor.Dom.Fundamental.Point3D(StaticObject.string_to_double(tool_vector_x), StaticObject.string_to_double(tool_vector_y), StaticObject.string_to_double(tool_vector_z));
		serializer = new Veltelio.Postprocessor.Dom.Kinematics48.domKinematicsWriter();
		return serializer.Write(all_obj);
	}

	/// <summary>
	/// Parses a_mtd_string, converted by JScript string rules, into a new XmlDocument; malformed
	/// text makes LoadXml throw an XmlException.
	/// </summary>
	public virtual System.Xml.XmlDocument load_mtd_xml(object a_mtd_string)
	{
		System.Xml.XmlDocument xml_doc = new System.Xml.XmlDocument();
		// With no resolver, external DTDs and entities named in the text are not fetched while
		// loading.
		xml_doc.XmlResolver = null;
		xml_doc.LoadXml(Convert.ToString(a_mtd_string, true));
		return xml_doc;
	}
}
