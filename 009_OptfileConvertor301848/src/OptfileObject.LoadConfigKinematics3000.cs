/*
 * Reads the kinematics settings from an option file's configuration element and stores the result
 * in the object's mtd_type, mtd_path and mtd_data fields. Each setting starts from a built-in
 * default. The settings are the axis count, the MTD listing, the XYZ limits, the primary and
 * secondary axes, the model origin and the initial tool vector. Each one's element is looked up
 * under the configuration node, and when it is found its attributes replace the defaults. For
 * files older than version 3007, axis names come from param_list entries rather than the XML. When
 * the axis count is "MTD" the file's listing and path are kept; otherwise create_mtd_data builds
 * the listing and mtd_type is chosen from the axis count and the head/table styles.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

public partial class OptfileObject : Microsoft.JScript.INeedEngine{

    /// <summary>
    /// Returns false only when the configuration node check fails, and then none of the three
    /// fields is changed.
    /// </summary>
    public virtual  Boolean load_config_kinematics_3000 (Object a_model_root)
{
	Boolean success = true;
	XmlNode nd_config;
	XmlElement nd_list;
	double axes_number = 3;
	Boolean axes_mtd = false;
	Object mtd_path = "";
	Object mtd_data = "";
	// These defaults hold only while their element is absent. Once an element is found,
	// GetAttribute returns an empty string for any missing attribute, so a config-xyz-limits with
	// no xMin sets x_min to "" rather than -999999.
	Object x_min = -999999, x_max = 999999;
	Object y_min = -999999, y_max = 999999;
	Object z_min = -999999, z_max = 999999;
	
	Object axis_pri_name = "";
	object axis_pri_i = 1;
	object axis_pri_j = 0;
	object axis_pri_k = 0;
	object axis_pri_style = "TABLE";
	object axis_pri_x = 0;
	object axis_pri_y = 0;
	object axis_pri_z = 0;
	object axis_pri_min = -180;
	object axis_pri_max =  180;
	
	object axis_sec_name = "";
	object axis_sec_i = 0;
	object axis_sec_j = 1;
	object axis_sec_k = 0;
	object axis_sec_style = "TABLE";
	object axis_sec_x = 0;
	object axis_sec_y = 0;
	object axis_sec_z = 0;
	object axis_sec_min = -180;
	object axis_sec_max =  180;
	
	object X_org = 0;
	object Y_org = 0;
	object Z_org = 0;
	
	object tv_i = 0;
	object tv_j = 0;
	object tv_k = 1;
	
	//Number of Axes
	nd_config = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
	
	// Every later lookup is made relative to nd_config, so when the comparison with DBNull.Value
	// holds, success becomes false and every step guarded by success is skipped.
	if((Microsoft.JScript.Equality.JScriptEquals(nd_config, System.DBNull.Value))) success = false;
	
	if (success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-axes-number", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			// "MTD" marks a layout kept from the file. A missing or other non-numeric value
			// attribute makes ToInt32 throw rather than keep the default of 3.
			axes_mtd = (nd_list.GetAttribute("value") == "MTD");
			if (!axes_mtd) axes_number = System.Convert.ToInt32(nd_list.GetAttribute("value"));
			mtd_path = nd_list.GetAttribute("mtd-path");
		}
	}
	
	//Setup Lists for other Axes and Tool Vector
	//Build MTD Listing as String of all Data
	
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-mtd-listing", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))mtd_data = nd_list.GetAttribute("value");
	}
	
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-xyz-limits", NamespaceManager) as XmlElement;
		if (!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			x_min = nd_list.GetAttribute("xMin");
			y_min = nd_list.GetAttribute("yMin");
			z_min = nd_list.GetAttribute("zMin");
			x_max = nd_list.GetAttribute("xMax");
			y_max = nd_list.GetAttribute("yMax");
			z_max = nd_list.GetAttribute("zMax");
		}
	}
	
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-primary-axis", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			// For files whose file_version compares below 3007, the name attribute is ignored. The
			// name comes from the "AZ" entry of param_list when that entry exists; otherwise it
			// stays empty.
			if ((new Microsoft.JScript.Relational(58)).EvaluateRelational(file_version, (System.Object)3007) < 0)
			{
					if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Contains", Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine())).Call(new System.Object[] {"AZ"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true)) 
					{
						// Spaces are stripped from the entry's prefix. The first capture group of
						// UpperAToWRegex then becomes the name, and a failed match leaves the name
						// empty for the relabelling step below to fill.
						axis_pri_name = Microsoft.JScript.StringPrototype.replace(new Microsoft.JScript.LateBinding("prefix", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new System.Object[] {"AZ"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine())).GetNonMissingValue(), " ", "");
						Match reData = ((Regex)StaticObject.UpperAToWRegex).Match((String)axis_pri_name);
						if (reData.Success) 
						{
							axis_pri_name = reData.Groups[1].Value;
						} else axis_pri_name = "";
					}
			} else {
				axis_pri_name = nd_list.GetAttribute("name");
			}
			axis_pri_i = nd_list.GetAttribute("i");
			axis_pri_j = nd_list.GetAttribute("j");
			axis_pri_k = nd_list.GetAttribute("k");
			// Upper-casing makes the later "SPINDLE" comparisons case-insensitive. A missing place
			// attribute gives an empty style, which every later test treats the same as a table.
			axis_pri_style = nd_list.GetAttribute("place").ToUpper();
			axis_pri_x = nd_list.GetAttribute("x");
			axis_pri_y = nd_list.GetAttribute("y");
			axis_pri_z = nd_list.GetAttribute("z");
			axis_pri_min = nd_list.GetAttribute("min");
			axis_pri_max = nd_list.GetAttribute("max");
		}
	}
		
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-secondary-axis", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			// The secondary axis follows the same version rule as the primary axis, but reads the
			// "EL" entry of param_list.
			if ((new Microsoft.JScript.Relational(58)).EvaluateRelational(file_version, (System.Object)3007) < 0)
			{
					if (Microsoft.JScript.Convert.ToBoolean(new Microsoft.JScript.LateBinding("Contains", Microsoft.JScript.Convert.ToObject(param_list, ((Microsoft.JScript.INeedEngine)(this)).GetEngine())).Call(new System.Object[] {"EL"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), true)) 
					{
						axis_sec_name = Microsoft.JScript.StringPrototype.replace(new Microsoft.JScript.LateBinding("prefix", Microsoft.JScript.Convert.ToObject(Microsoft.JScript.LateBinding.CallValue(this, param_list, new System.Object[] {"EL"}, false, false, ((Microsoft.JScript.INeedEngine)(this)).GetEngine()), ((Microsoft.JScript.INeedEngine)(this)).GetEngine())).GetNonMissingValue(), " ", "");
						Match reData = ((Regex)StaticObject.UpperAToWRegex).Match((String)axis_sec_name);
						if (reData.Success) 
						{
							axis_sec_name = reData.Groups[1].Value;
						} else axis_sec_name = "";
					}
			} else {
				axis_sec_name = nd_list.GetAttribute("name");
			}
			axis_sec_i = nd_list.GetAttribute("i");
			axis_sec_j = nd_list.GetAttribute("j");
			axis_sec_k = nd_list.GetAttribute("k");
			axis_sec_style = nd_list.GetAttribute("place").ToUpper();
			axis_sec_x = nd_list.GetAttribute("x");
			axis_sec_y = nd_list.GetAttribute("y");
			axis_sec_z = nd_list.GetAttribute("z");
			axis_sec_min = nd_list.GetAttribute("min");
			axis_sec_max = nd_list.GetAttribute("max");
		}
	}
	
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-model-origin", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			X_org = nd_list.GetAttribute("x");
			Y_org = nd_list.GetAttribute("y");
			Z_org = nd_list.GetAttribute("z");
		}
	}
	
	if(success)
	{
		nd_list = nd_config.SelectSingleNode("./pmp:config-init-tv", NamespaceManager) as XmlElement;
		if(!(Microsoft.JScript.Equality.JScriptEquals(nd_list, System.DBNull.Value)))
		{
			tv_i = nd_list.GetAttribute("i");
			tv_j = nd_list.GetAttribute("j");
			tv_k = nd_list.GetAttribute("k");
		}
	}
	
	//Re-Assign Axis Labels... Technical for Spindle Head Defn
	if (!Microsoft.JScript.Equality.JScriptEquals(axis_pri_name, ""))
	{
		// This makes the two axes always end up with distinct names when either one is empty or
		// both match. For example, primary "B" with an empty secondary gives secondary "A";
		// primary "C" with secondary "C" gives secondary "A"; empty primary with secondary "A"
		// gives primary "B"; and two empty names become "A" and "B".
		if ((Microsoft.JScript.Equality.JScriptEquals(axis_sec_name, "") || (Microsoft.JScript.Equality.JScriptEquals(axis_sec_name, axis_pri_name)))) axis_sec_name = (Microsoft.JScript.Equality.JScriptEquals(axis_pri_name, "A") ? "B" : "A");
	} else if (!Microsoft.JScript.Equality.JScriptEquals(axis_sec_name, "")) axis_pri_name = (Microsoft.JScript.Equality.JScriptEquals(axis_sec_name, "A") ? "B" : "A"); else 
	{
		axis_pri_name = "A";
		axis_sec_name = "B";
	}
	
	//Prepare data to format for mtd + file_version>3007
	if (success)
	{
		// For an MTD layout, the path and listing read from the file are stored unchanged and no
		// listing is built.
		if (axes_mtd)
		{
			mtd_type = "mtd";
			// The explicit this. is required because the locals mtd_path and mtd_data shadow the
			// fields of the same names.
			this.mtd_path = mtd_path;
			this.mtd_data = mtd_data;
		}
		else
		{
			// The last argument is true only for a 5-axis file older than 3007 whose axes are not
			// both spindles. create_mtd_data receives the styles as read, before the swap below.
			mtd_data = create_mtd_data(axes_number, x_min, y_min, z_min, x_max, y_max, z_max, axis_pri_name, axis_pri_style, axis_pri_x, axis_pri_y, axis_pri_z, axis_pri_i, axis_pri_j, axis_pri_k, axis_pri_min, axis_pri_max, axis_sec_name, axis_sec_style, axis_sec_x, axis_sec_y, axis_sec_z, axis_sec_i, axis_sec_j, axis_sec_k, axis_sec_min, axis_sec_max, X_org, Y_org, Z_org, tv_i, tv_j, tv_k, (Microsoft.JScript.Equality.JScriptEquals(axes_number, 5) && ((new Microsoft.JScript.Relational(58)).EvaluateRelational(file_version, (System.Object)3007) < 0) && !(Microsoft.JScript.Equality.JScriptEquals(axis_pri_style, "SPINDLE") && Microsoft.JScript.Equality.JScriptEquals(axis_sec_style, "SPINDLE")))); //Internal Flag
			// An axis count other than 3, 4 or 5 leaves mtd_type as it was, although mtd_data is
			// still replaced. For 4 axes only the primary style decides the suffix: "SPINDLE"
			// gives "4axis_head" and anything else gives "4axis_table".
			if (Microsoft.JScript.Equality.JScriptEquals(axes_number, 3)) mtd_type = "3axis"; else if (Microsoft.JScript.Equality.JScriptEquals(axes_number, 4)) mtd_type = "4axis" + (!Microsoft.JScript.Equality.JScriptEquals(axis_pri_style, "SPINDLE") ? "_table" : "_head"); else if (Microsoft.JScript.Equality.JScriptEquals(axes_number, 5)) {
				// For files older than 3007, the styles are swapped unless both are "SPINDLE". For
				// example, primary TABLE with secondary SPINDLE becomes SPINDLE then TABLE, which
				// yields "5axis_head_table". Two spindles stay as they are and give
				// "5axis_head_head".
				if ((new Microsoft.JScript.Relational(58)).EvaluateRelational(file_version, (System.Object)3007) < 0) if (!Microsoft.JScript.Equality.JScriptEquals(axis_pri_style, "SPINDLE") || !Microsoft.JScript.Equality.JScriptEquals(axis_sec_style, "SPINDLE")) {
					Object style = axis_pri_style;
					axis_pri_style = axis_sec_style;
					axis_sec_style = style;
				}
				mtd_type = "5axis" + (!Microsoft.JScript.Equality.JScriptEquals(axis_pri_style, "SPINDLE") ? "_table" : "_head") + (!Microsoft.JScript.Equality.JScriptEquals(axis_sec_style, "SPINDLE") ? "_table" : "_head");
			}
			// A listing built here has no external file, so any earlier path is cleared.
			this.mtd_path = "";
			this.mtd_data = mtd_data;
		}
	}
	return success;
}
}
