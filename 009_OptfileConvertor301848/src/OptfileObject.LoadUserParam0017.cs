/*
 * Reads each user variable declared in the stylesheet's config section and registers it in
 * param_list under its reg attribute, as a USER parameter with its value type, corrected name and
 * description text.
 */
using System;
using System.Xml;

public partial class OptfileObject {
    public virtual bool load_user_param_0017(Object a_model_root) {
        bool such;
        int glob;
        int num;
        Object param;
        Object name;
        Object val_type;
        Object str_con;
        XmlNodeList var_list;

        such = true;
        // The prefixed XPath needs NamespaceManager to resolve the xsl and oe prefixes; with no
        // matching variables the loop runs zero times and true is returned.
        var_list = ((XmlNode)(a_model_root)).SelectNodes("/xsl:stylesheet/oe:config/oe:variables/oe:var", NamespaceManager);
        if (var_list == null) { return false; }
        for (glob = 0; (glob < var_list.Count && such == true); glob += 1) {
            param = ((XmlElement)(var_list[glob])).GetAttribute("reg");
            val_type = ((XmlElement)(var_list[glob])).GetAttribute("val_type");
            name = correct_user_param_name(((XmlElement)(var_list[glob])).GetAttribute("name"));
            str_con = "";
            // The description is taken from whichever comes first among the children: an oe:desc
            // element (its inner text) or a CDATA section (its raw value); if neither exists, it
            // stays an empty string.
            for (num = 0; (num < var_list[glob].ChildNodes.Count); num += 1) {
                if (var_list[glob].ChildNodes[num].Name == "oe:desc") {
                    str_con = var_list[glob].ChildNodes[num].InnerText;
                    break;
                }
                if (var_list[glob].ChildNodes[num].Name == "#cdata-section") {
                    str_con = var_list[glob].ChildNodes[num].Value;
                    break;
                }
            }
            ((dynamic)param_list).Add(param, new ParamObject(name, "USER", val_type, false, 11, str_con));
        }
        return such;
    }
}
