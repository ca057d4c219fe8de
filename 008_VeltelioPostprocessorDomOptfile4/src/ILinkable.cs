/*
 * Anything that carries a settable domLinkList of links.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface ILinkable
	{
		domLinkList Links { get; set; }
	}
}
