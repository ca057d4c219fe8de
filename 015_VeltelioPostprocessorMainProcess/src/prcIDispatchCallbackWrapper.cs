using System;
using System.Reflection;
using Interop.vellaTo;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary> Wraps non-original callback object as pmpPostProcessor callback </summary>
    public class prcIDispatchCallbackWrapper : IPMPostProcessorCallback, IPMPostProcessorEvents
    {
        /// <summary> Initializes a new instance </summary>
        /// <param name="a_callback"> a callback object to wrap </param>
        public prcIDispatchCallbackWrapper(object a_callback)
        {
            m_callback = a_callback;
            // The runtime type is captured once so every event is dispatched by name through late
            // binding, which lets any object with matching method names receive events without
            // implementing the interfaces; a null callback throws here.
            m_typeCallback = m_callback.GetType();
        }

        /// <param name="a_iStep"> int [in ]</param>
        /// <param name="a_iTotal"> int [in ]</param>
        /// <param name="a_iStage"> int [in ]</param>
        public void OnProgress(int a_iStep, int a_iTotal, int a_iStage)
        {
            // Each event forwards under its own method name; renaming these strings silently stops
            // delivery.
            Invoke("OnProgress", a_iStep, a_iTotal, a_iStage);
        }

        /// <param name="a_iStep"> int [in ]</param>
        /// <param name="a_iTotal"> int [in ]</param>
        /// <param name="a_iStage"> int [in ]</param>
        /// <param name="a_iErrorCode"> int [in ]</param>
        public void OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            Invoke("OnCompleted", a_iStep, a_iTotal, a_iStage, a_iErrorCode);
        }

        /// <param name="a_iErrorCode"> int [in ]</param>
        /// <param name="a_sDescription"> string [in ]</param>
        /// <param name="a_iStage"> int [in ]</param>
        public void OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            Invoke("OnError", a_iErrorCode, a_sDescription, a_iStage);
        }

        /// <param name="a_iErrorCode"> int [in ]</param>
        /// <param name="a_sDescription"> string [in ]</param>
        public void OnMessage(int a_iErrorCode, string a_sDescription)
        {
            Invoke("OnMessage", a_iErrorCode, a_sDescription);
        }

        /// <param name="a_iPartialNumber"> int [in ]</param>
        /// <param name="a_sFileName"> string [in ]</param>
        public void OnCompletedPartial(int a_iPartialNumber, string a_sFileName)
        {
            Invoke("OnCompletedPartial", a_iPartialNumber, a_sFileName);
        }

        /// <summary> Tries to call method via OLE </summary>
        /// <param name="a_sFunction"> [ in ] a function to call </param>
        /// <param name="a_params"> [ in ] parameters to pass </param>
        private void Invoke(string a_sFunction, params object[] a_params)
        {
            try
            {
                // Arguments are passed in declared order, so the callback's method must accept the
                // same count and compatible types; a missing method is simply skipped.
                m_typeCallback.InvokeMember(a_sFunction,
                    BindingFlags.InvokeMethod, null, m_callback, a_params);
            }
            catch
            {
                // ignore this
            }
        }

        /// <summary>
        /// Both fields are fixed at construction, so one wrapper always forwards to the same
        /// object.
        /// </summary>
        private readonly object m_callback;
        private readonly Type m_typeCallback;
    }
}
