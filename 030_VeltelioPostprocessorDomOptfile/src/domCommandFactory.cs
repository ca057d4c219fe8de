// domCommandFactory.cs

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Builds the prototype list of generic commands from the Data.xml file and records the order in
  /// which command categories appear there.
  /// </summary>
  public class domCommandFactory :
    domFactoryWithPrototypeList<domCommandFactory, domCommandList>
  {
    public domCommandFactory() { }
    /// <summary>
    /// Null until CreatePrototypes runs; it then holds the XML category order followed by Special
    /// and User.
    /// </summary>
    public List<eCommandCategory> CategoryOrder { get; private set; }

    private Version GetAppearVersion(XmlElement a_node)
    {
      // GetAttribute returns an empty string when the attribute is missing, and Version rejects
      // it, so each command node needs an appeared-in value.
      return new Version(a_node.GetAttribute("appeared-in"));
    }

    public domCommandGeneric CreateCommandGeneric(
        string a_sId, string a_sName, eCommandCategory a_ommandGroup,
        string a_sHelp, int a_Index)
    {
      return new domCommandGeneric(a_sId, a_sName, a_ommandGroup, a_sHelp, a_Index);
    }
    public domCommandUser CreateCommandUser(string a_sId, string a_sName)
    {
      // User commands always get the User category and an empty help string.
      return new domCommandUser(a_sId, a_sName, eCommandCategory.User, "");
    }
    public override domCommandList CreatePrototypes()
    {
      // Set the category order to the values in the xml file
      CategoryOrder = new List<eCommandCategory>();

      domCommandList list = CreateEmptyList();

      // Data.xml is read from the directory of the executing assembly; the CodeBase URI is
      // unescaped so that a path containing characters such as spaces still resolves.
      var dataPath = Path.Combine(Path.GetDirectoryName(
                        Uri.UnescapeDataString(new Uri(
                            Assembly.GetExecutingAssembly().CodeBase).AbsolutePath)),
                        "Data.xml");
      var text = File.ReadAllText(dataPath);
      XmlDocument document = new XmlDocument();
      // With no resolver, no external DTDs or entities are fetched while the document loads.
      document.XmlResolver = null;
      document.LoadXml(text);

      // Extract generic 'command' blocks from the XML
      XmlNodeList categories = document.SelectNodes("pmp-data/commands/category");
      // A category without a name attribute throws a NullReferenceException. A repeated category
      // name is recorded in CategoryOrder once, but its commands are still added.
      foreach (XmlNode category in categories)
      {
        // Record categories in the order they're defined in .xml file
        eCommandCategory category_id = (eCommandCategory)domEnumConverter
                                        .ConvertFromString(typeof(eCommandCategory), category.Attributes["name"].Value);
        if (!CategoryOrder.Contains(category_id))
              CategoryOrder.Add(category_id);

        XmlNodeList nodes = category.SelectNodes("./command");
        // The index restarts at 0 in each category, so Index gives a command's position within its
        // own category, not within the whole file.
        for (int i = 0; i < nodes.Count; i++)
        {
          // The id and name attributes are required, because a missing one throws; help-file is
          // optional and defaults to empty.
          domCommandGeneric generic = new domCommandGeneric(
                nodes[i].Attributes["id"].Value,
                nodes[i].Attributes["name"].Value,
                category_id,
                nodes[i].Attributes["help-file"] == null ?
                string.Empty : nodes[i].Attributes["help-file"].Value,
                i);
          if (nodes[i].Attributes["state"] != null)
          {
            generic.State = (eCommandState)domEnumConverter
                        .ConvertFromString(typeof(eCommandState), nodes[i].Attributes["state"].Value);
          }
          if (nodes[i].Attributes["disallowedMessage"] != null)
          {
            generic.DisallowedMessage = nodes[i].Attributes["disallowedMessage"].Value;
          }
          if (nodes[i].Attributes["gui-context"] != null)
          {
            generic.GuiContext = uEnum<eGuiContext>
              .Parse(nodes[i].Attributes["gui-context"].Value, ignoreCase: true);
          }
          generic.AppearVersion = GetAppearVersion(nodes[i] as XmlElement);
          list.Add(generic);
        }
      }
      // Put command category "Special" in the order after .xml categories
      CategoryOrder.Add(eCommandCategory.Special);
      // Put command category "User" in the order after 'Special'
      CategoryOrder.Add(eCommandCategory.User);
      return list;
    } // CreatePrototypes()
  } // class domCommandFactory
} // namespace Veltelio.Postprocessor.Dom.Optfile
