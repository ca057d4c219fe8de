/*
 * Shared delegate types: no argument, one typed argument, and an event handler with typed
 * arguments.
 */
namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public delegate void EmptyDelegate();

	public delegate void ParameterizedDelegate<T>(T a_arg);

	public delegate void ParameterizedEventHandler<T>(object sender, uicParameterizedEventArgs<T> e);
}
