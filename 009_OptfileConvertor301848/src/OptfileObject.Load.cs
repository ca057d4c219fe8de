/*
 * Reads an option file held in an XmlDocument into this object's fields. load() is the entry
 * point. It resets the object, binds the XML namespace prefixes, works out a numeric file_version
 * from the header, and rejects versions not listed in s_global_data.revision_data. It then runs a
 * fixed chain of loaders that stops at the first one returning false. The config readers below
 * depend on the NamespaceManager and file_version that load() sets, so they are meant to run only
 * from inside load().
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

using System.Windows.Forms;



public partial class OptfileObject {

    /// <summary>
    /// Fails only when the configuration element is absent. Each child element is optional, and a
    /// missing one leaves its field at the value clear() gave it.
    /// </summary>
    public virtual bool load_config_kinematics_3017(Object a_model_root){ 
        var cfg_node = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        var result = (cfg_node != null);
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-mtd-type", NamespaceManager);
            if (node != null) {
               mtd_type = node.GetAttribute("value");
            };
        };
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-mtd-path", NamespaceManager);
            if (node != null) {
               mtd_path = node.GetAttribute("value");
            };
        };
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-mtd-listing", NamespaceManager);
            if (node != null) {
               // The listing attribute is passed to load_mtd_xml, which builds the mtd_data object
               // from it.
               mtd_data = load_mtd_xml(node.GetAttribute("value"));
            };
        };
        return result;
    }
  
    public virtual bool load_config_acc(Object a_model_root){ 
        // Files older than 3017 have no coordinate-control block, so they skip it and still count
        // as a success.
        if (Convert.ToInt32(file_version) >= 3017) {
            return load_config_acc_3017(a_model_root);
        };
        return true;
    }
  
    /// <summary>
    /// The outer result check is always true on entry. Only a missing configuration element makes
    /// this return false.
    /// </summary>
    public virtual bool load_config_acc_3017(Object a_model_root){ 
        var result = true;
        if (result) {
            var cfg_node = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
            if (cfg_node == null) result = false;
            if (result) {
               var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-automatic-coordinate-control", NamespaceManager);
               if (node != null) {
                 acc_enable = node.GetAttribute("accEnable");
                 acc_preset = node.GetAttribute("accPreset");
                 acc_cfg_3axis = node.GetAttribute("cfg3axis");
                 acc_cfg_3plus2 = node.GetAttribute("cfg3plus2");
                 acc_cfg_multiaxis = node.GetAttribute("cfgMultiaxis");  
               };
            };
        };
        return result;
    }

    public virtual bool load_config_drill(Object a_model_root){ 
      // Files before 3008 carry no drill settings and pass through unchanged.
      if (Convert.ToInt32(file_version) >= 3008) {
            return load_config_drill_3008(a_model_root);
      };
      return true;
    }
  
    public virtual bool load_config_drill_3008(Object a_model_root){ 
        var cfg_node = ((XmlNode)a_model_root).SelectSingleNode("/pmp:option-file/pmp:configuration", NamespaceManager);
        var result = (cfg_node != null);
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-clear-plane", NamespaceManager);
            if (node != null) { 
               drill_clear_plane_origin = StaticObject.string_to_double(node.GetAttribute("origin"));
               // Any value other than the exact text 0 sets the flag to true, so an attribute that
               // is absent also reads as negative.
               drill_clear_plane_negative = (node.GetAttribute("negative") == "0") ? false : true; 
            };
        };
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-first-depth", NamespaceManager);
            if (node != null) {
                drill_first_depth_origin = StaticObject.string_to_double(node.GetAttribute("origin"));
                drill_first_depth_negative = (node.GetAttribute("negative") == "0") ? false : true;
            };
        };
        if (result) {
            var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-hole-top", NamespaceManager);
            if (node != null) {
                drill_hole_top_origin = StaticObject.string_to_double(node.GetAttribute("origin"));
                drill_hole_top_negative = (node.GetAttribute("negative") == "0") ? false : true;
            };
        };
        if (result) {
           var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-peck-depth", NamespaceManager);
           if (node != null) {
               // Peck depth stores only the sign flag. No origin is read for it.
               drill_peck_depth_negative = (node.GetAttribute("negative") == "0") ? false : true; 
           };
        };
        if (result) {
           var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-total-depth", NamespaceManager);
           if (node != null) {
               drill_total_depth_origin = StaticObject.string_to_double(node.GetAttribute("origin"));
               drill_total_depth_negative = (node.GetAttribute("negative") == "0") ? false : true; 
           };
        };
        if (result) {
           var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-drill-retract-2nd-height", NamespaceManager);
           if (node != null) {
              drill_retract_2nd_height_origin = StaticObject.string_to_double(node.GetAttribute("origin"));
              drill_retract_2nd_height_negative = (node.GetAttribute("negative") == "0") ? false : true;  
           };
        };  
      // Multiaxis drilling settings exist only from 3018 on, and within the 3008 reader they are
      // gated separately.
      if (result && (Convert.ToInt32(file_version) >= 3018)) {
           var node = (XmlElement)cfg_node.SelectSingleNode("./pmp:config-multiaxis-drilling", NamespaceManager);
           if (node != null) {
              multiaxis_drill_enable = node.GetAttribute("mxsDrillEnable");
              multiaxis_drill_avoid_acc = node.GetAttribute("mxsDrillAvoidACC");
           };
      };
        return result;
    }

    public virtual bool load(System.Xml.XmlDocument a_model){  
       var result = true;
       var buffer_string = "0000";

       // Resetting first means a failed or rejected load never keeps values from an earlier file.
       clear();
       model = a_model;
       // The manager is rebuilt on every load because prefix bindings are tied to this document's
       // name table.
       NamespaceManager = new XmlNamespaceManager(a_model.NameTable);
       NamespaceManager.AddNamespace("pmp", "urn:dorvitro");
       
       // Newer files keep the version under option-file/header. If that path is missing, the file
       // is tried as an XSL stylesheet with a version element, which needs the extra prefixes
       // bound first.
       var node = a_model.DocumentElement.SelectSingleNode("/pmp:option-file/pmp:header/pmp:version[@value]", NamespaceManager);
       
       if (node == null) {
            NamespaceManager.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");
            NamespaceManager.AddNamespace("oe", "http://www.dorvitro.ru");
            NamespaceManager.AddNamespace("aux", "http://www.dorvitro.ru");
            NamespaceManager.AddNamespace("msxsl", "urn:schemas-microsoft-com:xslt");
            NamespaceManager.AddNamespace("pmpCore", "urn:pmpost-service-object");
            NamespaceManager.AddNamespace("pmpMultiaxis", "urn:pmpost-multiaxis-object");

            node = a_model.DocumentElement.SelectSingleNode("/xsl:stylesheet/oe:version[@value]", NamespaceManager); 
       };

       // A file with no recognisable version element is not treated as a false result. It throws
       // instead.
       if (node == null) throw Microsoft.JScript.Throw.JScriptThrow(1);

       buffer_string = ((XmlElement)node).GetAttribute("value");
       buffer_string = Regex.Replace(buffer_string, @"[\.\,]", "");
        if (Convert.ToInt32(buffer_string.Substring(0, Math.Min(4, buffer_string.Length))) < 2500) {
            buffer_string = buffer_string.Substring(0, Math.Min(3, buffer_string.Length)) + "0";
        };
        file_version = Convert.ToInt32(buffer_string);

        // Unlisted versions return false right after the reset, with the model and namespace
        // manager already replaced.
        if (!Convert.ToBoolean(((System.Collections.IList)s_global_data.revision_data).Contains(file_version))) return false;

        // Reflection finds a property named url only on document types that expose one. Otherwise
        // file_name stays null.
        var url_property = a_model.GetType().GetProperty("url");
        file_name = (url_property != null) ? url_property.GetValue(a_model, null) : null;
    
        var file_root = a_model.DocumentElement;

        // Order matters here. The generic sections are read before the version-specific loader,
        // and kinematics comes after it, so its values override anything that loader set.
        if (result) {result = load_prologue();};
        if (result) {result = load_history(file_root);};

        if (result) {result = load_config_acc(file_root);};
        if (result) {result = load_config_drill(file_root);};

        if (result) {
         // Neighbouring versions share one loader where their layout matches. A version that is
         // listed but has no case here leaves result true and skips the version-specific step.
         switch(Convert.ToInt32(file_version)) {
            case 1700: result = LoadVersion1700(file_root); break;
      case 1710: result = LoadVersion1710(file_root); break;
      case 1720: 
      case 1730: result = LoadVersion1720(file_root); break;
      case 1800: 
      case 1810: result = LoadVersion1800(file_root); break;
      case 1900:
      case 2000:
      case 2100:
      case 2110:
      case 2200:
      case 2300:
      case 2310:
      case 2400: result = LoadVersion1900(file_root); break;
      case 2500: 
      case 2510: 
      case 2511: result = LoadAndValidateHeader(file_root); break;
      case 2512: result = LoadWithOutputExt(file_root); break;
      case 3000: 
      case 3001: result = LoadV3000(file_root); break;
      case 3002: result = LoadV3002(file_root); break;
      case 3003:
      case 3004: result = LoadV3003(file_root); break;
      case 3005:
      case 3006: result = LoadV3005(file_root); break;
      case 3007:
      case 3008: result = LoadV3007(file_root); break;
      case 3009: result = LoadV3009(file_root); break;
      case 3010: result = LoadV3010(file_root); break;
      case 3011: result = LoadV3011(file_root); break;
      case 3012: 
      case 3013: result = LoadV3012(file_root); break;   
      case 3014:
      case 3015:
      case 3016:
      case 3017:
      case 3018: result = LoadV3014(file_root); break;
         };
        };

        if (result) {result = load_config_kinematics(file_root);};

        if (result) {result = load_epilogue();};

        // This runs even when an earlier step failed, so script-function replacement is applied to
        // whatever state was loaded.
        replace_old_script_functions(); 
      
        return result;
    }//load
}
