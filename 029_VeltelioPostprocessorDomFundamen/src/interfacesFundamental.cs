using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Base interface with ID.
    /// </summary>
    [ComVisible(true), Guid("7FC32670-0AC2-4211-A2E2-4D01CE4B8732")]
    public interface IIdentifiedRO
    {
        #region Properties
        string Id { get; }
        #endregion
    }

    /// <summary>
    /// Base interface with ID.
    /// </summary>
    public interface IIdentified: IIdentifiedRO
    {
        #region Properties
        new string Id { get; set; }
        #endregion
    }

	/// <summary>
	/// Generic dictionary interface.
	/// </summary>
    public interface IMapList<C> : IDictionary<string, C>
        where C : IIdentified
    {
        /// <summary>
        /// adds the object to the map.
        /// </summary>
        /// <param name="a_obj">The object to be added.</param>
        /// <returns>The input object.</returns>
        C Add(C a_obj);
    }

    /// <summary>
    /// Interface for the named links.
    /// </summary>
    [ComVisible(true), Guid("E417B3B4-9E0D-431a-94FB-8FEF4ACEBF15")]
    public interface INamedRO: IIdentifiedRO
    {
        #region Properties
        string Name { get; }
        #endregion
    }

    /// <summary>
    /// Interface for the named links.
    /// </summary>
    public interface INamed: IIdentified, INamedRO
    {
        #region Properties
        new string Name { get; set; }
        #endregion
    }

	/// <summary>
	/// Interface for the named links.
	/// </summary>
    public interface IMapListOfNamed<C>: IMapList<C> 
        where C:INamed
	{
        /// <summary>
        /// A second view of the same elements keyed by name instead of id; domNamedElementList
        /// finds renamed items through it.
        /// </summary>
        IMapList<C> ByName { get; }

        /// <summary>
        /// Used as the test for taken names when CorrectUserName builds a unique name.
        /// </summary>
        bool ContainsName(string a_name); 
	}

    /// <summary>
    /// Interface for a pair of compared values.
    /// </summary>
    public interface IComparisonTuple
    {
        object First { get; set; }

        object Second { get; set; }

        bool AreDifferent();
    }

    public interface IElementComparer
    {
        bool Compare(object a_first, object a_second);
    }

    public interface INameChecker
    {
        #region Methods
        bool IsCorrect(string a_sName);
        /// <summary>
        /// a_bFirst lets the first character of a name follow a different rule from the rest.
        /// </summary>
        bool IsCorrectChar(char a_char, bool a_bFirst);
        string Correct(string a_sName);
        /// <summary>
        /// Check throws on a bad name rather than returning false; domNamed relies on that to stop
        /// construction or a rename.
        /// </summary>
        void Check(string a_sName);
        #endregion
    }

    /// <summary>
    /// Interface for notification manager for registering to receiver
    /// notification packages
    /// </summary>
    public interface INotificationListner
    {
        /// <summary>
        /// Each handler pairs a notification id with a method; the manager registers and
        /// unregisters them as a group.
        /// </summary>
        domNotificationHandlerList Handlers { get; }
    }

    /// <summary>
    /// Interface for an notification object to send a notification between objects
    /// </summary>
    public interface INotificationManager: INotifierInteractive
    {

        /// <summary>
        /// Register a listener with the notifier manager
        /// </summary>
        /// <param name="a_listner">the listener to add</param>
        void Register(INotificationListner a_listner);
        
        void Register(domNotificationId a_id, HandlerMethod a_handlerMethod);
        
        /// <summary>
        /// One handler per question; registering again replaces it.
        /// </summary>
        void Register(eQuestion a_id, QuestionHandlerMethod a_handlerMethod);

        /// <summary>
        /// De-Registers a interface group of objects from the notifictio manager
        /// </summary>
        /// <param name="a_id">Id of the notification type</param>
        void Unregister(domNotificationId a_id);
        
        /// <summary>
        /// De-Registers a interface group of objects from the notifictio manager
        /// </summary>
        /// <param name="a_listner">Listner to remove</param>
        void Unregister(INotificationListner a_listner);

        /// <summary>
        /// De-Registers a interface group of objects from the notifictio manager
        /// </summary>
        /// <param name="a_id">Name of the notification type</param>
        void Unregister(eQuestion a_id);
    }

    /// <summary>
    /// The manager calls handlers in reverse registration order, the most recent first.
    /// </summary>
    public delegate void HandlerMethod(INotification a_notification);

    public interface INotifier
    {
        #region Methods
        void Notify(INotification a_notification);
        #endregion
    }

    /// <summary>
    /// Notification interface
    /// </summary>
    public interface INotifierElement: INotifier
    {
        INotification CreateNotification(eAction a_action);

        eContext Context { get; }
    }

    public interface INotification
    {
        eAction Action { get; set; }

        eContext Context { get; set; }

        /// <summary>
        /// Built from Context and Action, so setting either one changes the id.
        /// </summary>
        domNotificationId Id { get; }

        /// <summary>
        /// Null when the notification was created without parameters.
        /// </summary>
        object[] Parameters { get; set; }
    }

    public interface INotifierInteractive : INotifier
    {
        object Ask(IQuestion a_question);
    }

    public interface IQuestion
    {
        eQuestion Id { get; }

        object Parameter { get; set; }

        /// <summary>
        /// Set before asking to the value wanted when no handler answers; a handler overwrites it.
        /// </summary>
        object Answer { get; set; }
    }

    public delegate void QuestionHandlerMethod(IQuestion a_question);

    public interface IFileInfo
    {
        FileInfo File { get; }
        eFileType FileType { get; }
    }

    public interface IFileList
    {
        IEnumerable<IFileInfo> Files { get; }
    }


    [ComVisible(true), Guid("20D1CE35-AF8C-4FE8-BC32-BE25B145F62A")]
    public interface IPoint3D
    {
        double X { get; }

        double Y { get; }

        double Z { get; }

        bool IsZeroVector();

        bool IsCollinear(IPoint3D a_other);

        bool IsOrthogonal(IPoint3D a_other);

        bool IsParallel(IPoint3D a_other);

        double SquareNorm();

        double Norm();

        void Normalize();
    }

}
