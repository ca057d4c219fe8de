using System;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// A single item in a block; the Is flags tell which kind of item it is.
	/// </summary>
	public interface IBlockItem : IEquatable<IBlockItem>
	{
		domBlock CreateBlock();

		bool IsBlockNumber { get; }
		bool IsColumn { get; }
		bool IsNestedCommand { get; }
		bool IsNull { get; }
		bool IsParameter { get; }
		/// <summary>
		/// True when the parameter is linked or has a number entered.
		/// </summary>
		bool IsParameterAssigned { get; }//when parameter is assigned linked or by simply entering a number
		bool IsStructure { get; }
		bool IsTable { get; }
		bool IsText { get; }

		eOutputToTape OutputToTape { get; set; }

		object Reference { get; set; }
	}
}
