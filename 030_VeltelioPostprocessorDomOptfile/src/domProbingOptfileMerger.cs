/*
 * Merges a probing optfile into a destination optfile. Merge first runs read-only checks that
 * collect messages: probing support, units, kinematics, and name clashes among user parameters,
 * tables and structures. If any message exists, each one is notified as an exception and a
 * localised exception is thrown before the destination is touched. Otherwise CopyCommands fills a
 * clipboard for the paste callback, records renamed commands in two dictionaries, and the script
 * merger receives those dictionaries and the switching snippets. Finally ProbingSupport is set and
 * a UI script block recording differing settings is appended. CopyCommands must run before
 * domScriptMerger.Merge because it fills the dictionaries the merger reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile.Properties;
using Veltelio.Postprocessor.Utilities;
using Jsbeautifier;

namespace Veltelio.Postprocessor.Dom.Optfile
{
   public class domProbingOptfileMerger
   {
      public domProbingOptfileMerger(domOptfile a_sourceOptfile,
                                     domOptfile a_destinationOptfile,
                                     INotifier a_notifier,
                                     Action<domClipboard> a_clipboardPaste)
      {
         m_sourceOptfile = a_sourceOptfile;
         m_destinationOptfile = a_destinationOptfile;
         m_notifier = a_notifier;
         m_clipboardPaste = a_clipboardPaste;
         // Both keys map to the same snippet calling ChooseProcessingMode(). The dictionary is
         // handed unchanged to domScriptMerger.
         m_switchingScriptSnippets.Add("TP", "  ChooseProcessingMode();");
         m_switchingScriptSnippets.Add("TPH", "  ChooseProcessingMode();");
      }

      private readonly domOptfile m_sourceOptfile;
      private readonly domOptfile m_destinationOptfile;
      private readonly INotifier m_notifier;
      private readonly Action<domClipboard> m_clipboardPaste;
      private readonly Dictionary<string, string> m_switchingScriptSnippets = new Dictionary<string, string>();

      /// <summary>
      /// Check failures collected by AddException and reported together at the end of the checks in
      /// Merge.
      /// </summary>
      private readonly List<string> m_exceptions = new List<string>();

      /// <summary>
      /// Maps a destination command id to the id of the renamed copy of the same-named source
      /// command.
      /// </summary>
      private readonly Dictionary<string, string> m_connectedCommands = new Dictionary<string, string>();
      /// <summary>
      /// Maps a user command's source name to its renamed name, filled only for user commands that
      /// clashed.
      /// </summary>
      private readonly Dictionary<string, string> m_userCommandRenamings = new Dictionary<string, string>();

      private void AddException(string a_format, params object[] a_args)
      {
         m_exceptions.Add(string.Format(a_format, a_args));
      }

      public void Merge()
      {
         // A missing probing flag is recorded rather than thrown, so it is reported along with the
         // other check failures.
         if (!m_sourceOptfile.General.ProbingSupport)
         {
            AddException(Strings.s97768002, m_sourceOptfile.Name);
         }

         CheckForUnitsEquality(m_sourceOptfile.General, m_destinationOptfile.General);
         CheckForKinematicParametersEquality(m_sourceOptfile.Kinematics, m_destinationOptfile.Kinematics);
         CheckNamesForDuplicate(m_sourceOptfile.Parameters.User.Select(o => o.Name), m_destinationOptfile.Parameters.User.Select(o => o.Name),
                                Strings.s97768013);
         CheckNamesForDuplicate(m_sourceOptfile.Tables.Select(o => o.Value.Name), m_destinationOptfile.Tables.Select(o => o.Value.Name),
                                Strings.s97768020);
         CheckNamesForDuplicate(m_sourceOptfile.Structures.Select(o => o.Value.Name), m_destinationOptfile.Structures.Select(o => o.Value.Name),
                                Strings.s97768021);

         if (m_exceptions.Any())
         {
            m_exceptions.ForEach(ex => { Notify(eAction.Exception, ex); });
            throw new uExceptionLocalised("s97768003", m_sourceOptfile.Name);
         }

         
         CopyCommands(m_sourceOptfile.Parameters, m_sourceOptfile.Commands, m_destinationOptfile.Commands);

         if (m_sourceOptfile.Script.Language == eLanguage.JScript && m_destinationOptfile.Script.Language == eLanguage.JScript)
         {
            var beautifier = new Beautifier();
            beautifier.Opts.IndentSize = 2;
            beautifier.Opts.BraceStyle = BraceStyle.Expand;
            m_sourceOptfile.Script.Text = beautifier.Beautify(m_sourceOptfile.Script.Text);
            m_destinationOptfile.Script.Text = beautifier.Beautify(m_destinationOptfile.Script.Text);
         }
         var scriptMerger = new domScriptMerger();
         scriptMerger.Merge(m_sourceOptfile, m_destinationOptfile, m_notifier, m_connectedCommands, m_userCommandRenamings, m_switchingScriptSnippets);        
         m_destinationOptfile.General.ProbingSupport = true;

         ImplementTransitionsBetweenProcessingModes();

         NotifyOnMessage(string.Format(Strings.s97768004, m_sourceOptfile.Name));
      }

      private void Notify(eAction a_action, string a_message)
      {
         m_notifier.Notify(domNotifier.CreateNotification(eContext.ProbingOptfileMerger, a_action, a_message));
      }

      private void NotifyOnMessage(string a_message)
      {
         Notify(eAction.Message, a_message);
      }

      private void NotifyOnWarning(string a_message)
      {
         Notify(eAction.Warning, a_message);
      }

      /// <summary>
      /// Four unit settings are compared. Each mismatch is recorded with the same format and a
      /// different setting label.
      /// </summary>
      private void CheckForUnitsEquality(IGeneralRO a_sourceGeneral, IGeneralRO a_destinationGeneral)
      {
         if (a_sourceGeneral.OptfileUnitsLinear != a_destinationGeneral.OptfileUnitsLinear)
         {
            AddException(Strings.s97768005, Strings.sOptionFileLinearUnits);
         }

         if (a_sourceGeneral.UnitsLinear != a_destinationGeneral.UnitsLinear)
         {
            AddException(Strings.s97768005, Strings.s71133080);
         }

         if (a_sourceGeneral.OptfileUnitsAngular != a_destinationGeneral.OptfileUnitsAngular)
         {
            AddException(Strings.s97768005, Strings.sOptionFileAngularUnits);
         }

         if (a_sourceGeneral.UnitsAngular != a_destinationGeneral.UnitsAngular)
         {
            AddException(Strings.s97768005, Strings.s71133077);
         }
      }

      private void CheckForKinematicParametersEquality(IKinematicsRO a_sourceKinematics, IKinematicsRO a_destinationKinematics)
      {
         // A 3-axis machine on either side ends the kinematic checks with one message. A differing
         // machine type does the same, so axes are compared only between equal non-3-axis types.
         if (a_sourceKinematics.MtdType == eMtdType.Mtd3Axis || a_destinationKinematics.MtdType == eMtdType.Mtd3Axis)
         {
            AddException(Strings.s97768009);
            return;
         }

         if (a_sourceKinematics.MtdType != a_destinationKinematics.MtdType)
         {
            AddException(Strings.s97768010);
            return;
         }

         CheckForKinematicAxesEquality(a_sourceKinematics.Table.Axes, a_destinationKinematics.Table.Axes);
         CheckForKinematicAxesEquality(a_sourceKinematics.Head.Axes, a_destinationKinematics.Head.Axes);
      }

      private void CheckForKinematicAxesEquality(IKinematicsElementArrayListRO a_sourceAxes, IKinematicsElementArrayListRO a_destinationAxes)
      {
         // Axes are paired by index, and only rotary source axes are checked. A destination axis
         // that is missing as a rotary axis, or that has a different direction, is an error. A
         // different origin only raises a warning.
         for (int i = 0; i < a_sourceAxes.Count; i++)
         {
            if ((a_sourceAxes.Get(i) as IAxisRO).Type == eAxisType.Rotary)
            {
               var asourceAxis = a_sourceAxes.Get(i) as IAxisRotaryRO;
               var adestinationAxis = a_destinationAxes.Get(i) as IAxisRotaryRO;

               if (adestinationAxis == null || !asourceAxis.Direction.Equals(adestinationAxis.Direction))
               {
                  AddException(Strings.s97768011);
               }

               if (adestinationAxis != null && !asourceAxis.Origin.Equals(adestinationAxis.Origin))
               {
                  NotifyOnWarning(Strings.s97768012);
               }
            }
         }
      }

      private void CheckNamesForDuplicate(IEnumerable<string> a_sourceNames, IEnumerable<string> a_destinationNames, string a_exceptionFormat)
      {
         // Intersect yields each shared name once, so every duplicate produces exactly one
         // message.
         foreach (string duplicateName in a_sourceNames.Intersect(a_destinationNames))
         {
            AddException(a_exceptionFormat, duplicateName);
         }
      }

      /// <summary>
      /// Appends a counter to the original name until no command in either optfile uses it. For
      /// example, if "Probing Drill" and "Probing Drill 1" are taken, the result is "Probing Drill
      /// 2".
      /// </summary>
      private string GetFreeCommandName(string a_currentName)
      {
         string freeName = a_currentName;
         int i = 1;

         while (m_sourceOptfile.Commands.Values.Any(o => o.Name == freeName) || m_destinationOptfile.Commands.Values.Any(o => o.Name == freeName))
         {
            freeName = a_currentName + " " + i;
            i++;
         }

         return freeName;
      }

      /// <summary>
      /// Drops from the clipboard any non-probing command, parameter or format whose key already
      /// exists in the destination. Probing commands stay even when their key is present.
      /// </summary>
      private void PrepareClipboard(domOptfile a_clipboard)
      {
         a_clipboard.Commands.Where(o => o.Value.Category != eCommandCategory.Probing).Select(o => o.Key)
                    .Intersect(m_destinationOptfile.Commands.Select(o => o.Key)).ToList().ForEach(o => a_clipboard.Commands.Remove(o));

         a_clipboard.Parameters.Select(o => o.Key).Intersect(m_destinationOptfile.Parameters.Select(o => o.Key)).ToList()
                    .ForEach(o => a_clipboard.Parameters.Remove(o));

         a_clipboard.Formats.Select(o => o.Key).Intersect(m_destinationOptfile.Formats.Select(o => o.Key)).ToList().ForEach(o => a_clipboard.Formats.Remove(o));
      }

      /// <summary>
      /// Builds the clipboard from user parameters and from source commands that have content,
      /// renaming clashing commands, then trims it and passes it to the paste callback.
      /// </summary>
      private void CopyCommands(domParameterList m_sourceParams, domCommandList m_sourceCommands, domCommandList m_destinationCommands)
      {
         domClipboard clipboard = domFactory<domClipboardFactory>.Instance.CreateEmptyClipboard(domGuid.Create());
         clipboard.KeepCommandFunction = true;

         foreach (domParameterBase param in m_sourceParams.Values)
         {
            if (param.IsUser)
            {
               clipboard.Append(param);
            }
         }

         foreach (domCommandBase command in m_sourceCommands.Values)
         {
            // Commands with neither advanced text nor blocks carry nothing to merge and are
            // skipped.
            if (string.IsNullOrEmpty(command.Advanced) && command.Blocks.IsEmpty)
            {
               continue;
            }

            // Commands with a new name, and every probing-category command, are copied as they
            // are. Any other command whose name exists in the destination is copied under a free
            // "Probing <name>" name.
            if (m_destinationCommands.Values.All(o => o.Name != command.Name) || command.Category == eCommandCategory.Probing)
            {
               clipboard.Append(command);
            }
            else
            {
               var additionalCommand = domFactory<domCommandFactory>.Instance.CreateCommandUser(domGuid.Create(), GetFreeCommandName("Probing " + command.Name));

               // Dictionary.Add throws if the same destination command id is added twice.
               m_connectedCommands.Add(m_destinationCommands.ByName[command.Name].Id, additionalCommand.Id);

               if (command.IsUser)
               {
                  m_userCommandRenamings.Add(command.Name, additionalCommand.Name);
               }
               // The new command is created with its free name and then given the contents of the
               // source command through Assign.
               additionalCommand.Assign(command);

               clipboard.Append(additionalCommand);
            }
         }

         PrepareClipboard(clipboard);

         // The callback performs the actual paste into the destination.
         m_clipboardPaste(clipboard);
      }

      public void ImplementTransitionsBetweenProcessingModes()
      {
         var sb = new StringBuilder();
         AppendDefinitionOfProbingProperties(sb);
         
         // The generated property lines go between the start and end scriptlets, so the three
         // appends must stay in this order.
         m_destinationOptfile.Script.UiText += Resources.ScriptletProbingMergerSwitcherStart;
         m_destinationOptfile.Script.UiText += sb.ToString();
         m_destinationOptfile.Script.UiText += Resources.ScriptletProbingMergerSwitcherEnd;
      }

      public void AppendDefinitionOfProbingProperties(StringBuilder a_sb)
      {
          a_sb.AppendLine("var m_probingProperties = new Object();");        

         // Each line is written only when source and destination differ, and it uses the source
         // value. For example, a source cutting feedrate of 5000 against a destination of 3000
         // writes m_probingProperties["MaxCuttingFeedRate"] = 5000;. Invariant culture keeps a dot
         // as the decimal separator.
         ComparePropertiesAndWriteScript(m_sourceOptfile.General.FeedrateMaxCutting != m_destinationOptfile.General.FeedrateMaxCutting, m_sourceOptfile.General.FeedrateMaxCutting.ToString(CultureInfo.InvariantCulture), "MaxCuttingFeedRate", a_sb);
         ComparePropertiesAndWriteScript(m_sourceOptfile.General.FeedrateMaxRapid != m_destinationOptfile.General.FeedrateMaxRapid, m_sourceOptfile.General.FeedrateMaxRapid.ToString(CultureInfo.InvariantCulture), "MaxRapidFeedRate", a_sb);
         ComparePropertiesAndWriteScript(m_sourceOptfile.General.SpindleSpeedMax != m_destinationOptfile.General.SpindleSpeedMax, m_sourceOptfile.General.SpindleSpeedMax.ToString(CultureInfo.InvariantCulture), "MaxSpindleSpeed", a_sb);
         // Enum settings are written as their integer values.
         ComparePropertiesAndWriteScript(m_sourceOptfile.Multiaxis.WorkplaneDefinition != m_destinationOptfile.Multiaxis.WorkplaneDefinition, ((int)m_sourceOptfile.Multiaxis.WorkplaneDefinition).ToString(), "WorkplaneCalculationMethod", a_sb);
         ComparePropertiesAndWriteScript(m_sourceOptfile.Multiaxis.WorkplaneSource != m_destinationOptfile.Multiaxis.WorkplaneSource, ((int)m_sourceOptfile.Multiaxis.WorkplaneSource).ToString(), "WorkplaneSource", a_sb);
         // The boolean is lower-cased so the script receives the literal true or false.
         ComparePropertiesAndWriteScript(m_sourceOptfile.Multiaxis.IgnoreToolpathWorkplaneShift != m_destinationOptfile.Multiaxis.IgnoreToolpathWorkplaneShift, m_sourceOptfile.Multiaxis.IgnoreToolpathWorkplaneShift.ToString().ToLowerInvariant(), "IgnoreWorkplaneShift", a_sb);
         ComparePropertiesAndWriteScript(m_sourceOptfile.Multiaxis.EulerConvention != m_destinationOptfile.Multiaxis.EulerConvention, ((int)m_sourceOptfile.Multiaxis.EulerConvention).ToString(), "EulerConventionInt", a_sb);
         ComparePropertiesAndWriteScript(m_sourceOptfile.Multiaxis.EulerAngleStyle != m_destinationOptfile.Multiaxis.EulerAngleStyle, ((int)m_sourceOptfile.Multiaxis.EulerAngleStyle).ToString(), "EulerAngleStyle", a_sb);
      }

      public void ComparePropertiesAndWriteScript(bool a_bIsNecessaryToMerge, string a_sValueForScript, string a_sPropertyName, StringBuilder a_sb)
      {
         if (a_bIsNecessaryToMerge)
         {
            // The value is inserted unquoted, so it must already be valid script literal text.
            a_sb.AppendLine(string.Format("m_probingProperties[\"{0}\"] = {1};", a_sPropertyName, a_sValueForScript));
         }
      }
   }
}
