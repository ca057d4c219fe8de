using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using System.Linq;
using Veltelio.Postprocessor.Dom.Optfile.CycleSupport;
using Veltelio.Postprocessor.CommonResources.Properties;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Optfile.Factories;
using System.Xml;
using Veltelio.Postprocessor.Dom.NCProgram;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public partial class domOptfileReader3018 : domOptfileReaderBase
    {
        public virtual void LoadVersionInfo(XmlNode a_node)
        {
            XmlElement headerVersionDataNode = SelectNode(a_node, "./pmp:header/pmp:version") as XmlElement;
            // 3.0.18.22 is lodged as 3,0,18,22
            m_optfile.FileCreatorVersion = headerVersionDataNode.GetAttribute("pmpost").Replace(",", ".");
        }
        /// <summary>
        /// Works out the machine attach point, the 3-axis tool tip flag and m_zeroToolLength from
        /// the initial values of XP, TC and MW. It also uses whether the opposite ON/OFF value is
        /// used anywhere. Clipboard loads keep their settings as they are.
        /// </summary>
        private void FixAccFor3018()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            AuxFixTlTnStuff();
            // Each initial value comes from the optfile parameter first and from the script only
            // as a fallback. When neither has one, InitValue keeps the AuxAccStates default, so
            // none of the "ON"/"OFF" tests below match it.
            AuxAccStates accaStates = new AuxAccStates();
            if (m_optfile.Parameters.GetPrototypedParam("XP").IsInitialised)
            {
                accaStates.InitValue = m_optfile.Parameters.GetPrototypedParam("XP").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("XP"))
            {
                accaStates.InitValue = m_paramFixInitInScript.Strings["XP"].InitialValue.ToString();
            }
            AuxAccStates acctStates = new AuxAccStates();
            if (m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised)
            {
                acctStates.InitValue = m_optfile.Parameters.GetPrototypedParam("TC").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("TC"))
            {
                acctStates.InitValue = m_paramFixInitInScript.Strings["TC"].InitialValue.ToString();
            }
            AuxAccStates accwStates = new AuxAccStates();
            if (m_optfile.Parameters.GetPrototypedParam("MW").IsInitialised)
            {
                accwStates.InitValue = m_optfile.Parameters.GetPrototypedParam("MW").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("MW"))
            {
                accwStates.InitValue = m_paramFixInitInScript.Strings["MW"].InitialValue.ToString();
            }
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("XP"), accaStates);
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("TC"), acctStates);
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("MW"), accwStates);
            // Only Pascal scripts are searched for setparam calls. For other languages the
            // ValueOnIsUsed/ValueOffIsUsed flags come only from the item data collected above.
            if (m_optfile.Script.Language == eScriptLanguageType.ePascal)
            {
                AuxMapoSearchSetparamInScript("XP", accaStates);
                AuxMapoSearchSetparamInScript("TC", acctStates);
                AuxMapoSearchSetparamInScript("MW", accwStates);
            }

            // A normal 5-axis machine never gets the 3-axis tool tip flag, whatever the file
            // version.
            if (m_optfile.Kinematics.MtdType == eMtdType.eMtdNormal5Axis)
            {
                m_optfile.ACC.Mapo3AxisToolTip = false;
                // Files before 3014 always attach at the tool tip. m_zeroToolLength is OFF only
                // when TC does not start ON and ON is never set for it.
                if (m_optfileVersion < 3014)
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                    if (acctStates.InitValue != "ON" && acctStates.ValueOnIsUsed == false)
                    {// I dont understand why we need this.                     
                        m_zeroToolLength = "OFF";
                    }
                    else
                    {//please remember I dont understand why we need this either
                        m_zeroToolLength = "ON";
                    }
                }
                else if (acctStates.InitValue == "OFF" && acctStates.ValueOnIsUsed == false)
                {// if we dont know for sure this is "OFF"
                    // Tool tip is chosen only when TC is known to start OFF and is never switched
                    // ON.
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                    m_zeroToolLength = "OFF";
                }
                else
                {
                    // TC is given an initial ON here when neither the optfile nor the script
                    // initialises it. That keeps it consistent with the gauge face attach point
                    // when TC is replaced below.
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
                    if (!m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised
                        && !m_paramFixInitInScript.Strings.Keys.Contains("TC"))
                    {
                        InitialiseParam(m_optfile.Parameters.GetPrototypedParam("TC"), "ON", false, eInitialisationType.Initialisation);
                    }
                }
            }                                     // this is for XP.
            else if (accaStates.InitValue == "ON" && accaStates.ValueOffIsUsed == false)
            {// if we dont know for sure this is "ON"
                // XP starting ON and never set OFF takes priority over the MW/TC rules below on
                // every non-5-axis machine.
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                m_optfile.ACC.Mapo3AxisToolTip = false;
                m_zeroToolLength = "OFF";
            }
            else if (m_optfileVersion < 3014)               // this is for MW & TC.
            {
                // TC counts as OFF when it starts OFF, or when m_zeroToolLength was ON and TC does
                // not start ON. In either case ON must never be used. Only 3-axis and table 3+2
                // machines then move to the tool tip.
                if (((m_zeroToolLength == "ON" && acctStates.InitValue != "ON") || acctStates.InitValue == "OFF")
                    && !acctStates.ValueOnIsUsed)
                {
                    if (m_optfile.Kinematics.MtdType == eMtdType.eMtdNormal3Axis || m_optfile.Kinematics.MtdType == eMtdType.eMtdTable3PlusTable2)
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                        m_optfile.ACC.Mapo3AxisToolTip = false;
                        m_zeroToolLength = "OFF";
                    }
                    else
                    {
                        // Other kinematics keep the pivot and the 3-axis tool tip flag, and
                        // m_zeroToolLength is set ON.
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                        m_optfile.ACC.Mapo3AxisToolTip = true;
                        m_zeroToolLength = "ON";
                    }
                }
                else if (((m_zeroToolLength == "OFF" && acctStates.InitValue != "OFF") || acctStates.InitValue == "ON")
                    && !acctStates.ValueOffIsUsed)
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                    m_optfile.ACC.Mapo3AxisToolTip = true;
                    m_zeroToolLength = "OFF";
                }
                else
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                    m_optfile.ACC.Mapo3AxisToolTip = true;
                    m_zeroToolLength = "OFF";
                }
            }
            else
            {
                // From 3014 on, the pivot is the default. TC gets an initial ON when nothing sets
                // it, the same as the 5-axis gauge face case.
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                m_optfile.ACC.Mapo3AxisToolTip = true;
                if (!m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised
                        && !m_paramFixInitInScript.Strings.Keys.Contains("TC"))
                {
                    InitialiseParam(m_optfile.Parameters.GetPrototypedParam("TC"), "ON", false, eInitialisationType.Initialisation);
                }

            }
            // This must run after every TC read above, because those reads still look up TC by its
            // old id.
            AuxReplaceTcByZt();
        }

        /// <summary>
        /// The order matters. FixAccFor3018 runs first so that FixACCForToolLengthCompensation can
        /// still change the gauge face attach point it set. FixSupportedCycles reads command states
        /// before the SJ cycle options are renamed.
        /// </summary>
        public virtual void PostLoad()
        {
            FixAccFor3018();
            FixInnerLinearUnits();
            FixKinematicsForImperalOptfile();
            FixLastBlockCrLf();
            Fix3AxisAcc();
            FixToolpathEndAxisModeBefore3060();
            FixWPRotaryAxes();
            FixJoinupSegmentCommands();
            FixArcCommandsState();
            FixOldFeedRateAfterCycles();
            FixJoinupWorkplane();
            FixSupportedCycles();
            FixRenamedCycleTypes();
            FixBug2630Backward();
            FixWorkplaneSource();
            FixPlaneModeReset();
            FixProbingSupport();
            FixRRStartEndCommands();
            FixToolLengthBlockItems();
            FixACCForToolLengthCompensation();
            FixNotInitialisableParams();       
        }
        /// <summary>
        /// This applies only to machines with rotary head axes. A tool length preset is replaced by
        /// the simple preset on every axis type.
        /// </summary>
        protected virtual  void FixACCForToolLengthCompensation()
        {
            if (m_optfile.Kinematics == null || !m_optfile.Kinematics.HasRotaryHeadAxes)
            {
                return;
            }
            if(m_optfile.ACC.Preset3axisType == eAccPresetType.PresetToolLength)
            {
                m_optfile.ACC.Preset3axisType = eAccPresetType.PresetSimple;
            }
            if(m_optfile.ACC.Preset3plus2axisType == eAccPresetType.PresetToolLength)
            {
                m_optfile.ACC.Preset3plus2axisType = eAccPresetType.PresetSimple;
            }
            bool isPresetToolLength = m_optfile.ACC.Preset5axisType == eAccPresetType.PresetToolLength;
            if (isPresetToolLength)
            {
                m_optfile.ACC.Preset5axisType = eAccPresetType.PresetSimple;
            }
            // The attach point moves from gauge face to tool tip only when the 5-axis preset was
            // tool length. The 3 and 3+2 presets never change it.
            if (isPresetToolLength && m_optfile.ACC.MachineAttachPoint == eMachineAttachPoint.GaugeFace)
            {
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
            }

            // The user is notified once, and only for the 5-axis case, since that case may also
            // have moved the attach point.
            if (isPresetToolLength && m_notifier != null)
            {
                m_notifier.Notify(domNotifier.CreateNotification(eContext.Kinematics, eAction.eCheckOptions,
                    new object[] { Strings.s97306001 }));
            }
        }

        protected virtual void FixPlaneModeReset()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            //BEFORE 3.0.18.7-> PL/TE were disconnected, since 3.0.18.7 we merged TE->PL
            //Since 3.0.18.7 we created each TE with corresponding PL but then in case of the converting we were trying to 
            //find all commands where PL is used to remove as uneccessary those TE which do not use any PL params.
            //So this old behaviour is removed for now(spheric control is heatedly discussed)
            domCommandBase engageScript = m_optfile.Commands["TE"];
            domParameterBase parBaseS = m_optfile.Parameters["PL"];

            // If any block item already references PL, the file is left unchanged.
            if (m_optfile.Commands.Values.Any(c => c.Blocks.Items.Any(bi1 => bi1.Reference == parBaseS)))
            {
                return;
            }
            // An inactive TE is switched on with its old blocks disabled and Advanced cleared, so
            // that only the PL block added below takes effect.
            if (engageScript.State != eCommandState.Active)
            {
                engageScript.State = eCommandState.Active;
                engageScript.Advanced = string.Empty;
                foreach (domBlock block in engageScript.Blocks)
                {
                    block.Disabled = true;
                }
            }
            domBlock b = domFactory<domBlockListFactory>.Instance.CreateBlock();
            domBlockItemParameter itemAss = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(parBaseS);
            itemAss.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Explicit, "XY");
            // PL is set to XY without ever writing it to the output.
            itemAss.OutputToTape = eOutputToTape.Never;
            // The block is added only when TE has no item equal by content. A second pass over the
            // same file therefore adds no duplicate.
            if (engageScript.Blocks.Items.All(o => domComparerByContent.Compare(itemAss, o)==false))
            {
                b.Add(itemAss);
                engageScript.Blocks.Add(b);
            }
        }
        /// <summary>
        /// Only explicit zero X/Y/Z items in LF and LT are rewritten.
        /// </summary>
        protected virtual void FixBug2630Backward()
        {
            string[] customMoves = { "LF", "LT" };
            Dictionary<string, domParameterUser> addedParameters = new Dictionary<string, domParameterUser>();
            Dictionary<string, domBlockItemParameter> pasteToEndMap = new Dictionary<string, domBlockItemParameter>();
            foreach (string custom in customMoves)
            {
                if (m_optfile.Commands.ContainsKey(custom))
                {
                    domCommandBase command = m_optfile.Commands[custom];
                    foreach (IBlockItem itema in command.Blocks.Items)
                    {
                        if (itema is domBlockItemParameter)
                        {
                            domBlockItemParameter itemAss = itema as domBlockItemParameter;
                            string id = itemAss.Reference.Id;
                            if (id == "X" || id == "Y" || id == "Z")
                            {
                                if (itemAss.ValueHolder.Type == eParameterValueHolderType.Explicit && itemAss.ValueHolder.Value == 0.0)
                                {
                                    FixBug2630BackwardFixBlockItem(itemAss, pasteToEndMap, addedParameters);
                                }
                            }
                        }
                    }
                    // The appending happens after the item loop so that Items is not changed while
                    // it is being enumerated. The map is only non-empty when an item was found in
                    // a block, so at least one block exists.
                    foreach (domBlockItemParameter fixedItem in pasteToEndMap.Values)
                    {
                        command.Blocks[command.Blocks.Count - 1].Add(fixedItem);
                    }
                    // The map is cleared so that LT does not receive the items queued for LF. The
                    // added parameters are kept for reuse.
                    pasteToEndMap.Clear();
                }
            }
        }

        /// <summary>
        /// The item is pointed at a user parameter copied from the original and is always output. A
        /// hidden, forced item for the original parameter is queued to go at the end of the
        /// command, so the original parameter still receives the value.
        /// </summary>
        private void FixBug2630BackwardFixBlockItem(domBlockItemParameter a_bi, Dictionary<string, domBlockItemParameter> a_pasteToEndMap, Dictionary<string, domParameterUser> a_addedParameters)
        {
            domParameterBase originalParam = a_bi.Reference;
            string parId = a_bi.Reference.Id;
            string parIdForAdded = parId;

            domParameterUser parU;
            // One copy per original id is shared by LF and LT. The dictionary is keyed by the
            // original id, not by the new name.
            if (a_addedParameters.ContainsKey(parId))
            {
                parU = a_addedParameters[parId];
            }
            else
            {
                // The id is doubled until the name is free. For example, with X and XX taken, the
                // new parameter is XXX.
                while (m_optfile.Parameters.ContainsName(parIdForAdded))
                {
                    parIdForAdded += parId;
                }
                parU = domFactory<domParameterFactory>.Instance.CreateParameterUser(
                    domGuid.Create(), parIdForAdded, a_bi.Reference.ParameterValue.Clone() as domParameterValueBase, eNcbUnits.Linear);
                a_addedParameters.Add(parId, parU);
                m_optfile.Parameters.Add(parU);
                parU.Format = a_bi.Reference.Format;
                parU.Assign(a_bi.Reference);
            }
            a_bi.Reference = parU;
            a_bi.OutputToTape = eOutputToTape.Always;
            domBlockItemParameter itemAss = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(originalParam);
            itemAss.OutputToTape = eOutputToTape.Never;
            itemAss.OutputNext = eOutputNext.Force;// no need to make them output e.g. in a line because the goal is to keep them hidden
            // Only the first zero item per id in a command queues a hidden item, so each id is
            // appended once per command.
            if (!a_pasteToEndMap.ContainsKey((parId)))
            {
                a_pasteToEndMap.Add(parId, itemAss);
            }
        }

        protected void FixRenamedCycleTypes()
        {
            //Idea behind this code is reproducing cycle types design as in domImporterPOST v. 3.0.18.6
            //Since 3.0.18.7 we added RIGHT/LEFT arguments operators to avoid ambiguities.
            if (!m_optfile.Parameters.ContainsKey("SJ"))
            {
                return;
            }
            // SJ's value is assumed to be a group of states.
            domGroupStateList list = (m_optfile.Parameters["SJ"].ParameterValue as domParameterValueGroup).States;
            if (list.ContainsKey("THREAD_MILL_UP_CCW"))
            {
                // The value moves to the new name, and then the old name is removed. The new name
                // must already be in the list, or the indexer fails. The old option names map as
                // follows. UP_CCW becomes RIGHT_CLIMB and UP_CW becomes LEFT_CONVENTIONAL.
                // DOWN_CCW becomes LEFT_CLIMB and DOWN_CW becomes RIGHT_CONVENTIONAL. The external
                // options use the mirrored mapping.
                list["THREAD_MILL_RIGHT_CLIMB"].Value = list["THREAD_MILL_UP_CCW"].Value;
                list.Remove("THREAD_MILL_UP_CCW");
            }
            if (list.ContainsKey("THREAD_MILL_UP_CW"))
            {
                list["THREAD_MILL_LEFT_CONVENTIONAL"].Value = list["THREAD_MILL_UP_CW"].Value;
                list.Remove("THREAD_MILL_UP_CW");
            }
            if (list.ContainsKey("THREAD_MILL_DOWN_CCW"))
            {
                list["THREAD_MILL_LEFT_CLIMB"].Value = list["THREAD_MILL_DOWN_CCW"].Value;
                list.Remove("THREAD_MILL_DOWN_CCW");
            }
            if (list.ContainsKey("THREAD_MILL_DOWN_CW"))
            {
                list["THREAD_MILL_RIGHT_CONVENTIONAL"].Value = list["THREAD_MILL_DOWN_CW"].Value;
                list.Remove("THREAD_MILL_DOWN_CW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_UP_CCW"))
            {
                list["EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL"].Value = list["EXTERNAL_THREAD_MILL_UP_CCW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_UP_CCW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_UP_CW"))
            {
                list["EXTERNAL_THREAD_MILL_LEFT_CLIMB"].Value = list["EXTERNAL_THREAD_MILL_UP_CW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_UP_CW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_DOWN_CCW"))
            {
                list["EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL"].Value = list["EXTERNAL_THREAD_MILL_DOWN_CCW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_DOWN_CCW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_DOWN_CW"))
            {
                list["EXTERNAL_THREAD_MILL_RIGHT_CLIMB"].Value = list["EXTERNAL_THREAD_MILL_DOWN_CW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_DOWN_CW");
            }
        }

        /// <summary>
        /// Each cycle is supported exactly when its command is active. An unsupported cycle is
        /// written as false, not left out.
        /// </summary>
        protected void FixMainSupportedCycles()
        {
            m_optfile.CannedCycles.Supported[eCycleType.SINGLE_PECKING] = m_optfile.Commands["CS"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL] = m_optfile.Commands["CD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL_2] = m_optfile.Commands["CE"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BREAK_CHIP] = m_optfile.Commands["CB"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.TAPPING] = m_optfile.Commands["CT"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.RIGID_TAPPING] = m_optfile.Commands["CA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.TAPPING_CCW] = m_optfile.Commands["CTL"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.RIGID_TAPPING_CCW] = m_optfile.Commands["CAL"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REAM] = m_optfile.Commands["BA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.COUNTER_BORE] = m_optfile.Commands["BB"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_3] = m_optfile.Commands["BC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_4] = m_optfile.Commands["BD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_5] = m_optfile.Commands["BE"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE] = m_optfile.Commands["SD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE_CW] = m_optfile.Commands["SF"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.FINE_BORING] = m_optfile.Commands["SG"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_1] = m_optfile.Commands["SH"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_2] = m_optfile.Commands["SI"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_3] = m_optfile.Commands["SJ"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_3] = m_optfile.Commands["SJ"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_4] = m_optfile.Commands["SK"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_5] = m_optfile.Commands["SL"].State == eCommandState.Active;
        }
        /// <summary>
        /// Clipboard loads keep their current support table.
        /// </summary>
        protected virtual void FixSupportedCycles()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            FixMainSupportedCycles();
            // Helical and thread-mill support is set only here, on top of the main cycles.
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL] = m_optfile.Commands["CH"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE] = m_optfile.Commands["SA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL] = m_optfile.Commands["CG"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW] = m_optfile.Commands["SC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] = m_optfile.Commands["DCC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = m_optfile.Commands["DCW"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] = m_optfile.Commands["UCC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] = m_optfile.Commands["UCW"].State == eCommandState.Active;
        }
    }
}
