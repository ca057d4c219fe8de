/*
 * Hosts the comparison of two optfiles: it holds the compared pair, exposes the one being edited
 * as Optfile and the other as OppositeOptfile, and registers comparer command prototypes. Most of
 * those prototypes are compound commands that wrap existing prototypes and fill their arguments
 * from one incoming parameter array. They resolve names against the current optfile and, where an
 * item is missing there, insert a step that adds a clone taken from the opposite optfile. Optfile
 * reads and writes the comparer modification manager, so both optfiles depend on that manager's
 * current file. Every notification passes through the SuppresNotify gate, which the Optfile setter
 * closes while an optfile activates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    /// <summary>
    /// Serves as both the application and its own notifier, so commands and optfile activation
    /// report back through the Notify override below.
    /// </summary>
    public class domComparerApplication : Application.domApplicationBase, INotifier
    {
        /// <summary>
        /// Holds the compared pair. OppositeOptfile and the update command read it, so it must be
        /// set through Comparison or the "comparer new" command before those run.
        /// </summary>
        private domComparisonOptFile m_comparison;

        #region Constructor

        public domComparerApplication()
        {
            // Starts with notifications enabled; only the Optfile setter turns them off, and only
            // for the duration of activation.
            SuppresNotify = false;
        }

        #endregion

        #region Properties

        public override domOptfile Optfile
        {
            get
            {
                return m_modificationManager.CurrentOptfile;
            }
            set
            {
                // The manager's current file is replaced first, so both the Optfile getter and
                // OppositeOptfile already see the new file while it activates.
                m_modificationManager.CurrentOptfile = value;
                // Activation gets this application as its notifier, and any notifications it
                // raises through it are dropped while the flag is true.
                SuppresNotify = true;
                value.Activate(this);
                SuppresNotify = false;
            }
        }

        public domOptfile OppositeOptfile
        {
            get
            {
                // Picks the first optfile in the comparison sequence that differs (by !=) from the
                // current one. With sequence [A, B] and current A this gives B; with current B it
                // gives A; an empty sequence gives null.
                return m_comparison.GetSequence().FirstOrDefault(o => o != m_modificationManager.CurrentOptfile);
            }
        }

        public domComparisonOptFile Comparison
        {
            get
            {
                return m_comparison;
            }
            set
            {
                // Parent is only assigned for a non-null comparison, but the Comparison
                // notification is raised in both cases.
                m_comparison = value;
                if (m_comparison != null)
                {
                    m_comparison.Parent = this;
                }
                Notify(CreateNotification(eAction.Comparison, this));
            }
        }

        /// <summary>
        /// Kept as the concrete comparer manager so its CurrentOptfile is reachable. Field
        /// initializers run before the base constructor, so it is already set if base code uses
        /// ModificationManager during construction.
        /// </summary>
        private domComparerModificationManager m_modificationManager = new domComparerModificationManager();

        /// <summary>
        /// Exposes the same manager instance that the prototypes below are registered in and
        /// initialised with.
        /// </summary>
        public override domModificationManager ModificationManager
        {
            get
            { 
                return m_modificationManager;
            }
        }

        #endregion

        /// <summary>
        /// Calls the base first because the compound prototypes below look up base prototypes by
        /// name ("block list remove", "script text", "table add" and others), and the indexer needs
        /// them registered already.
        /// </summary>
        protected override void InitialiseModificationCommandPrototypesEx()
        {
            base.InitialiseModificationCommandPrototypesEx();

            #region optfile save

            // The save command only sends the saved message when OptfileSave reports success. The
            // name comes from the optfile that GetOptfileForSaveCommand selects from the same
            // parameters.
            ModificationManager.Prototypes.Add(
                domModificationManager.CreateSimpleIrreversible(
                    "comparer optfile save",
                    a_parameters =>
                    {
                        if (OptfileSave(a_parameters))
                        {
                            var optfile = GetOptfileForSaveCommand(a_parameters);
                            Notify(eAction.Message, string.Format(CommonResources.Properties.Strings.sOptFileSaved, optfile.Name));
                        }
                    }
                )
            );
           
            #endregion

            // Both prototypes are fetched once and handed to the compound constructor below as its
            // inner sequence, remove first and paste second.
            var ap_block_list_remove = ModificationManager.Prototypes["block list remove"];
            var ap_clipboard_paste = ModificationManager.Prototypes["clipboard paste"];

            #region comparer clipboard replace
            ModificationManager.Prototypes.Add(


                new domMCCompoundUniversal(
                    "comparer clipboard replace",
                    (mc, parameters) =>
                    {
                        // Parameter layout: the remove step gets [2] and [3], and the paste step
                        // gets [0], [1], [2] and [4], so [2] is shared by both. The remove runs
                        // before the paste, which makes the pair a replace.
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { parameters[2], parameters[3] });
                        mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { parameters[0], parameters[1], parameters[2], parameters[4] });
                    },
                    ap_block_list_remove,
                    ap_clipboard_paste
                )
            );
            #endregion

            #region comparer block item value type
            ModificationManager.Prototypes.Add(


                new domMCCompoundUniversal(
                    "comparer block item value type",
                    (mc, parameters) =>
                    {
                        // The `as` cast yields null for any other type, and that null falls into
                        // the throwing branch below. This is why the later dereference of bvhb is
                        // only reached for a real holder.
                        var bvhb = (parameters[1] as domParameterValueHolderBase);
                        // The column-holder check comes first, so a holder that is both kinds gets
                        // "column value type". The chosen prototype is cloned, initialised with
                        // the manager and appended as the last step.
                        if (bvhb is IColumnValueHolder)
                        {
                            var mc_column_value_type = ModificationManager.Prototypes["column value type"].Clone() as IModificationCommand;
                            mc_column_value_type.Init(ModificationManager);
                            mc.McSequence.Add(mc_column_value_type);
                        }
                        else if (bvhb != null)
                        {
                            var block_item_value_type = ModificationManager.Prototypes["block item value type"].Clone() as IModificationCommand;
                            block_item_value_type.Init(ModificationManager);
                            mc.McSequence.Add(block_item_value_type);
                        }
                        else
                        {
                            throw new Exception("Wrong parameter type");

                        }
                        // A parameter-typed value may reference a parameter object from the other
                        // optfile. If no parameter of that name exists here, a "parameter add"
                        // step is inserted at index 0 so the parameter exists before the
                        // value-type step runs. Otherwise the reference is swapped for the local
                        // parameter of the same name. The passed holder itself is modified.
                        if (bvhb.Type == eParameterValueHolderType.Parameter)
                        {
                            var parameter = bvhb.Value as domParameterBase;
                            if (!this.Optfile.Parameters.ByName.ContainsKey(parameter.Name))
                            {
                                var mc_parameter_add = ModificationManager.Prototypes["parameter add"].Clone() as IModificationCommand;
                                mc_parameter_add.Init(ModificationManager);


                                mc_parameter_add.Parameters = new object[] { parameter, Optfile.Script };
                                mc.McSequence.Insert(0, mc_parameter_add);
                            }
                            else
                            {
                                parameter = this.Optfile.Parameters.ByName[parameter.Name];
                            }
                            bvhb.Value = parameter;
                        }
                        // Last() is always the value-type step, because the optional add step was
                        // inserted at the front rather than appended.
                        mc.SetEnclosedCommandParams(mc.McSequence.Last(), new object[] { parameters[0], bvhb });
                    }
                )
            );
            #endregion

            #region comparer optfile script
            ModificationManager.Prototypes.Add(


                new domMCCompoundUniversal(
                    "comparer optfile script",
                    (mc, parameters) =>
                    {
                        // Each of the three enclosed steps takes a single argument, in this fixed
                        // order: script text [0], after-postprocessing [1], before-postprocessing
                        // [2].
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { parameters[0] });// script text event
                        mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { parameters[1] });// after postprocessing event
                        mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { parameters[2] });// before postprocessing event
                    },
                    ModificationManager.Prototypes["script text"],
                    ModificationManager.Prototypes["after postprocessing"],
                    ModificationManager.Prototypes["before postprocessing"]
                )
            );
            #endregion

            #region comparer driver kinematics mtd type
            ModificationManager.Prototypes.Add(
                new domMCCompoundUniversal(
                    "comparer kinematics mtd type",
                    (mc, a_parameters) =>
                    {
                        // The first step gets the mtd type from [4], followed by [0] and [1]. The
                        // rest of the array carries the axis-to-parameter pairs [2] and the
                        // optfile [3] they resolve against.
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { a_parameters[4], // mtd type 
                                                                          a_parameters[0], // screw leadr
                                                                          a_parameters[1], // pitch diameter
                                                                        });
                        var optfile = a_parameters[3] as domOptfile;
                        // One cloned "parameter replace axis" step is appended per pair, resolved
                        // against the optfile in [3], not this.Optfile. For a pair with key "A"
                        // and value "B", it uses parameters "B" and "WB" and the kinematics axis
                        // named "A". With no pairs, only the mtd type step runs.
                        foreach (KeyValuePair<string, string> axisToParameter in a_parameters[2] as IEnumerable<KeyValuePair<string, string>>)// transponded axes
                        {
                            var mc_parameter_replace_axis = this.ModificationManager.Prototypes["parameter replace axis"].Clone() as IModificationCommand;
                            // m_modificationManager is the same instance that ModificationManager
                            // returns, so this initialisation matches the other clones.
                            mc_parameter_replace_axis.Init(m_modificationManager);
                            mc.McSequence.Add(mc_parameter_replace_axis);
                            mc.SetEnclosedCommandParams(mc_parameter_replace_axis, new object[] {
                                                                        optfile.Parameters[axisToParameter.Value], 
                                                                        optfile.Parameters["W"+axisToParameter.Value],
                                                                        optfile.Kinematics.GetAxisByName(axisToParameter.Key),
                                                                        optfile.Parameters.RotaryAxesList
                                                                    });
                        }
                    },
                    ModificationManager.Prototypes["kinematics mtd type"]
                )
            );

            #endregion

            #region comparer driver table configuration reference

            ModificationManager.Prototypes.Add(
                new domMCCompoundUniversal(
                    "comparer table configuration reference",
                    (mc, a_parameters) =>{
                        
                        // [0] names the table whose configuration reference changes, and [1] names
                        // the table it should reference.
                        domTable table = null;
                        if (Optfile.Tables.ByName.ContainsKey(a_parameters[0].ToString()))
                        {
                            table = Optfile.Tables.ByName[a_parameters[0].ToString()];
                        }
                        domTable reference = table.ConfigurationReference;
                        domTable existTable = null;
                        // If the referenced table already exists here, or the opposite file lacks
                        // it, the "table add" step is removed, and the reference step moves to
                        // index 0. It receives the local table, or null when neither file has it.
                        if (this.Optfile.Tables.ByName.ContainsKey(a_parameters[1].ToString()) || !OppositeOptfile.Tables.ByName.ContainsKey(a_parameters[1].ToString()))
                        {                       
                            mc.McSequence.RemoveAt(0);
                            if (Optfile.Tables.ByName.ContainsKey(a_parameters[1].ToString()))
                            {
                                existTable = Optfile.Tables.ByName[a_parameters[1].ToString()];
                            };
                            mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] {table,
                                                                                        reference,
                                                                                        existTable});

                        }
                        else
                        {
                            // Otherwise a clone of the opposite file's table is added first, and
                            // the reference step then points at that same clone. The add step
                            // therefore has to run before the reference step.
                            existTable = (domTable)OppositeOptfile.Tables.ByName[a_parameters[1].ToString()].Clone();                                                        
                            mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] {existTable});
                            mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] {table,
                                                                                        reference,
                                                                                        existTable});
                        }   
                   },
                    (IModificationCommand)ModificationManager.Prototypes["table add"],
                    (IModificationCommand)ModificationManager.Prototypes["table configuration reference"]
                )
           );
            #endregion

            #region comparer driver group state add
            ModificationManager.Prototypes.Add(

            new domMCCompoundUniversal(
                    "comparer group state add",
                    (mc, a_parameters) =>
                    {
                        // The named parameter's value must be a group, because its States
                        // collection is what the new state [1] is added to.
                        var parameterb = Optfile.Parameters.ByName[a_parameters[0].ToString()] as domParameterBase;
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { (parameterb.ParameterValue as domParameterValueGroup).States, a_parameters[1] });
                    },
                    ModificationManager.Prototypes["group state add"]
                )
            );
            #endregion

            #region comparer parameter format
            ModificationManager.Prototypes.Add(

           new domMCCompoundUniversal(
                   "comparer parameter format",
                   (mc, a_parameters) =>
                   {
                       // [0] names a local parameter and [1] a format. A format found here makes
                       // the "format add" step be dropped. Otherwise a clone from the opposite
                       // file is added first and then assigned, the same pattern as the table
                       // command.
                       domParameterBase parameter = Optfile.Parameters.ByName[a_parameters[0].ToString()];
                       domFormat format = null;
                       if (Optfile.Formats.ByName.ContainsKey(a_parameters[1].ToString()))
                       {
                           format = Optfile.Formats.ByName[a_parameters[1].ToString()];
                           mc.McSequence.RemoveAt(0);
                           mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { parameter, format });
                       }
                       else
                       {
                           format = (domFormat)OppositeOptfile.Formats.ByName[a_parameters[1].ToString()].Clone();
                           mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { format });
                           mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { parameter, format });
                       }

                   },
                   ModificationManager.Prototypes["format add"],
                   ModificationManager.Prototypes["parameter format"]
               )
           );
            #endregion

            #region comparer parameter replace axis
            ModificationManager.Prototypes.Add(

                new domMCCompoundUniversal(
                    "comparer parameter replace axis",
                    (mc, a_parameters) =>
                    {
                        // [0] is the axis parameter name and [1] names another axis parameter
                        // whose Axis becomes the new one. For axis "X", the parameters "X" and "WP
                        // X" are both looked up by those exact names.
                        string axis = a_parameters[0].ToString();
                        string target = a_parameters[1].ToString();
                        var axisParameter = this.Optfile.Parameters.ByName[axis] as domParameterAxis;
                        var waxis = this.Optfile.Parameters.ByName["WP " + axis] as domParameterAxis;
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] {
                                                                axisParameter,
                                                                waxis,
                                                                (this.Optfile.Parameters.ByName[target] as domParameterAxis).Axis,
                                                                this.Optfile.Parameters.RotaryAxesList
                                                                
                                                            });
                    },
                   ModificationManager.Prototypes["parameter replace axis"]
                )
            );
            #endregion

            #region comparer axis limits
            ModificationManager.Prototypes.Add(
                new domMCCompoundUniversal(
                    "comparer axis limits",
                    (mc, a_parameters) =>
                    {
                        var axisSource = a_parameters[0] as IAxis;
                        // The source axis usually comes from the other file. The target axis is
                        // the one of the same row here, and all four limit values are copied onto
                        // it in order: max, init, min, unlimited.
                        var axisTarget = a_parameters[1] as IAxis;
                        // Each of the four steps gets the same target axis and one value from the
                        // source, so the steps are independent of each other's order.
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { axisTarget, axisSource.MaxValue});
                        mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { axisTarget, axisSource.InitValue});
                        mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { axisTarget, axisSource.MinValue });
                        mc.SetEnclosedCommandParams(mc.McSequence[3], new object[] { axisTarget, axisSource.IsUnlimited });
                    },
                    ModificationManager.Prototypes["axis max value"],
                    ModificationManager.Prototypes["axis init value"],
                    ModificationManager.Prototypes["axis min value"],
                    ModificationManager.Prototypes["axis is unlimited"]
                )
            );
            #endregion

            #region comparer drilling parameter

            ModificationManager.Prototypes.Add(
                new domMCCompoundUniversal(
                    "comparer drilling parameter",
                    (mc, parameters) =>
                    {
                        // [0] is the drilling parameter shared by both steps; [1] goes to the sign
                        // step and [2] to the origin step.
                        var parameter = parameters[0] as domParameterBase;
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { parameter, parameters[1] });
                        mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { parameter, parameters[2] });
                    },
                    ModificationManager.Prototypes["drilling parameter sign"],
                    ModificationManager.Prototypes["drilling parameter origin"]
                )
            );
            #endregion

            #region comparer arc support 3(2,2WP,2MXS) axis

            ModificationManager.Prototypes.Add(
          new domMCCompoundUniversal(
                  "comparer arc support 3axis",
                  (mc, a_parameters) =>
                  {
                      // The same prototype is used three times, once per plane. [0], [1] and [2]
                      // map to XY, XZ and YZ in that order. The two variants below follow the same
                      // layout.
                      mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { eArcPlane.XY, a_parameters[0] });
                      mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { eArcPlane.XZ, a_parameters[1] });
                      mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { eArcPlane.YZ, a_parameters[2] });
                  },
                  ModificationManager.Prototypes["arc support 3axis"],
                  ModificationManager.Prototypes["arc support 3axis"],
                  ModificationManager.Prototypes["arc support 3axis"]
              )
          );
            ModificationManager.Prototypes.Add(
         new domMCCompoundUniversal(
                 "comparer arc support 3+2 wp",
                 (mc, a_parameters) =>
                 {
                     mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { eArcPlane.XY, a_parameters[0] });
                     mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { eArcPlane.XZ, a_parameters[1] });
                     mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { eArcPlane.YZ, a_parameters[2] });
                 },
                 ModificationManager.Prototypes["arc support 3+2 wp"],
                 ModificationManager.Prototypes["arc support 3+2 wp"],
                 ModificationManager.Prototypes["arc support 3+2 wp"]
             )
         );
            ModificationManager.Prototypes.Add(
         new domMCCompoundUniversal(
                 "comparer arc support 3+2 mxs",
                 (mc, a_parameters) =>
                 {
                     mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { eArcPlane.XY, a_parameters[0] });
                     mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { eArcPlane.XZ, a_parameters[1] });
                     mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { eArcPlane.YZ, a_parameters[2] });
                 },
                 ModificationManager.Prototypes["arc support 3+2 mxs"],
                 ModificationManager.Prototypes["arc support 3+2 mxs"],
                 ModificationManager.Prototypes["arc support 3+2 mxs"]
             )
         );
            #endregion

            #region comparer parametr initialise

            // [0] is the parameter shared by all four steps; [1] to [4] go to the value, notes,
            // first output and type steps, in the order the prototypes are listed.
            ModificationManager.Prototypes.Add(
                new domMCCompoundUniversal(
                    "comparer parameter initialise",
                    (mc, a_parameters) =>
                    {
                        mc.SetEnclosedCommandParams(mc.McSequence[0], new object[] { a_parameters[0], a_parameters[1] });
                        mc.SetEnclosedCommandParams(mc.McSequence[1], new object[] { a_parameters[0], a_parameters[2] });
                        mc.SetEnclosedCommandParams(mc.McSequence[2], new object[] { a_parameters[0], a_parameters[3] });
                        mc.SetEnclosedCommandParams(mc.McSequence[3], new object[] { a_parameters[0], a_parameters[4] });
                    },
                    ModificationManager.Prototypes["parameter initialisation value"],
                    ModificationManager.Prototypes["parameter initialisation notes"],
                    ModificationManager.Prototypes["parameter initialisation first output"],
                    ModificationManager.Prototypes["parameter initialisation type"]
                )
            );
            #endregion

            #region comparer retract settings

            // The do action applies [0] and [1], and the undo action restores [2] and [3], so
            // callers must pass the previous values in the last two slots. The casts unbox, so the
            // values must be a boxed bool and a boxed double; a boxed int in a double slot throws
            // InvalidCastException.
            ModificationManager.Prototypes.Add(


                domModificationManager.CreateSimpleReversible(
                    "comparer retract feedrate",
                    a_parameters =>
                    {
                        Optfile.RetractReconfigure.UseSpecificRetractFeedrate =(bool) a_parameters[0];
                        Optfile.RetractReconfigure.RetractFeedrateSpecific = (double)a_parameters[1];
                    },
                    a_parameters =>
                    {
                        Optfile.RetractReconfigure.UseSpecificRetractFeedrate = (bool) a_parameters[2];
                        Optfile.RetractReconfigure.RetractFeedrateSpecific = (double)a_parameters[3];
                    }
                )
            );



            // Uses the same four-slot layout as the retract feedrate command: new flag and value
            // first, then the old flag and value for undo.
            ModificationManager.Prototypes.Add(


                domModificationManager.CreateSimpleReversible(
                    "comparer retract plunge feedrate",
                    a_parameters =>
                    {
                        Optfile.RetractReconfigure.UseSpecificPlungeFeedrate = (bool)a_parameters[0];
                        Optfile.RetractReconfigure.PlungeFeedrateSpecific = (double)a_parameters[1];
                    },
                    a_parameters =>
                    {
                        Optfile.RetractReconfigure.UseSpecificPlungeFeedrate = (bool)a_parameters[2];
                        Optfile.RetractReconfigure.PlungeFeedrateSpecific = (double)a_parameters[3];
                    }
                )
            );
            #endregion

            #region comparer new
            ModificationManager.Prototypes.Add(
                domModificationManager.CreateSimpleIrreversible(
                    "comparer new",
                    a_parameters =>
                    {
                        // Assigns the field directly instead of going through the Comparison
                        // setter, so Parent is not set and no Comparison notification is raised.
                        // The manager is then cleared.
                        m_comparison = new domComparisonOptFile();
                        ModificationManager.Clear();
                    }
                )
            );
            #endregion

            #region comparer update
            ModificationManager.Prototypes.Add(
                domModificationManager.CreateSimpleIrreversible(
                    "comparer update",
                    a_parameters =>
                    {
                        // Without a comparison the update does nothing.
                        if(m_comparison==null)
                            return;
                        // A path is only checked when non-empty, so an empty string passes
                        // straight through to Update. For example, ("", "b.opt") with b.opt
                        // present passes both checks.
                        if (!String.IsNullOrEmpty(a_parameters[0].ToString()) && ! File.Exists(a_parameters[0].ToString()))
                            throw new Exception("Can't find a file: \n " + a_parameters[0].ToString());
                        if (!String.IsNullOrEmpty(a_parameters[1].ToString()) && !File.Exists(a_parameters[1].ToString()))
                            throw new Exception("Can't find a file: \n " + a_parameters[1].ToString());
                        // The comparison reloads from the two paths, and only after that succeeds
                        // is the manager cleared; a throw from Update leaves the manager
                        // untouched.
                        m_comparison.Update(a_parameters[0].ToString(), a_parameters[1].ToString());
                        ModificationManager.Clear();
                    }
                )
            );
            #endregion
        }

        public override eContext Context
        {
            // Identifies this application as the comparison context to code that switches on
            // eContext.
            get { return eContext.ComparisonApplication; }
        }

        /// <summary>
        /// Shared gate between the Optfile setter and Notify. A true value drops every
        /// notification, including those from the Comparison setter and the save command.
        /// </summary>
        public bool SuppresNotify { get; set; }

        /// <summary>
        /// Forwards to the notification manager only while the gate is open; dropped notifications
        /// are not queued or replayed.
        /// </summary>
        public override void Notify(INotification a_notification)
        {
            if (!SuppresNotify)
            {
                NotificationManager.Notify(a_notification);
            }
        }

        #region Treeview

        /// <summary>
        /// The iterator ends at once, so callers get an empty sequence rather than null.
        /// </summary>
        public override IEnumerable<IFileInfo> Files { get { yield break; } }

        #endregion

        #region Not Used in Comparison

        #region driver session
        /// <summary>
        /// Both accessors throw NotSupportedException, so anything that reads or writes Session on
        /// this application fails.
        /// </summary>
        public override domSession Session
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #endregion
    }
}
