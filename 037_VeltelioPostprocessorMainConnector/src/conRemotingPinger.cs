using System;
using System.Timers;

namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Remote object that checks its partner at an interval: the timer fires once, and a derived
    /// class pings in m_timer_Elapsed and starts the timer again.
    /// </summary>
    public abstract class conRemotingPinger : MarshalByRefObject
    {
        #region Constants

        /// <summary> Milliseconds between two pings </summary>
        public const double PING_INTERVAL = 10000;

        #endregion
        #region Constructors

        protected conRemotingPinger()
        {
            m_timer = new Timer(PING_INTERVAL);
            m_timer.AutoReset = false;
            m_timer.Elapsed += m_timer_Elapsed;
            m_timer.Start();
        }

        #endregion
        #region Methods

        /// <summary> Called once per interval; a derived class pings its partner here </summary>
        protected virtual void m_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        #endregion
        #region Private & protected data

        protected Timer m_timer;

        #endregion
    }
}
