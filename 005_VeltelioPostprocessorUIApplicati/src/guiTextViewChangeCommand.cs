/*
 * Wraps an editor text command so that running it also copies the edited document text into a DOM
 * text object. Undo replays the reverse command and copies the text again. Parameters must be set
 * before Execute: index 0 holds the domText, and index 1 holds the editor ICommand. The reverse
 * command stored by Execute is what Unexecute replays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiTextViewChangeCommand : 
        IModificationCommand
    {
        private object _parent;
        private ICommand             _reverseCommand;

        #region ctors
        public guiTextViewChangeCommand() 
        {
            m_id = "text editor command wrapper internal";
        }

        #endregion // ctors

        #region IChild interface members

        public object Parent
        {
            set
            {
                this._parent = value;
            }
            get
            {
                return this._parent;
            }
        }
        
        #endregion // IChild interface members

        #region IIdentified interface members
        
        string m_id;
        public string Id
        {
           set
           {
              this.m_id = value;
           }
           get
           {
              return this.m_id;
           }
        }

        #endregion // IIdentified interface members

        #region ICloneable interface members

        /// <summary>
        /// Because the same instance comes back, every clone shares the parameters and the stored
        /// reverse command, and a later Execute overwrites what an earlier one saved.
        /// </summary>
        public object Clone()
        {
            // simply return this as well
            return this;
        }

        #endregion // ICloneable interface members

        #region IModificationCommand interface members

        public void Execute()
        {
            // The command runs before the text is copied, so domText receives the document text
            // with the edit applied.
            _reverseCommand = ( _parameters[ 1 ] as ICommand ).Execute();
            ( _parameters[ 0 ] as domText ).Text = ( _parameters[ 1 ] as ICommand ).Document.Text;
            
        }
        
        public void Unexecute()
        {
            // Without a prior Execute there is nothing to reverse, and domText is left unchanged.
            if ( null != _reverseCommand )
            {
                // After the reverse command runs, the document text is copied again so domText
                // matches the undone state.
                _reverseCommand.Execute();
                ( _parameters[ 0 ] as domText ).Text = ( _parameters[ 1 ] as ICommand ).Document.Text;
            }
        }

        private IList _parameters;
        public IList Parameters
        { 
            set
            {
                _parameters = value;
            }
        }

        /// <summary>
        /// Returns the given strings as an array without converting them.
        /// </summary>
        public object[] ParseParameters( IList<String> a_value )
        {
            List<String> result;
            
            result = new List<String>( a_value );
            
            return result.ToArray();
        }
        
        public bool Reversible
        {
            get { return true; }
        }

        public void Init(IModificationManager a_modificationManager)
        {
        }
        #endregion // IModificationCommand interface members    
    }
}
