namespace Veltelio.Postprocessor.Dom.Optfile {
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Информация о постпроцессоре
  /// </summary>
  [ComVisible(true)]
  [Guid("D3CBBE4B-D012-40F3-A5CE-EAF51129C41D")]
  public interface IInfoRO
  {
    /// <summary>
    /// Назначение и версия формата
    /// </summary>
    string FormatVersion
    {
      // FormatVersion is kept as text here.
      get;
    }

    /// <summary>
    /// Название компании, для которой были выполнены модификации
    /// постпроцессора
    /// </summary>
    string CustomerName
    {
      get;
    }

    /// <summary>
    /// Компания, которая выпустила контроллер ЧПУ
    /// </summary>
    string ControllerManufacturer
    {
      get;
    }

    /// <summary>
    /// Тип/модель контроллера ЧПУ, для работы с которыми
    /// предназначен описываемый Optfile
    /// </summary>
    string ControllerSeries
    {
      get;
    }

    /// <summary>
    /// Компания, которая выпустила станок
    /// </summary>
    string MachineToolManufacturer
    {
      get;
    }

    /// <summary>
    /// Модель станка
    /// </summary>
    string MachineToolModel
    {
      get;
    }

    /// <summary>
    /// Дата создания Optfile
    /// </summary>
    DateTime CreatedDate
    {
      // CreatedDate and LastModifiedDate are DateTime, a value type. They are never null, but they
      // can still hold default values.
      get;
    }

    /// <summary>
    /// Человек, создавший Optfile
    /// </summary>
    string CreatedBy
    {
      get;
    }

    /// <summary>
    /// Дата последней модификации Optfile
    /// </summary>
    DateTime LastModifiedDate
    {
      get;
    }

    /// <summary>
    /// Человек, модифицировший Optfile
    /// </summary>
    string LastModifiedBy
    {
      get;
    }

    /// <summary>
    /// Система, в которой был модифицирован Optfile
    /// </summary>
    string LastModifiedIn
    {
      get;
    }

    /// <summary>
    /// Особые указания
    /// </summary>
    string SpecialNotes
    {
      get;
    }

    /// <summary>
    /// Общие указания
    /// </summary>
    string CommonNotes
    {
      get;
    }

    /// <summary>
    /// Список ранее выполненных модификаций
    /// </summary>
    IRevisionListRO RevisionList
    {
      // The revisions are exposed as their own read-only list.
      get;
    }

    /// <summary>
    /// Версия системы в которой был модифицирован Optfile
    /// </summary>
    string LastModifiedInVersion
    {
      // Read together with LastModifiedIn, which is stored separately.
      get;
    }

    /// <summary>
    /// SourceUrl is plain text. It is not validated by this interface.
    /// </summary>
    string SourceUrl
    {
      get;
    }

    /// <summary>
    /// ModificationStatus is a bool with no further detail.
    /// </summary>
    bool ModificationStatus
    {
      get;
    }

  }
}
