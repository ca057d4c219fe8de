// Stand-in for Microsoft.JScript.IActivationObject (JScript .NET runtime): the scope object whose default
// "this" the converter passes to LateBinding.CallValue.
namespace Microsoft.JScript
{
	public interface IActivationObject
	{
		object GetDefaultThisObject();
	}
}
