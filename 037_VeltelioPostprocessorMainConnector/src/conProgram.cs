using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// The connector process: serves conConnectorMethods to the post tester that started it and
    /// runs until the tester destroys it or stops pinging.
    /// </summary>
    /// <remarks>
    /// Arguments: -guid &lt;id&gt; (required, the tester's connection id); -window shows a window
    /// listing the calls and events that pass.
    /// </remarks>
    public static class conProgram
    {
        #region Constants

        /// <summary> Intervals without a ping after which the tester counts as gone </summary>
        private const int MISSED_PINGS = 3;

        #endregion
        #region Methods

        public static void Main(string[] a_args)
        {
            string sGuid = null;
            bool bWindow = false;
            for (int i = 0; i < a_args.Length; i++)
            {
                if (a_args[i] == "-guid" && i + 1 < a_args.Length)
                    sGuid = a_args[++i];
                else if (a_args[i] == "-window")
                    bWindow = true;
            }
            if (string.IsNullOrEmpty(sGuid))
            {
                Console.Error.WriteLine("Usage: Connector -guid <id> [-window]");
                Environment.ExitCode = 1;
                return;
            }

            IpcChannel channel = new IpcChannel("Veltelio.Connector" + sGuid);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(conConnectorMethods),
                                                               "conConnectorMethods.rem",
                                                               WellKnownObjectMode.Singleton);
            PostTester = (conPostTesterMethods)Activator.GetObject(typeof(conPostTesterMethods),
                                                                   "ipc://Veltelio.PostTester" + sGuid +
                                                                   "/conPostTesterMethods.rem");
            Pinged();

            if (bWindow)
            {
                s_window = new Form { Text = "Connector " + sGuid, Width = 600, Height = 400 };
                s_list = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
                s_window.Controls.Add(s_list);
                Thread th = new Thread(() =>
                {
                    Serve();
                    s_window.BeginInvoke(new Action(s_window.Close));
                });
                th.IsBackground = true;
                s_window.Load += (sender, e) => th.Start();
                Application.Run(s_window);
            }
            else
            {
                Serve();
            }

            ChannelServices.UnregisterChannel(channel);
        }

        /// <summary> Announces the connector to the tester and waits for the end </summary>
        private static void Serve()
        {
            Log("OnLoad");
            PostTester.OnLoad();
            while (!s_exit.WaitOne(TimeSpan.FromMilliseconds(conRemotingPinger.PING_INTERVAL)))
            {
                if ((DateTime.Now - LastPing).TotalMilliseconds > MISSED_PINGS * conRemotingPinger.PING_INTERVAL)
                {
                    Log("The post tester does not answer.");
                    break;
                }
            }
        }

        /// <summary> The tester's object to which calls and events go </summary>
        internal static conPostTesterMethods PostTester { get; private set; }

        internal static void Pinged()
        {
            LastPing = DateTime.Now;
        }

        internal static void Exit()
        {
            s_exit.Set();
        }

        /// <summary> Adds a line to the window, if shown </summary>
        internal static void Log(string a_sText)
        {
            ListBox list = s_list;
            if (list != null && list.IsHandleCreated)
            {
                list.BeginInvoke(new Action(() => list.Items.Add(DateTime.Now.ToLongTimeString() + " " + a_sText)));
            }
        }

        #endregion
        #region Private & protected data

        private static DateTime LastPing
        {
            get { lock (s_sync) return s_lastPing; }
            set { lock (s_sync) s_lastPing = value; }
        }

        private static readonly object s_sync = new object();
        private static DateTime s_lastPing;
        private static readonly ManualResetEvent s_exit = new ManualResetEvent(false);
        private static Form s_window;
        private static ListBox s_list;

        #endregion
    }
}
