/*
 * Implementers apply a text change described by a domTextChangeInfo.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public interface ITextHolder
    {
        void ChangeText( domTextChangeInfo a_textChangeInfo );
    }
}
