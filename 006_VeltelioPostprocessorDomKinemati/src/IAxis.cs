using FN=Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Kinematics
{
  /// <summary>
  /// Axis of a machine: direction, travel limits, starting position, name and attached shapes.
  /// </summary>
  public interface IAxis
  {
    /// <summary>
    /// Возвращает и устанавливает направление оси.
    /// </summary>
    FN.Point3D Direction{ get; set;}

    /// <summary>
    /// Возвращает и устанавливает начальное значение положения оси.
    /// </summary>
    double InitValue{ get; set;}
    
    /// <summary>
    /// Возвращает и устанавливает максимальное значение положения оси.
    /// </summary>
    double MaxValue{ get; set;}
    
    /// <summary>
    /// Возвращает и устанавливает минимальное значение положения оси.
    /// </summary>
    double MinValue{ get; set;}
    
    /// <summary>
    /// Возвращает и устанавливает имя оси.
    /// </summary>
    string Name{ get; set;}

    /// <summary>
    /// Возвращает и устанавливает формы, которые привязаны к данной оси.
    /// </summary>
    domGeometryElementList GeometryElements{ get; set;}

    /// <summary>
    /// Возвращает и устанавливает признак оси без ограничений хода.
    /// </summary>
    bool IsUnlimited{ get; set;}
    
    /// <summary>
    /// Возвращает тип оси.
    /// </summary>
    eAxisType Type{ get;}
  }
}
