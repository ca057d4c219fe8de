/*
 * Keeps a linked list of post-processor jobs and reports to a notification manager when a job is
 * added or was already contained, each time as a processor message naming the job's CL data file.
 * Setup goes through the Initialize overload that takes the manager, and it runs under a lock.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.CommonResources.Properties;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Session;
    using System.Collections.Generic;

    public class domPPJobList : domJobList<domPPJob>
    {
        protected domNotificationManager m_notificationManager;

        private domPPJobList() : base(null)
        {
        }

        public domPPJobList(domNotificationManager a_notificationManager, IEnumerable<domPPJob> a_list = null) : base(null)
        {
            this.Initialize(a_notificationManager, a_list);
        }

        /// <summary>
        /// Left empty, so the single-argument initializer does nothing here; the manager-aware
        /// overload below does the setup.
        /// </summary>
        protected override void Initialize(IEnumerable<domPPJob> a_list = null)
        {
        }

        protected void Initialize(domNotificationManager a_notificationManager, IEnumerable<domPPJob> a_list = null)
        {
            // The lock object is static on domJobList<domPPJob>, so every list of this job type
            // shares it.
            lock (domJobList<domPPJob>.s_lock)
            {
                this.m_notificationManager = a_notificationManager;
                if (a_list != null)
                {
                    // Copies the given jobs into a fresh list in their enumeration order; a null
                    // argument gives an empty list.
                    this.m_list = new LinkedList<domPPJob>(a_list);
                }
                else
                {
                    this.m_list = new LinkedList<domPPJob>();
                }
            }
        }

        protected override void NotifOnAlreadyContained(domPPJob o)
        {
            this.m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Message, new object[] { string.Format(Strings.s96920001, o.CLDatafile.Name) }));
        }

        protected override void NotifOnItemAdded(domPPJob o)
        {
            this.m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Message, new object[] { string.Format(Strings.s96920002, o.CLDatafile.Name) }));
        }
    }
}
