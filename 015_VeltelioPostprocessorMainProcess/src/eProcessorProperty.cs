using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Main.Processor
{
	/// <summary>
	/// Разрешаемые свойства объекта 
	/// </summary>
	[Guid("DF5FA3D1-A0A8-4D53-8D47-D8BCB5F58D95")]
	[ComVisible(true)]
	public enum eProcessorProperty
	{
		/// <summary>
		/// Максимальная старшая версия cldata для обработки
		/// </summary>
		CldataVersionMajorMax = 1,

		/// <summary>
		/// Минимальная старшая версия cldata для обработки
		/// </summary>
		CldataVersionMajorMin = 2,
	}
}
