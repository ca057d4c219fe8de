using System;

namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Well-known object of the post tester ("conPostTesterMethods.rem" on channel
    /// "Veltelio.PostTester&lt;guid&gt;"); the connector calls it and each call goes on to
    /// conPostTesterProxy.PostTester.
    /// </summary>
    public class conPostTesterMethods : MarshalByRefObject
    {
        public bool IsReady(string a_sLibraryPath)
        {
            return conPostTesterProxy.PostTester.FireIsReady(a_sLibraryPath);
        }

        public void OnLoad()
        {
            conPostTesterProxy.PostTester.FireOnLoad();
        }

        public void OnClose()
        {
            conPostTesterProxy.PostTester.FireOnClose();
        }

        public void OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            conPostTesterProxy.PostTester.FireOnCompleted(a_iStep, a_iTotal, a_iStage, a_iErrorCode);
        }

        public void OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            conPostTesterProxy.PostTester.FireOnError(a_iErrorCode, a_sDescription, a_iStage);
        }

        public void OnMessage(int a_iErrorCode, string a_sDescription)
        {
            conPostTesterProxy.PostTester.FireOnMessage(a_iErrorCode, a_sDescription);
        }

        public void OnProgress(int a_iStep, int a_iTotal, int a_iStage)
        {
            conPostTesterProxy.PostTester.FireOnProgress(a_iStep, a_iTotal, a_iStage);
        }

        /// <summary> The singleton lives as long as the channel </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
