/*
 * Wraps an editor text command so that running it also reparses the edited text and puts the
 * result into a DOM command as its block list. Undo reverses the editor command and puts the saved
 * block list back. Parameters must be set before Execute: index 0 holds the domCommandBase whose
 * blocks change, and index 1 holds the editor ICommand whose document is parsed. Execute stores
 * the reverse command and the old blocks, and Unexecute depends on both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Optfile.PlainTextImporter;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiPTCommandViewChangeCommand : 
        IModificationCommand
    {
        private object m_parent;
        private ICommand             m_reverseCommand;
        /// <summary>
        /// Copy of the blocks taken just before Execute replaces them. It stays null until Execute
        /// runs, and Unexecute assigns it back.
        /// </summary>
        public domBlockList m_oldBlockList;
        #region ctors
        public guiPTCommandViewChangeCommand() 
        {
            m_id = "PT command editor command wrapper internal";
        }

        #endregion // ctors

        #region IChild interface members

        public object Parent
        {
            set
            {
                this.m_parent = value;
            }
            get
            {
                return this.m_parent;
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
        /// Each run gets its own copy, so every edit in the undo history keeps its own parameters
        /// and undo state.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion // ICloneable interface members

        #region IModificationCommand interface members

        public void Execute()
        {
            // The editor command runs first so that the document text read by the parser below
            // already contains the edit. The returned command is what Unexecute replays to undo
            // it.
            m_reverseCommand = ( _parameters[ 1 ] as ICommand ).Execute();

            domCommandBase command = _parameters[ 0 ] as domCommandBase;
            Parser lPlainTextImporterParser = new Parser((_parameters[1] as ICommand).Document.Text);
            // Parser setup runs in this order: init, then a block list bound to the optfile two
            // parents above the command, then Parse, which fills Data.BlockList.
            lPlainTextImporterParser.init();
            lPlainTextImporterParser.Data.InitBlocklist(command.Parent.Parent as domOptfile);
            lPlainTextImporterParser.Parse();
            // Copied before the assignment below, so undo gets the blocks as they were and not the
            // newly parsed list.
            m_oldBlockList = command.Blocks.Clone() as domBlockList;
            command.Blocks = lPlainTextImporterParser.Data.BlockList;
            
        }

        public void Unexecute()
        {
            // If Execute never stored a reverse command, neither the text nor the blocks are
            // touched.
            if ( null != m_reverseCommand )
            {
                m_reverseCommand.Execute();
                if ((null != m_oldBlockList) )
                {
                    domCommandBase command = _parameters[0] as domCommandBase;
                    command.Blocks = m_oldBlockList;
                }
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
        /// Copies the given strings into an array unchanged; no conversion takes place.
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
