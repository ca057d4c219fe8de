/*
 * Gathers notifications from the postprocessor's processing stages and shows them as messages,
 * warnings and errors in a docked list. InitializeNotificationHandlers registers one callback per
 * context and action, and each callback takes text from the notification's parameter array and
 * passes it to one of the Append methods. Each Append method marshals onto the UI thread. There,
 * ParseMessage replaces parameter and command tokens with their names, collects the referenced
 * objects into a shared location map, and passes both to the view. Actions chosen in the view
 * either open a referenced object through the OpenDocument event or change a run-time event level
 * in the loaded optfile.
 */
namespace Veltelio.Postprocessor.UI.ApplicationGui {

    #region Using Directives
    using System;
    using Controls.MessageView;
    #endregion Using Directives

    #region Types

    ///<summary>
    ///<para>Message list - window for information messages</para>
    ///</summary>
    public class guiMessageList : guiToolWindow {

        #region Types

        #endregion Types

        #region Fields

        /// <summary>
        /// Maps a display key to the parameter or command a message refers to, or to null for an id
        /// that could not be resolved. ParseMessage clears and refills it for every message, so the
        /// view receives the locations of the current message only.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> m_locations = new System.Collections.Generic.Dictionary<string, object>();
        /// <summary>
        /// Reused buffer holding the rewritten text of the message being appended. ParseMessage
        /// fills it and the view reads it inside the same Invoke delegate.
        /// </summary>
        private System.Text.StringBuilder m_message = new System.Text.StringBuilder();
        private System.ComponentModel.IContainer components;
        private uicMessageView m_messageView;
        #endregion Fields

        #region Events

        /// <summary>
        /// Raised by m_messageView_OpenDocument, which passes on the element the user chose in the
        /// view.
        /// </summary>
        public event Controls.GeneralControls.ParameterizedEventHandler<object> OpenDocument;
        #endregion Events

        #region Constructors

        ///<summary>
        ///<para>guiMessageList constructor.</para>
        ///</summary>
        public guiMessageList() {
            // Assigns the inherited identifier before the controls are built.
            m_sId = "MessageList";

            this.InitializeComponent();

            this.Text = CommonResources.Properties.Strings.s71133076;
            this.DockPage.Content = this;

            // Forces creation of the window handle, because Control.Invoke needs a handle and
            // notifications may arrive before the window is ever shown.
            this.CreateHandle();
        }
        #endregion Constructors

        #region Destructors
        #endregion Destructors

        #region Operators
        #endregion Operators

        #region Properties
        #endregion Properties

        #region Methods

        /// <summary>
        /// These three helpers register the matching notification-level Append overload for one
        /// context, each under a single action.
        /// </summary>
        private void AddMessageHandler(Dom.Fundamental.eContext a_context) {
            this.Handlers.Add(a_context, Dom.Fundamental.eAction.Message, new Dom.Fundamental.HandlerMethod(this.AppendMessage));
        }

        private void AddWarningHandler(Dom.Fundamental.eContext a_context) {
            this.Handlers.Add(a_context, Dom.Fundamental.eAction.Warning, new Dom.Fundamental.HandlerMethod(this.AppendWarning));
        }

        private void AddExceptionHandler(Dom.Fundamental.eContext a_context) {
            this.Handlers.Add(a_context, Dom.Fundamental.eAction.Exception, new Dom.Fundamental.HandlerMethod(this.AppendError));
        }

        /// <summary>
        /// Processor, MachineDescription and ExtensionManager notifications use inline handlers
        /// because their parameter arrays are laid out differently from the plain layout, where
        /// element 0 holds the text.
        /// </summary>
        public override void InitializeNotificationHandlers() {
            this.AddWarningHandler(Dom.Fundamental.eContext.Compile);
            this.AddExceptionHandler(Dom.Fundamental.eContext.ExecuteProject);

            this.AddWarningHandler(Dom.Fundamental.eContext.ExecuteOutputRules);
            this.AddWarningHandler(Dom.Fundamental.eContext.CreateOutput);
            this.AddExceptionHandler(Dom.Fundamental.eContext.CreateOutput);
            this.AddMessageHandler(Dom.Fundamental.eContext.ExecuteScript);
            this.AddWarningHandler(Dom.Fundamental.eContext.MapProgram);
            this.AddMessageHandler(Dom.Fundamental.eContext.CreateOutput);
            this.AddMessageHandler(Dom.Fundamental.eContext.ProcessInput);
            this.AddWarningHandler(Dom.Fundamental.eContext.ProcessInput);
            this.AddExceptionHandler(Dom.Fundamental.eContext.ProcessInput);
            this.AddWarningHandler(Dom.Fundamental.eContext.DuctPostImporter);

            // A processor exception carries its text in element 0 when the array has one element,
            // and in element 1 otherwise.
            this.Handlers.Add(Dom.Fundamental.eContext.Processor, Dom.Fundamental.eAction.Exception,
                              (Dom.Fundamental.INotification a_notification) => {
                if (((object[])a_notification.Parameters).Length == 1) {
                    this.AppendError(((object[])a_notification.Parameters)[0].ToString());
                }
                else {
                    this.AppendError(((object[])a_notification.Parameters)[1].ToString());
                }
            });
            this.Handlers.Add(Dom.Fundamental.eContext.Processor, Dom.Fundamental.eAction.Warning,
                              (Dom.Fundamental.INotification a_notification) => {
                // Processor warnings read element 1, while processor messages read element 0.
                this.AppendWarning(((object[])a_notification.Parameters)[1].ToString());});
            this.Handlers.Add(Dom.Fundamental.eContext.Processor, Dom.Fundamental.eAction.Message,
                              (Dom.Fundamental.INotification a_notification) => {
                this.AppendMessage(((object[])a_notification.Parameters)[0].ToString());});

            this.Handlers.Add(Dom.Fundamental.eContext.Processor, Dom.Fundamental.eAction.Completed,
                              (Dom.Fundamental.INotification a_notification) => {
                // A completion notification whose first two counters are both zero adds no line.
                if ((int)((object[])a_notification.Parameters)[0] == 0 && (int)((object[])a_notification.Parameters)[1] == 0) {
                    return;
                }
                // Element 5 is the elapsed time. The format shows hours, minutes, seconds and up
                // to two fraction digits, so 65.25 seconds gives "00:01:05.25". Whole days are not
                // part of the output.
                TimeSpan elapsed = (TimeSpan)((object[])a_notification.Parameters)[5];
                // An empty element 3 is replaced by the localized "none" text before formatting.
                this.AppendMessage(string.Format(CommonResources.Properties.Strings.s71997001, string.IsNullOrEmpty(((object[])a_notification.Parameters)[3].ToString()) ? CommonResources.Properties.Strings.sNone : ((object[])a_notification.Parameters)[3], elapsed.ToString("hh\\:mm\\:ss\\.FF")));
            });
            this.Handlers.Add(Dom.Fundamental.eContext.Processor, Dom.Fundamental.eAction.FileProgress,
                              (Dom.Fundamental.INotification a_notification) => {
                // Element 0 is a zero-based file index shown one-based, so index 0 appears as 1.
                // Element 1 must be an IFileInfo, whose full path is shown.
                this.AppendMessage(string.Format(CommonResources.Properties.Strings.s71997002, (int)((object[])a_notification.Parameters)[0]+1, (((object[])a_notification.Parameters)[1] as Dom.Fundamental.IFileInfo).File.FullName));
            });
            this.Handlers.Add(Dom.Fundamental.eContext.MachineDescription, Dom.Fundamental.eAction.Exception,
                              (Dom.Fundamental.INotification a_notification) => {
                this.AppendError(((object[])a_notification.Parameters)[0].ToString());
            });
            // A Clear notification from the extension manager empties the whole list.
            this.Handlers.Add(Dom.Fundamental.eContext.ExtensionManager, Dom.Fundamental.eAction.Clear,
                              (Dom.Fundamental.INotification a_notification) => {
                this.m_messageView.Clear();
            });
        }

        /// <summary>
        /// Only a message exactly equal to one specific resource string gets a help page. Invoke
        /// blocks the caller until the view has appended the entry.
        /// </summary>
        private void AppendError(string a_message, string a_sHelpUrl = "") {
            if (CommonResources.Properties.Strings.s97166001 == a_message) {
                a_sHelpUrl = "BackwardCompatibility.html";
            }
            this.Invoke(new System.Threading.ThreadStart(
                            delegate() {
                                this.ParseMessage(a_message);
                                this.m_messageView.AppendError(this.m_message.ToString(), this.m_locations, a_sHelpUrl);
                            }
                ), null);
        }

        protected void AppendError(Dom.Fundamental.INotification a_notification) {
            // An ApplicationException is both listed and shown in a modal error box owned by the
            // parent. Any other object in element 0 is listed through ToString only.
            System.ApplicationException notificationException = ((object[])a_notification.Parameters)[0] as System.ApplicationException;
            if (notificationException != null) {
                this.AppendError(notificationException.Message);
                System.Windows.Forms.MessageBox.Show(this.Parent, notificationException.Message, CommonResources.Properties.Strings.sError,
                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else {
                this.AppendError(((object[])a_notification.Parameters)[0].ToString());
            }
        }

        /// <summary>
        /// Warnings are appended with an empty help link.
        /// </summary>
        private void AppendWarning(string a_message) {
            this.Invoke(new System.Threading.ThreadStart(
                            delegate() {
                                this.ParseMessage(a_message);
                                this.m_messageView.AppendWarning(this.m_message.ToString(), this.m_locations, string.Empty);
                            }
                ), null);
        }

        protected void AppendWarning(Dom.Fundamental.INotification a_notification) {
            this.AppendWarning(((object[])a_notification.Parameters)[0].ToString());
        }

        /// <summary>
        /// Plain messages pass no help link to the view.
        /// </summary>
        private void AppendMessage(string a_message) {
            this.Invoke(new System.Threading.ThreadStart(
                            delegate() {
                                this.ParseMessage(a_message);
                                this.m_messageView.AppendMessage(this.m_message.ToString(), this.m_locations);
                            }
                ), null);
        }

        protected void AppendMessage(Dom.Fundamental.INotification a_notification) {
            this.AppendMessage(((object[])a_notification.Parameters)[0].ToString());
        }

        /// <summary>
        /// Rewrites tokens of the form %pr(id)% or %br(id)% into names, copying the text between
        /// them unchanged. For "Bad %pr(A1)% here", the result is "Bad " followed by the name of
        /// parameter A1, then " here".
        /// </summary>
        private void ParseMessage(string a_message) {
            this.m_message.Length = 0;
            this.m_locations.Clear();
            // The id must be one or more ASCII letters or digits, so a token with any other
            // character stays in the text literally.
            System.Text.RegularExpressions.Regex R = new System.Text.RegularExpressions.Regex(@"%(?<type>p|b)r\((?<id>[a-zA-Z0-9]+)\)%",
                                                                                              System.Text.RegularExpressions.RegexOptions.CultureInvariant);
            int index1st = 0;
            while (true) {
                System.Text.RegularExpressions.Match M = R.Match(a_message, index1st);
                // A failed match has length zero, which ends the scan.
                if (M.Length <= 0) {
                    break;
                }
                string name = this.GetName(M.Groups["type"].Value, M.Groups["id"].Value, this.m_locations);
                this.m_message.Append(a_message.Substring(index1st, M.Index - index1st));
                this.m_message.Append(name);
                // The next search starts right after the token, so consecutive tokens are each
                // replaced once.
                index1st = M.Index + M.Length;
            }
            // Appends the text after the last token, or the whole message when there were no
            // tokens.
            this.m_message.Append(a_message.Substring(index1st));
        }

        /// <summary>
        /// "p" looks up the optfile's parameters and "b" its commands. The map key is a localized
        /// label plus " : " plus the object's string form, and the key is added only once per
        /// message.
        /// </summary>
        private string GetName(string a_type, string a_id, System.Collections.Generic.Dictionary<string, object> a_locations) {
            Dom.Optfile.domOptfile oOptfile = guiGlobal.Instance.Application.Optfile;
            if (a_type.Equals("p") && oOptfile.Parameters.ContainsKey(a_id)) {
                if (a_locations.ContainsKey(CommonResources.Properties.Strings.sParameter + " : " + oOptfile.Parameters[a_id]) == false) {
                    a_locations.Add(CommonResources.Properties.Strings.sParameter + " : " + oOptfile.Parameters[a_id], oOptfile.Parameters[a_id]);
                }
                return oOptfile.Parameters[a_id].Name;
            }
            if (a_type.Equals("b") && oOptfile.Commands.ContainsKey(a_id)) {
                if (a_locations.ContainsKey(CommonResources.Properties.Strings.sCommand + " : " + oOptfile.Commands[a_id]) == false) {
                    a_locations.Add(CommonResources.Properties.Strings.sCommand + " : " + oOptfile.Commands[a_id], oOptfile.Commands[a_id]);
                }
                return oOptfile.Commands[a_id].Name;
            }
            // An id of the wrong type or missing from the optfile is kept as its raw text and
            // recorded with a null location.
            if (a_locations.ContainsKey(a_id) == false) {
                a_locations.Add(a_id, null);
            }
            return a_id;
        }

        /// <summary>
        /// Forwards only when someone subscribes and the view supplied an element, wrapping the
        /// same element in new arguments.
        /// </summary>
        private void m_messageView_OpenDocument(object sender, Controls.GeneralControls.uicParameterizedEventArgs<object> e) {
            if (this.OpenDocument != null && e.Element != null) {
                this.OpenDocument(sender, new Controls.GeneralControls.uicParameterizedEventArgs<object>(e.Element));
            }
        }
        /// <summary>
        /// A protected optfile asks for its password once. After a correct entry, NeedCheckPassword
        /// stays false, and a cancelled dialog leaves the optfile untouched.
        /// </summary>
        private void InitRunTimeEvent(string a_id, int a_level) {
            Dom.Optfile.domOptfile oOptfile = guiGlobal.Instance.Application.Optfile;
            if (oOptfile.Protection.Protected && oOptfile.Protection.NeedCheckPassword) {
                using (Veltelio.Postprocessor.Controls.uicDialogs.uicCheckPasswordDlg oD = new Controls.uicDialogs.uicCheckPasswordDlg()) {
                    oD.ValidPassword = oOptfile.Protection.Password;
                    if (oD.ShowDialog(this) == System.Windows.Forms.DialogResult.OK){
                        oOptfile.Protection.NeedCheckPassword = false;
                    }
                    else {
                        return;
                    }
                }
            }
            // An existing event gets a level command only when its level actually differs. An
            // unknown id is cloned from the factory prototype with the new level and added. An id
            // with no prototype is ignored.
            if (oOptfile.RunTimeEvents.ContainsKey(a_id)) {
                if (oOptfile.RunTimeEvents[a_id].Level != a_level) {
                    // Changes go through the modification manager with this window's Modifier
                    // rather than by setting the property directly.
                    Dom.Application.domModificationManagerEx.ExecuteCommand(this.Modifier, Dom.Application.eModificationCommand.RunTimeEventLevel,
                                                                             new object[] {oOptfile.RunTimeEvents[a_id], a_level });
                }
            }
            else {
                if (Dom.Fundamental.domFactory<Dom.Optfile.domRunTimeEventFactory>.Instance.Prototypes.ContainsKey(a_id)) {
                    Dom.Optfile.domRunTimeEvent clone = Dom.Fundamental.domFactory<Dom.Optfile.domRunTimeEventFactory>.Instance.Prototypes[a_id].Clone<Dom.Optfile.domRunTimeEvent>();
                    clone.Level = a_level;
                    Dom.Application.domModificationManagerEx.ExecuteCommand(this.Modifier, Dom.Application.eModificationCommand.RunTimeEventAdd, new object[] {clone});
                }
            }
        }

        /// <summary>
        /// Treat-as-error sets the event's level to 0.
        /// </summary>
        private void m_messageView_TreatAsError(object sender, Controls.GeneralControls.uicParameterizedEventArgs<string> e) {
            this.InitRunTimeEvent(e.Element, 0);
        }

        /// <summary>
        /// Ignore-warning sets the event's level to 6.
        /// </summary>
        private void m_messageView_IgnoreWarning(object sender, Controls.GeneralControls.uicParameterizedEventArgs<string> e) {
            this.InitRunTimeEvent(e.Element, 6);
        }
        #endregion Methods

        #region IDisposable
        /// <summary>
        /// Disposes the designer container only when called from Dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the message view to fill the window and wires its open, ignore and treat-as-error
        /// events to the handlers above. The window docks at the bottom by default.
        /// </summary>
        private void InitializeComponent() {
            this.m_messageView = new uicMessageView();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            this.m_messageView.BackColor = System.Drawing.Color.White;
            this.m_messageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_messageView.Location = new System.Drawing.Point(0, 0);
            this.m_messageView.Name = "m_grid";
            this.m_messageView.OpenDocument += new EventHandler<Controls.GeneralControls.uicParameterizedEventArgs<object>>(this.m_messageView_OpenDocument);
            this.m_messageView.IgnoreWarning += new EventHandler<Controls.GeneralControls.uicParameterizedEventArgs<string>>(this.m_messageView_IgnoreWarning);
            this.m_messageView.TreatAsError += new EventHandler<Controls.GeneralControls.uicParameterizedEventArgs<string>>(this.m_messageView_TreatAsError);
            this.Controls.Add(this.m_messageView);
            // 
            // guiMessageList
            // 
            this.DefaultDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.Name = "guiMessageList";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Size = new System.Drawing.Size(337, 376);
            this.Text = CommonResources.Properties.Strings.s71133076;
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
    #endregion Types
}
