using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Common delegate used in dll project.
    /// </summary>
	public delegate bool ContinueWorkCallBack();

    /// <summary>
    /// Common delegate used in dll project.
    /// </summary>
    public delegate bool CompareMethod(object a_obj1, object a_obj2);

    /// <summary>
    /// Common delegate used in dll project.
    /// </summary>
    public delegate VT GetValueCallback<OBJ,VT>(OBJ a_object);

    /// <summary>
    /// Common delegate used in dll project.
    /// </summary>
    public delegate void SetValueCallback<OBJ,VT>(OBJ a_object, VT a_value);

    /// <summary>
    /// Logger interface for modification commands.
    /// </summary>
    public interface IModificationCommandLogger
    {
        void Write(string a_text);
    }

    /// <summary>
    /// Generic IModificationObject interface.
    /// </summary>
    public interface IModificationObject
    {
        /// <summary>
        /// The setter lets an object be bound to a different IModificationManager.
        /// </summary>
        IModificationManager Modifier { get; set; }
    }

    /// <summary>
    /// Generic IModificationObjectSimple interface.
    /// </summary>
    public interface IModificationObjectSimple:IModificationObject
    {
        string ModificationId { get; set; }
    }

    /// <summary>
    /// Base interface that applies to all command classes.
    /// </summary>
    public interface IModificationCommand: IChild, IIdentified, ICloneable
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        void Execute();

        /// <summary>
        /// Reverse the effect of this command.
        /// </summary>
        void Unexecute();

        /// <summary>
        /// Interface to the command parameters.
        /// </summary>
        IList Parameters { set; }

        object[] ParseParameters(IList<string> a_value);

        /// <summary>
        /// Whether the command can be reversed. If the interface is prefixed
        /// with non-reversible the command can be reversed.
        /// </summary>
        bool Reversible { get; }

        void Init(IModificationManager a_modificationManager);
    }

    /// <summary>
    /// Integrates the commands that should redo them selves when they are re-executed.
    /// </summary>
    internal interface IModificationCommandFork: ICloneable
    {
        /// <summary>
        /// This method should return an MC instance for running the command in the
        /// context of the given parameters. Commands just forking once will return
        /// 'this'.
        /// </summary>
        /// <param name="a_parameter">The parameters for the forked command.</param>
        /// <returns></returns>
        IModificationCommand GetMC(IList a_parameter); 
    }

    /// <summary>
    /// Procedural modification interface.
    /// Signatures of Execute() and Unexecute() have no place the cast to MC 
    /// and save passing it to the executor.
    /// </summary>
    public interface IModificationManager
    {
        /// <summary>
        /// Executes an MC providing the parameters.
        /// </summary>
        /// <param name="a_commandPrototype">Command prototype.</param>
        /// <param name="a_parameters">Command parameters.</param>
        void ExecuteCommand(IModificationCommand a_commandPrototype, params object[] a_parameters);

        /// <summary>
        /// Executes the MC identified by the given MC id, with the given parameters. E.g. StringBlock.Insert
        /// </summary>
        /// <param name="a_sCommandId">Command id.</param>
        /// <param name="a_parameters">Command parameters.</param>
        void ExecuteCommand(string a_sCommandId, params object[] a_parameters);

        /// <summary>
        /// Executes an MC with the given parameters based on the string passed in using
        /// the MCParse class to process it. Currently this should be called by providing
        /// a xml element string. E.g. <code>&lt;command type=&quot;InsertRange&quot;&gt;&lt;item&gt;1&lt;/item&gt;&lt;item&gt;237&lt;/item&gt;&gt;&lt;/command&gt;</code>
        /// </summary>
        /// <param name="a_sCommandString">The string to be parsed.</param>
        void ExecuteCommand(string a_sCommandString);

        /// <summary>
        /// All prototypes associated with the given manager.
        /// </summary>
        IMapList<IModificationCommand> Prototypes { get; }

        /// <summary>
        /// The commands in order; Current is the node that Undo and Redo work from.
        /// </summary>
        LinkedList<IModificationCommand> Sequence { get; }

        LinkedListNode<IModificationCommand> Current { get; }

        /// <summary>
        /// Undoes current command. AtEnd set to false. AtStart set to true if undoing last command effected.
        /// Noop if AtStart.
        /// </summary>
        void Undo();
    
        /// <summary>
        /// Redo current command. AtStart set to false. AtEnd set to true if redoing last command.
        /// Noop if AtEnd.
        /// </summary>
        void Redo();

        /// <summary>
        /// AtStart and AtEnd bound Undo and Redo: Undo does nothing at the start, Redo does nothing
        /// at the end.
        /// </summary>
        bool AtStart { get; }

        bool AtEnd { get; }

        /// <summary>
        /// Removes all commands that have been applied up until the point were undo has been
        /// run. This could also be called flush. The contextual help for this method would be
        /// to fix/clear the edits from this point. If undo has not been called this operation does
        /// nothing.
        /// </summary>
        void Clear();
    }

    /// <summary>
    /// Basic IAcceptor interface.
    /// </summary>
    public interface IAcceptor<C>
    {
        /// <summary>
        /// Accepts visitors.
        /// The function "Accept" is normally called from "VisitorTo..." functions on the object
        /// With a runtimecast to the object type and typeof "VisitorTo...". 
        /// </summary>
        /// <param name="a_visitor">A visitor instance.</param>
        void Accept(C a_visitor);
    }

    /// <summary>
    /// struct used in comparison function
    /// </summary>
    /// <remarks>
    /// Both Positions must not exceed the maximum of int (2 billion),
    /// since in case of more than 3 different items a 
    /// 64-Bit-integer is needed to store all position informations.
    /// </remarks>
	public struct domTextDiffItem
	{
		///<summary>
		///Position in the first file
		///</summary>
		public int StartA;
		///<summary>
		///Position in the second file
		///</summary>
		public int StartB;
		///<summary>
		///Number of deleted lines in a
		///</summary>
		public int deletedA;
		///<summary>
		///Number of inserted lines in b
		///</summary>
		public int insertedB;
	}
}
