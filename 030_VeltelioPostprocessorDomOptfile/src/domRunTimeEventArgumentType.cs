namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// The rule for the arguments of a runtime event, fixed per event by domRunTimeEventFactory.
	/// </summary>
	public enum domRunTimeEventArgumentType
	{
		NOARGUMENTNEEDED,
		ARGUMENTNEEDED,
		ARGUMENTSNEEDED,
		LEADINGARGUMENTNEEDED,
		OPTIONALARGUMENTNEEDED,
		MULTIPLEARGUMENTNEEDED
	}
}
