using System;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// Typed parameter value with its initialisation state.
	/// </summary>
	public interface IParameterValue : IEquatable<IParameterValue>
	{
		string InitialisationNotes { get; set; }

		//what needs to be initialised first depending on what other parameters are set to
		int InitialisationOrder { get; set; }

		eInitialisationType InitialisationType { get; set; }


		/// <summary>
		/// Sets the initial value together with the update flag and initialisation type in one
		/// call.
		/// </summary>
		void Initialise(object a_oInitialValue, bool a_bIsUpdatedOnInitialisation, eInitialisationType a_initialisationType);

		//updated after first run
		object InitialValue { get; }

		bool IsDuration { get; }

		//parameter initialised but may have been set to that
		bool IsEmpty { get; }

		//WEARF is a double list
		bool IsGroup { get; }

		bool IsInitialised { get; }

		//oppositite to IsReal
		bool IsInteger { get; }

		//to cater when Value is set to 'undefined'
		bool IsNull { get; }

		//oppositite to IsInteger
		bool IsReal { get; }

		bool IsString { get; }

		bool IsUpdatedOnInitialisation { get; set; }

		/// <summary>
		/// Turns text into a value of this parameter's type.
		/// </summary>
		object Parse(string a_value);

		eValueType Type { get; }

		string UiName { get; }

		/// <summary>
		/// Reverses Initialise.
		/// </summary>
		void Uninitialise();
	}
}
