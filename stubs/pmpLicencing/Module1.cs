// Stand-in for the native licence library (CLM) and the Win32 event calls that 032's pelleRel
// makes through Module1. These machines have no licence server: ClmInitialize always fails, so
// the licence is never valid. The event calls are done for real with wait handles in a table.
using System;
using System.Collections.Generic;
using System.Threading;

namespace pmpLicencing
{
    internal static class Module1
    {
        /// <summary> WaitForSingleObject result when the time runs out. </summary>
        private const int WAIT_TIMEOUT = 0x102;

        /// <summary> CLM error code: no licence server is reachable. </summary>
        private const int CLM_NO_LICENCE_SERVER = 1;

        private static readonly Dictionary<IntPtr, EventWaitHandle> s_events = new Dictionary<IntPtr, EventWaitHandle>();
        private static int s_iLastHandle;

        public static int ClmInitialize(string a_sProduct)
        {
            return CLM_NO_LICENCE_SERVER;
        }

        public static IntPtr CreateEventW(IntPtr a_pAttributes, int a_iManualReset, int a_iInitialState, IntPtr a_pName)
        {
            lock (s_events)
            {
                IntPtr hEvent = new IntPtr(++s_iLastHandle);
                s_events[hEvent] = new EventWaitHandle(a_iInitialState != 0,
                    a_iManualReset != 0 ? EventResetMode.ManualReset : EventResetMode.AutoReset);
                return hEvent;
            }
        }

        public static int SetEvent(IntPtr a_hEvent)
        {
            return Find(a_hEvent)?.Set() == true ? 1 : 0;
        }

        public static int ResetEvent(IntPtr a_hEvent)
        {
            return Find(a_hEvent)?.Reset() == true ? 1 : 0;
        }

        public static int WaitForSingleObject(IntPtr a_hEvent, int a_iMilliseconds)
        {
            return Find(a_hEvent).WaitOne(a_iMilliseconds) ? 0 : WAIT_TIMEOUT;
        }

        public static int CloseHandle(IntPtr a_hEvent)
        {
            EventWaitHandle waitHandle = Find(a_hEvent);
            if (waitHandle == null)
            {
                return 0;
            }
            lock (s_events)
            {
                s_events.Remove(a_hEvent);
            }
            waitHandle.Close();
            return 1;
        }

        private static EventWaitHandle Find(IntPtr a_hEvent)
        {
            lock (s_events)
            {
                EventWaitHandle waitHandle;
                s_events.TryGetValue(a_hEvent, out waitHandle);
                return waitHandle;
            }
        }
    }
}
