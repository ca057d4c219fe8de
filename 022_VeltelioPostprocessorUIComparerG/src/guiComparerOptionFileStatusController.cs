/*
 * Limits the base option-file status controller to one option file. Activation and save
 * notifications reach the base handlers only when their first parameter is the same object the
 * getter returns. The getter is called on every notification rather than once, so the file it
 * resolves may change after construction.
 */
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
  /// <summary>
  /// Summary description for guiComparerOptionFileStatusController.
  /// </summary>
  public class guiComparerOptionFileStatusController : guiOptionFileStatusController
  {
    #region Fields

    private PropertyGetter<domOptfile> m_optfileGetter;

    #endregion // Fields

    #region Constructors

    public guiComparerOptionFileStatusController(PropertyGetter<domOptfile> a_optfileGetter,
      PropertyGetter<LinkedListNode<IModificationCommand>> a_currentMCGetter)
    {
      // m_currentMCGetter is inherited from the base class and is set directly here.
      m_currentMCGetter = a_currentMCGetter;
      m_optfileGetter = a_optfileGetter;
    }

    #endregion // Constructors

    #region Methods

    protected override void OptfileActivated(INotification a_notification)
    {
      // This is a reference comparison, and a notification about any other option file returns
      // without touching the status.
      if (a_notification.Parameters[0] != m_optfileGetter())
      {
        return;
      }
      base.OptfileActivated(a_notification);
    }

    protected override void OptfileSaved(INotification a_notification)
    {
      if (a_notification.Parameters[0] != m_optfileGetter())
      {
        return;
      }
      base.OptfileSaved(a_notification);
    }

    #endregion // Methods
  }
}
