namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Defines base behavior of simple FSM pattern's state.
	/// </summary>
	public class domStateBase
	{
		/// <summary>
		/// Enter and Exit keep their Nothing defaults, so the controller can call them without a
		/// null check.
		/// </summary>
		public domStateBase() 
		{ }

		public domStateBase(DefaultMethod a_enter, DefaultMethod a_exit)
		{
			// A null handler passed here replaces Nothing, and the controller's call then throws
			// NullReferenceException.
			Enter = a_enter;
			Exit = a_exit;
		}

		/// <summary>
		/// Defines State Enter method handler with a void return value and no input arguments.
		/// </summary>
		public delegate void DefaultMethod();

		/// <summary>
		/// Enter state handler.
		/// </summary>
		internal readonly DefaultMethod Enter = Nothing;

		/// <summary>
		/// Exit state handler.
		/// </summary>
		internal readonly DefaultMethod Exit = Nothing;


		/// <summary>
		/// Dummy method to assign by default.
		/// </summary>
		public static void Nothing() { }
	}
}
