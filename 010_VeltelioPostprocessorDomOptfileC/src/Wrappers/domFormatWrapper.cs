/*
 * Exposes a format definition and its metric and imperial unit-dependent parts as named,
 * comparable properties, so two option files can be compared and merged property by property.
 * Getters read straight from the wrapped domFormat. No setter assigns to it: each passes a
 * format-specific modification command, a target object and the new value to
 * domModificationManagerEx.ExecuteCommand, together with the inherited Modifier. The two nested
 * part wrappers follow the same pattern for one unit system each, and the whole-part setters copy
 * a part across by cloning it. Remove and Copy map removal and clipboard paste onto the same
 * command mechanism.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
  /// <summary>
  /// The class is marked AllowMerge as well as each property, and the DisplayName attributes supply
  /// the label shown for each compared value.
  /// </summary>
  [AllowMerge]
  public class domFormatWrapper : domWrapperBase
  {
    /// <summary>
    /// The constructor stores the format for the wrapper's lifetime without checking it, so a null
    /// argument only fails on the first property access.
    /// </summary>
    public domFormatWrapper(domFormat a_obj)
    {
      m_obj = a_obj;
    }

    [Comparable, AllowMerge, DisplayName("Dependency")]
    public eDependency Dependency
    {
      get { return m_obj.Dependency; }
      set
      {
        // The value is not assigned here; the command receives the format itself as its target, so
        // the change happens only through the command.
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatDependency, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Output to Tape")]
    public eOutputToTape OutputToTape
    {
      get { return m_obj.OutputToTape; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatOutputToTape, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Width")]
    public int Width
    {
      get { return m_obj.Width; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatWidth, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Width Mode")]
    public eWidthMode WidthMode
    {
      get { return m_obj.WidthMode; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatWidthMode, m_obj, value);
      }
    }

    /// <summary>
    /// Wraps the metric half of a format. Its setters address the owning object through
    /// UnitDependentPart.Parent rather than the part, and the Metric command IDs select which half
    /// changes.
    /// </summary>
    [AllowMerge]
    public class domFormatMetricPartWrapper : domWrapperBase
    {
      public domFormatMetricPartWrapper(domFormatUnitDependentPart a_obj)
      {
        UnitDependentPart = a_obj;
      }

      /// <summary>
      /// This is public so the outer MetricUnitDependent setter can clone the raw part out of a
      /// wrapper handed to it.
      /// </summary>
      public domFormatUnitDependentPart UnitDependentPart { get; private set; }

      [Comparable, AllowMerge, DisplayName("Decimal Places")]
      public int DecimalPlaces
      {
        get { return UnitDependentPart.DecimalPlaces; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatMetricDecimalPlaces,
            UnitDependentPart.Parent, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Scale Factor")]
      public double ScaleFactor
      {
        get { return UnitDependentPart.ScaleFactor; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatMetricScaleFactor, UnitDependentPart.Parent, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Zero String")]
      public string ZeroString
      {
        get { return UnitDependentPart.ZeroString; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatMetricZeroString, UnitDependentPart.Parent, value);
        }
      }
    }

    /// <summary>
    /// Mirrors the metric wrapper, with the same three properties and the same Parent targeting;
    /// only the Imperial command IDs differ.
    /// </summary>
    [AllowMerge]
    public class domFormatImperialPartWrapper : domWrapperBase
    {
      public domFormatImperialPartWrapper(domFormatUnitDependentPart a_obj)
      {
        UnitDependentPart = a_obj;
      }

      public domFormatUnitDependentPart UnitDependentPart { get; private set; }

      [Comparable, AllowMerge, DisplayName("Decimal Places")]
      public int DecimalPlaces
      {
        get { return UnitDependentPart.DecimalPlaces; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatImperialDecimalPlaces,
            UnitDependentPart.Parent, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Scale Factor")]
      public double ScaleFactor
      {
        get { return UnitDependentPart.ScaleFactor; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatImperialScaleFactor, UnitDependentPart.Parent, value);
        }
      }

      [Comparable, AllowMerge, DisplayName("Zero String")]
      public string ZeroString
      {
        get { return UnitDependentPart.ZeroString; }
        set
        {
          domModificationManagerEx.ExecuteCommand(
            Modifier, eModificationCommand.FormatImperialZeroString, UnitDependentPart.Parent, value);
        }
      }
    }

    [Comparable, AllowMerge, DisplayName("Imperial Unit Dependent")]
    public domFormatImperialPartWrapper ImperialUnitDependent
    {
      // A fresh wrapper is built on each read, so two reads give different instances over the same
      // underlying part.
      get { return new domFormatImperialPartWrapper(m_obj.Imperial); }
      set
      {
        // Cloning hands the command its own copy instead of the part held by the incoming wrapper;
        // value must not be null, since its UnitDependentPart is dereferenced.
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatImperialUnitDependent, m_obj, value.UnitDependentPart.Clone());
      }
    }

    [Comparable, AllowMerge, DisplayName("Metric Unit Dependent")]
    public domFormatMetricPartWrapper MetricUnitDependent
    {
      get { return new domFormatMetricPartWrapper(m_obj.Metric); }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatMetricUnitDependent, m_obj, value.UnitDependentPart.Clone());
      }
    }

    [Comparable, AllowMerge, DisplayName("Notes")]
    public string Description
    {
      get { return m_obj.Description; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatDescription, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Decimal Part Zero")]
    public eDecimalZero DecimalZero
    {
      get { return m_obj.DecimalZero; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatDecimalZero, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Decimal Separator")]
    public bool DecimalSeparator
    {
      get { return m_obj.DecimalSeparator; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatDecimalSeparator, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Exponent")]
    public int Exponent
    {
      get { return m_obj.Exponent; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatExponent, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Integer Part Zero")]
    public eIntegerZero IntegerZero
    {
      get { return m_obj.IntegerZero; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatIntegerZero, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Leading Zeros")]
    public bool LeadingZeros
    {
      get { return m_obj.LeadingZeros; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatLeadingZeros, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Sign Output")]
    public eSignOutput SignOutput
    {
      get { return m_obj.SignOutput; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatSignOutput, m_obj, value);
      }
    }

    [Comparable, AllowMerge, DisplayName("Trailing Zeros")]
    public bool TrailingZeros
    {
      get { return m_obj.TrailingZeros; }
      set
      {
        domModificationManagerEx.ExecuteCommand(
          Modifier, eModificationCommand.FormatTrailingZeros, m_obj, value);
      }
    }

    public override void Remove(params object[] a_params)
    {
      // Removal targets the format's Parent and passes the format itself as the value, unlike the
      // setters, which target the format.
      domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FormatRemove, m_obj.Parent, m_obj);
    }

    public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
    {
      // Copying wraps this format in a clipboard object from domClipboardFactory and runs it
      // through the supplied executor as a ClipboardPaste command.
      a_execMC(eModificationCommand.ClipboardPaste,
               domClipboardFactory.Instance.CreateClipboard(m_obj));
    }

    public override object WrappedObject
    {
      // Returns the stored domFormat reference itself.
      get { return m_obj; }
    }

    private domFormat m_obj;
  }
}
