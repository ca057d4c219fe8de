using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Back and forward history of the locations the user has visited. Add records each new
    /// location; Back and Forward move through the history and let the client go there.
    /// </summary>
    public class guiNavigationManager
    {
        #region Fields

        private INavigationClient m_client;
        private Stack<guiLocation> m_back = new Stack<guiLocation>();
        private Stack<guiLocation> m_forward = new Stack<guiLocation>();
        private guiLocation m_current = null;
        private bool m_bNavigating = false;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised when CanBack or CanForward may have changed.
        /// </summary>
        public event EventHandler Changed;

        #endregion Events

        #region Constructors

        public guiNavigationManager(INavigationClient a_client)
        {
            m_client = a_client;
        }

        #endregion Constructors

        #region Properties

        public bool CanBack
        {
            get { return m_back.Count > 0; }
        }

        public bool CanForward
        {
            get { return m_forward.Count > 0; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Records a visited location; a location equal to the current one only updates it (its
        /// selection), and a new one drops the forward history. Locations reached by Back or
        /// Forward are not recorded again.
        /// </summary>
        public void Add(guiLocation a_location)
        {
            if (m_bNavigating || a_location == null || a_location.PageType == guiLocation.ePageType.Unknown) return;

            if (a_location.Equals(m_current))
            {
                m_current = a_location;
                return;
            }
            if (m_current != null)
            {
                m_back.Push(m_current);
            }
            m_current = a_location;
            m_forward.Clear();
            OnChanged();
        }

        public void Back()
        {
            if (!CanBack) return;
            m_forward.Push(Current);
            Go(m_back.Pop());
        }

        public void Forward()
        {
            if (!CanForward) return;
            m_back.Push(Current);
            Go(m_forward.Pop());
        }

        /// <summary>
        /// Forgets the history (e.g. when the documents it points to are gone).
        /// </summary>
        public void Clear()
        {
            m_back.Clear();
            m_forward.Clear();
            m_current = null;
            OnChanged();
        }

        /// <summary>
        /// Where the user is now: the client's location when it is the recorded one (with its
        /// current selection), else the recorded one.
        /// </summary>
        private guiLocation Current
        {
            get
            {
                guiLocation location = m_client.CurrentLocation;
                return location != null && location.Equals(m_current) ? location : m_current;
            }
        }

        private void Go(guiLocation a_location)
        {
            m_current = a_location;
            m_bNavigating = true;
            try
            {
                m_client.Navigate(a_location);
            }
            finally
            {
                m_bNavigating = false;
            }
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
