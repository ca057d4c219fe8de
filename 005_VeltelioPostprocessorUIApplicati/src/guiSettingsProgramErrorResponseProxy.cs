namespace Veltelio.Postprocessor.UI.ApplicationGui
{

using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

/// <summary>
/// Represents a proxy object to display the run-time error events of the option file 
/// in the property grid.
/// </summary>
[TypeConverter(typeof(guiObjectConverter))]
public class guiSettingsProgramErrorResponseProxy : guiSettingsProxyBase
    {
    #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="guiSettingsProgramErrorResponseProxy"/> class.
        /// </summary>
        /// <param name="a_parent">The settings grid this proxy associated with.</param>
        public guiSettingsProgramErrorResponseProxy(guiSettingsGrid a_parent)
            : base(a_parent)
            {
            }

    #endregion

    #region Properties

        /// <summary>
        /// Gets or sets an event value to occur if the parameter value in a postprocessor program has 
        /// begun execution without having been correctly initialised.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("sParameterIsNotInitialised")]
        [Description("s71133518")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue ParameterIsNotInitialised
            {
            // Each property maps to the model's key of its run-time event (the option file's
            // PPE_1 to PPE_7, as the reader maps them); the getter and setter of a property must
            // use the same key, or the grid would show one event and change another.
            get     { return Optfile.RunTimeEvents["0096"].Value; }
            set     
                { 
                // Setting the value goes through the modification manager rather than assigning
                // the event directly, so the change is recorded as an undoable command against
                // Modifier.
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0096"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if a string value in a postprocessor program cannot 
        /// be converted to a parameter value.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("s71256074")]
        [Description("s71133517")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue ParameterValueCannotbeConverted
            {
            // Reads the same entry that the setter below modifies; a renamed key has to be changed
            // in both places.
            get     { return Optfile.RunTimeEvents["0059"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0059"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if the status of any command in a postprocessor 
        /// program is “inactive”.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("sCommandIsInactive")]
        [Description("s71133520")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue CommandIsInactive
            {
            // The setter's value is passed through unchanged; any check that it fits the event is
            // left to the modification command.
            get     { return Optfile.RunTimeEvents["0106"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0106"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if a program calls a parameter known to be read only, 
        /// or attempts to set its value. This occurs when the postprocessor is compiled.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("s71256075")]
        [Description("s71133519")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue OnAttemptToChangeReadOnlyParameter
            {
            // The getter has no fallback, so it relies on the option file always having an entry
            // under this key.
            get     { return Optfile.RunTimeEvents["0107"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0107"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if the switch to move by Z calculated for each tool 
        /// end point when cutter compensation is active and an invalid value is obtained.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("sMoveByZ")]
        [Description("s71310001")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue MoveByZWithCC
            {
            // Follows the same getter and setter pattern as the other properties: a read from the
            // keyed event and a write through the modification command.
            get     { return Optfile.RunTimeEvents["0125"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0125"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if a feedrate value in a postprocessor program is 
        /// outside the valid range for the machine.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("sBeyoundFeedrate")]
        [Description("")]
        [PropertyOrder(60)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue BeyoundFeedrate
            {
            // PropertyOrder steps by 10, so a new error response can be placed between existing
            // rows without renumbering them.
            get     { return Optfile.RunTimeEvents["0641"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0641"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

        /// <summary>
        /// Gets or sets an event value to occur if a spindle speed value output in a postprocessor 
        /// program is outside the valid range for the machine.
        /// </summary>
        [Category("sPostprocessingActionOnError")]
        [DisplayName("sBeyoundSpindleSpeed")]
        [Description("")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRuntimeEventValue BeyoundSpindleSpeed
            {
            // Last of the seven keyed events (PPE_7); a further event needs a new property with
            // its own key, and its getter and setter must match.
            get     { return Optfile.RunTimeEvents["0642"].Value; }
            set     
                { 
                domModificationManagerEx.ExecuteCommand(
                    Modifier, 
                    eModificationCommand.RunTimeEventLevel,
                    Optfile.RunTimeEvents["0642"],
                    domRunTimeEvent.ValueToWarningLevel(value)); 
                }
            }

    #endregion

    #region Methods

        /// <summary>
        /// Runs when the proxy sets up its change notifications; the base handlers are registered
        /// first and this proxy adds one more on top of them.
        /// </summary>
        protected override void InitializeNotificationHandlers()
        {
        base.InitializeNotificationHandlers();

        // A modified block collection triggers Refresh, so the grid re-reads the run-time event
        // values after any change to it, including an undo or redo, not only after an edit made in
        // this grid.
        Handlers.Add(eContext.BlockList, eAction.eObjectModified, new HandlerMethod(Refresh));

        }

    #endregion

    }
}
