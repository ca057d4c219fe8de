/*
 * Builds the fixed table of run-time event prototypes: CreatePrototypes creates a new
 * domRunTimeEventList and fills it with 54 domRunTimeEvent entries. Each entry pairs a four-digit
 * code string with its short text from the Strings resources and a domRunTimeEventArgumentType
 * value that states what arguments the event takes. The generic base is given this factory type
 * and the list type, so the override returns the concrete list type. The factory keeps no fields
 * of its own.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Passes itself and domRunTimeEventList to the base as generic arguments. CreatePrototypes is
	/// its only member and the only place the event table is defined.
	/// </summary>
	public class domRunTimeEventFactory : domFactoryWithPrototypeList<domRunTimeEventFactory, domRunTimeEventList>
	{
		/// <summary>
		/// Builds a new list and new event objects on every call, so entries from separate calls
		/// are never the same instances. The Strings properties are also read again on each call.
		/// </summary>
		public override domRunTimeEventList CreatePrototypes()
		{
			// Starts empty and is filled in the fixed order below, so list position follows the
			// order of the Add calls.
			domRunTimeEventList result = new domRunTimeEventList();
			// Every entry follows one pattern: the code "NNNN", then the resource property
			// mNNNNshort, then the argument type. For example, "0059" pairs with
			// Strings.m0059short and NOARGUMENTNEEDED. A new event needs a matching Strings
			// property, or the build fails.
			result.Add(new domRunTimeEvent("0059", Strings.m0059short, domRunTimeEventArgumentType.NOARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0096", Strings.m0096short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0106", Strings.m0106short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0107", Strings.m0107short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0110", Strings.m0110short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			// 0125 is the only entry marked ARGUMENTSNEEDED, which differs from the ARGUMENTNEEDED
			// used by 37 entries. Swapping the two changes how the event is classified.
			result.Add(new domRunTimeEvent("0125", Strings.m0125short, domRunTimeEventArgumentType.ARGUMENTSNEEDED));
			result.Add(new domRunTimeEvent("0136", Strings.m0136short, domRunTimeEventArgumentType.NOARGUMENTNEEDED));
			// OPTIONALARGUMENTNEEDED is used by five codes: 0248, 0641, 0642, 0652 and 0836.
			result.Add(new domRunTimeEvent("0248", Strings.m0248short, domRunTimeEventArgumentType.OPTIONALARGUMENTNEEDED));
			// LEADINGARGUMENTNEEDED is used by five codes: 0251, 0252, 0643, 0650 and 0651.
			result.Add(new domRunTimeEvent("0251", Strings.m0251short, domRunTimeEventArgumentType.LEADINGARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0252", Strings.m0252short, domRunTimeEventArgumentType.LEADINGARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0254", Strings.m0254short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0256", Strings.m0256short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0257", Strings.m0257short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0263", Strings.m0263short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0264", Strings.m0264short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0265", Strings.m0265short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0266", Strings.m0266short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0273", Strings.m0273short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0275", Strings.m0275short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0277", Strings.m0277short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0278", Strings.m0278short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0424", Strings.m0424short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0641", Strings.m0641short, domRunTimeEventArgumentType.OPTIONALARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0642", Strings.m0642short, domRunTimeEventArgumentType.OPTIONALARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0643", Strings.m0643short, domRunTimeEventArgumentType.LEADINGARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0644", Strings.m0644short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0645", Strings.m0645short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0646", Strings.m0646short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0647", Strings.m0647short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0648", Strings.m0648short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0649", Strings.m0649short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0650", Strings.m0650short, domRunTimeEventArgumentType.LEADINGARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0651", Strings.m0651short, domRunTimeEventArgumentType.LEADINGARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0652", Strings.m0652short, domRunTimeEventArgumentType.OPTIONALARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0653", Strings.m0653short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0654", Strings.m0654short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			// NOARGUMENTNEEDED is used by five codes: 0059, 0136, 0655, 0830 and 0831.
			result.Add(new domRunTimeEvent("0655", Strings.m0655short, domRunTimeEventArgumentType.NOARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0656", Strings.m0656short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0657", Strings.m0657short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0658", Strings.m0658short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0659", Strings.m0659short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			// Codes rise through the whole table and none repeats. Because they are zero-padded to
			// four digits, string order matches numeric order, and a new entry fits in by its
			// number.
			result.Add(new domRunTimeEvent("0810", Strings.m0810short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0811", Strings.m0811short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0813", Strings.m0813short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0815", Strings.m0815short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0818", Strings.m0818short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0819", Strings.m0819short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0820", Strings.m0820short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0821", Strings.m0821short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0830", Strings.m0830short, domRunTimeEventArgumentType.NOARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0831", Strings.m0831short, domRunTimeEventArgumentType.NOARGUMENTNEEDED));
			// 0832 is the only entry marked MULTIPLEARGUMENTNEEDED.
			result.Add(new domRunTimeEvent("0832", Strings.m0832short, domRunTimeEventArgumentType.MULTIPLEARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0834", Strings.m0834short, domRunTimeEventArgumentType.ARGUMENTNEEDED));
			result.Add(new domRunTimeEvent("0836", Strings.m0836short, domRunTimeEventArgumentType.OPTIONALARGUMENTNEEDED));

			// Returns the filled list to the caller, who holds the only reference to this
			// instance.
			return result;
		}
	}
}
