/*
 * Lets a caller supply the post tester's behaviour as delegates. The connector's calls reach
 * conPostTesterMethods, which passes each one to the IPostTesterWrapper held in
 * conPostTesterProxy; that wrapper's Fire methods invoke the matching property here. A property
 * may be set or replaced at any time, and an unset one turns its call into a no-op.
 */
using System;

namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Post tester object that raises the actions it is given; an action left null is skipped.
    /// </summary>
    public class conPostTester : MarshalByRefObject, IPostTesterWrapper
    {
        #region Properties

        public Func<string, bool> IsReady { get; set; }
        public Action<int, int, int, int> OnCompleted { get; set; }
        public Action<int, string, int> OnError { get; set; }
        public Action<int, string> OnMessage { get; set; }
        public Action<int, int, int> OnProgress { get; set; }
        /// <summary>
        /// Fired when the connector's Destroy runs, before it disposes its processor and exits.
        /// </summary>
        public Action OnClose { get; set; }
        /// <summary>
        /// Fired when the connector's Serve starts, before it waits for pings.
        /// </summary>
        public Action OnLoad { get; set; }

        #endregion
        #region IPostTesterWrapper members

        /// <summary> false when no IsReady is set </summary>
        public bool FireIsReady(string a_sLibraryPath)
        {
            // The && short-circuits, so a null IsReady is never invoked; the answer is then false,
            // otherwise whatever the delegate returns.
            return IsReady != null && IsReady(a_sLibraryPath);
        }

        public void FireOnLoad()
        {
            if (OnLoad != null)
                OnLoad();
        }

        public void FireOnClose()
        {
            if (OnClose != null)
                OnClose();
        }

        public void FireOnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            if (OnCompleted != null)
                OnCompleted(a_iStep, a_iTotal, a_iStage, a_iErrorCode);
        }

        public void FireOnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            if (OnError != null)
                OnError(a_iErrorCode, a_sDescription, a_iStage);
        }

        public void FireOnMessage(int a_iErrorCode, string a_sDescription)
        {
            if (OnMessage != null)
                OnMessage(a_iErrorCode, a_sDescription);
        }

        public void FireOnProgress(int a_iStep, int a_iTotal, int a_iStage)
        {
            if (OnProgress != null)
                OnProgress(a_iStep, a_iTotal, a_iStage);
        }

        #endregion
    }
}
