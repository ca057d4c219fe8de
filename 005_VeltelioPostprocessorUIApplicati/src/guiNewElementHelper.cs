using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Creates new option file elements under a unique name and adds them through the "… add"
    /// commands, so each addition can be undone. Each method returns the new element, or null when
    /// the command added nothing.
    /// </summary>
    public static class guiNewElementHelper
    {
        #region Properties

        /// <summary>
        /// Base of the names of new script functions ("Function1", "Function2", …).
        /// </summary>
        public static string DefaultFunctionName
        {
            get { return "Function"; }
        }

        #endregion Properties

        #region Methods

        public static domText CreateText(IModificationManager a_modifier, domTextList a_list)
        {
            domText text = domFactory<domTextFactory>.Instance.CreateText(domGuid.Create(), a_list.GetDefaultItemName(null));
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.TextAdd, text);
            return a_list.ContainsKey(text.Id) ? text : null;
        }

        /// <summary>
        /// A new format takes the settings of the template (when one is given) under a new name.
        /// </summary>
        public static domFormat CreateFormat(IModificationManager a_modifier, domFormatList a_list, domFormat a_template)
        {
            domFormat format = domFactory<domFormatFactory>.Instance.CreateFormat(a_list.GetDefaultItemName(null));
            if (a_template != null)
            {
                format.Assign(a_template);
            }
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.FormatAdd, format);
            return a_list.ContainsKey(format.Id) ? format : null;
        }

        /// <summary>
        /// An empty name gives the list's default name.
        /// </summary>
        public static domHelpDocument CreateHelpDocument(IModificationManager a_modifier, domHelpDocumentList a_list, string a_sName)
        {
            string sName = string.IsNullOrEmpty(a_sName) ? a_list.GetDefaultItemName(null) : a_list.CorrectUserName(a_sName);
            domHelpDocument document = domFactory<domHelpDocumentFactory>.Instance.CreateHelpDocument(domGuid.Create(), sName);
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.HelpDocumentAdd, document);
            return a_list.ContainsKey(document.Id) ? document : null;
        }

        public static domCommandBase CreateCommand(IModificationManager a_modifier, domOptfile a_optfile)
        {
            domCommandBase command = domFactory<domCommandFactory>.Instance.CreateCommandUser(domGuid.Create(), a_optfile.Commands.GetDefaultItemName(null));
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.CommandAdd, command, a_optfile.Script);
            return a_optfile.Commands.ContainsKey(command.Id) ? command : null;
        }

        public static domParameterBase CreateParameter(IModificationManager a_modifier, domOptfile a_optfile, eValueType a_valueType)
        {
            domParameterBase parameter = domFactory<domParameterFactory>.Instance.CreateParameterUser(domGuid.Create(),
                a_optfile.Parameters.GetDefaultItemName(null), a_valueType, eNcbUnits.Undefined);
            parameter.Format = a_optfile.Formats["0"];
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.ParameterAdd, parameter, a_optfile.Script);
            return a_optfile.Parameters.ContainsKey(parameter.Id) ? parameter : null;
        }

        public static domStructure CreateStructure(IModificationManager a_modifier, domStructureList a_list)
        {
            domStructure structure = domFactory<domStructureFactory>.Instance.CreateStructure(domGuid.Create(), a_list.GetDefaultItemName(null));
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.StructureAdd, structure);
            return a_list.ContainsKey(structure.Id) ? structure : null;
        }

        public static domTable CreateTable(IModificationManager a_modifier, domTableList a_list)
        {
            domTable table = domFactory<domTableFactory>.Instance.CreateTable(domGuid.Create(), a_list.GetDefaultItemName(null), eTableType.Toolpath);
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.TableAdd, table);
            return a_list.ContainsKey(table.Id) ? table : null;
        }

        /// <summary>
        /// Appends a function of the script's language, named after a_sBaseName with the first free
        /// number, to the script; returns its name.
        /// </summary>
        public static string CreateScriptFunction(IModificationManager a_modifier, domScript a_script, string a_sBaseName)
        {
            string sName = a_script.GetDefaultFunctionName(a_sBaseName);
            string sTemplate = a_script.Language == eLanguage.VBScript ? Resources.DefaultFunctionTemplateVBScript : Resources.DefaultFunctionTemplateJScript;
            domModificationManagerEx.ExecuteCommand(a_modifier, eModificationCommand.ScriptFunctionAdd, sName, sTemplate, a_script.UiText, string.Empty);
            return sName;
        }

        #endregion Methods
    }
}
