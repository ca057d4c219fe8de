/*
 * Exposes three arc-plane flags as comparable, mergeable bool properties. Reads call the delegates
 * supplied at construction, so each read returns the current state. Writes do not touch a field.
 * Instead, each setter issues the single modification command given to the constructor through
 * Modifier, passing its plane and the new value. The same command id serves all three planes, and
 * eArcPlane tells them apart.
 */
using System;
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  [AllowMerge]
  public class domArcSupportWrapper : domWrapperBase
  {
    private eModificationCommand m_mcId;
    private Func<bool> m_bXY;
    private Func<bool> m_bXZ;
    private Func<bool> m_bYZ;

    public domArcSupportWrapper(eModificationCommand a_mcId, Func<bool> a_bXY, Func<bool> a_bXZ, Func<bool> a_bYZ)
    {
      m_mcId = a_mcId;
      m_bXY = a_bXY;
      m_bXZ = a_bXZ;
      m_bYZ = a_bYZ;
    }

    [Comparable]
    [DisplayName("XY")]
    [AllowMerge]
    public bool XY
    {
      get { return m_bXY(); }
      // A value set here shows up in the getter only after the command changes whatever m_bXY
      // reads.
      set { domModificationManagerEx.ExecuteCommand(Modifier, m_mcId, eArcPlane.XY, value); }
    }    
 
    [Comparable]
    [DisplayName("XZ")]
    [AllowMerge]
    public bool XZ
    {
      get { return m_bXZ(); }
      set { domModificationManagerEx.ExecuteCommand(Modifier, m_mcId, eArcPlane.XZ, value); }
    }    
 
    [Comparable]
    [DisplayName("YZ")]
    [AllowMerge]
    public bool YZ
    {
      get { return m_bYZ(); }
      set { domModificationManagerEx.ExecuteCommand(Modifier, m_mcId, eArcPlane.YZ, value); }
    }    
  }
}
