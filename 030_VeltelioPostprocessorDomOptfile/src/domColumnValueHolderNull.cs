/*
 * A column value holder that holds no value: it extends the null parameter holder, reports an
 * empty default column caption and clones as its own type.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domColumnValueHolderNull
		: domParameterValueHolderNull
		, IColumnValueHolder
	{
		#region IParameterValueHolderRO

		public	string		DefaultColumnCaption { get { return string.Empty; } }
		#endregion

		#region IChild<domBlockItemBase>

		public	object	Parent { get; set; }
		#endregion

		#region domOptfileElement implementation

		public	override	object	Clone()
		{
			return	Clone<domColumnValueHolderNull>();
		}
		#endregion
	}
}
