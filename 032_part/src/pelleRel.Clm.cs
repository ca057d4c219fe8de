using pmpLicencing;

public partial class pelleRel
{
    //--------------------------------------------
    #region licence state

    public virtual int Status
    {
        get
        {
            return m_i_status;
        }
    }

    public virtual bool IsValid
    {
        get
        {
            return m_b_is_valid;
        }
    }

    public virtual string LibraryVersion
    {
        get
        {
            return m_s_library_version;
        }
    }

    #endregion
    //--------------------------------------------
    #region initialization

    /// <summary>
    /// Starts the licence library for this product, once. A failure is recorded in Status and
    /// ErrorMessage, raised through Error and releases the waiters of EnsureInitialization.
    /// </summary>
    /// <param name="a_bSilent">if true hides Licence errors.</param>
    public virtual void Initialize(bool a_bSilent)
    {
        if (m_b_initialized)
        {
            return;
        }
        m_b_initialized = true;

        m_i_status = Module1.ClmInitialize(m_s_name);
        check_return_code(m_i_status);
    }

    public virtual void Uninitialize()
    {
        m_b_initialized = false;
    }

    #endregion
    //--------------------------------------------
}
