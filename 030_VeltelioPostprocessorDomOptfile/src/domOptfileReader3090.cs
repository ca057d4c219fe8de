using System.Collections.Generic;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Reader for format 3090; inherits 3089 loading and overrides only the steps that differ.
	/// </summary>
	public class domOptfileReader3090 : domOptfileReader3089
	{
		/// <summary>
		/// Initiatedly creator.
		/// </summary>
		/// <param name="a_notifier">Notifier.</param>
		public domOptfileReader3090( INotifierInteractive a_notifier )
			: base( a_notifier )
		{
		}

		public override bool GetAccEnabled( XmlElement a_root )
		{
			// The acceleration flag is read from the accEnable attribute on the root element.
			return ParseBool( a_root.GetAttribute( "accEnable" ) );
		}

		/// <summary>
		/// Method postprocesses item <paramref name="a_item"/> after loading;
		/// </summary>
		/// <param name="a_item">Item for postprcessing.</param>
		public override void PostLoadBlockItemParameter( domBlockItemParameter a_item )
		{
			FixCoordinateSystemFlag( a_item );
		}


		/// <summary>
		/// Method postprocesses item <paramref name="a_block"/> after loading;
		/// </summary>
		/// <param name="a_block">Item for postprcessing.</param>
		public override void PostLoadBlock( domBlock a_block )
		{
		}

		/// <summary>
		/// Method create list of obsolete-items a-priori;
		/// </summary>
		/// <returns>Returns list of obsolete-items.</returns>
		public override IEnumerable<domObsoleteItem> CreateObsoleteCommandList()
		{
			// SP is listed as removed, so files of this version treat it as an obsolete command.
			yield return new domObsoleteItem( eObsolescence.Removed, "SP" );
		}

		/// <summary>
		/// Preloading method for inherited classes.
		/// </summary>
		/// <returns>Method always returns true for inherited classes.</returns>
		public override bool PreLoadParams()
		{
			return true;
		}

		/// <summary>
		/// Method implements postprocessing algorithm after loading parameters.
		/// </summary>
		/// <param name="a_root">Root of optfile <see cref="XmlNode"/>.</param>
		public override void PostLoadParams( XmlNode a_root )
		{
			// The polar-type fix runs before the access fix.
			FixAxisModesForPolarType();
			FixAxisModesAccess();
		}
	}
}
