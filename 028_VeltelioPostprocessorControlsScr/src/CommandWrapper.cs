/*
 * Wraps an editor command so that running or undoing it also copies the editor document's
 * resulting text into a script object's UiText. Parameters must be set before Execute: slot 0
 * holds the domScript, slot 1 the inner command. Execute keeps the reverse command the inner
 * command returns, and Unexecute runs it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
    public class CommandWrapper : IModificationCommand
    {
        #region Properties

        #region Implementation of IChild

        private object _parent;
        public object Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        #endregion

        #region Implementation of IIdentified

        private string m_id;
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        #endregion

        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Returns this same instance, so a clone shares its parameters and stored reverse command.
        /// </summary>
        public object Clone()
        {
            return this;
        }

        public void Execute()
        {
            // The text is copied only after the inner command runs, so UiText matches the edited
            // document.
            _reverseCommand = (_parameters[1] as ICommand).Execute();
            (_parameters[0] as domScript).UiText = (_parameters[1] as ICommand).Document.Text;

        }

        public void Unexecute()
        {
            // Before any Execute there is no reverse command, so undo does nothing.
            if (_reverseCommand != null)
            {
                _reverseCommand.Execute();
                (_parameters[0] as domScript).UiText = (_parameters[1] as ICommand).Document.Text;
            }
        }

        public CommandWrapper()
        {
            m_id = "script editor command wrapper internal";
        }

        public IList Parameters
        {
            set { _parameters = value; }
        }

        /// <summary>
        /// Copies the given strings into an array without parsing them.
        /// </summary>
        public object[] ParseParameters(IList<string> a_value)
        {
            return new List<string>(a_value).ToArray();
        }

        public bool Reversible
        {
            get { return true; }
        }

        private ICommand _reverseCommand;

        private IList _parameters;

        #endregion
        public void Init(IModificationManager a_modificationManager)
        {

        }
    }
}
