/*
 * Creates help images and their list: the prototype list is an empty list from the base factory,
 * and CreateHelpImage builds an image from an id and a name.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpImageFactory
		: Veltelio.Postprocessor.Dom.Fundamental.domFactoryWithPrototypeList<domHelpImageFactory, domHelpImageList>
	{
		#region Object constructor
		public	domHelpImageFactory()
		{
		}
		#endregion

		#region Object methods

		public	override	domHelpImageList	CreatePrototypes()
		{
			return	base.CreateEmptyList();
		}

		public	domHelpImage	CreateHelpImage(string a_sId, string a_sName)
		{
			return	 new	domHelpImage(a_sId, a_sName);
		}

		#endregion
	}
}
