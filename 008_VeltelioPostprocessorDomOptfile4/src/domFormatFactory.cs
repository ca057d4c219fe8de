using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
/// <summary>   Format factory. </summary>
public class domFormatFactory: domFactoryWithPrototypeList<domFormatFactory,domFormatList>
{
        /// <summary>   Default constructor. </summary>
        public domFormatFactory()
        {
        }

        /// <summary>   Creates the prototype list. </summary>
        ///
        /// <returns>   List of factory default prototypes. </returns>
        public override domFormatList CreatePrototypes()
        {
                // The factory list always holds exactly one prototype, the default format with id
                // "0".
                domFormatList list = CreateEmptyList();
                list.Add(CreateFormatByDefault());
                return list;
        }

        /// <summary>   Creates an instance of domFormat. </summary>
        ///
        /// <param name="a_sId">    The identifier. </param>
        /// <param name="a_sName">  The name. </param>
        ///
        /// <returns>   The new format. </returns>
        public domFormat CreateFormat(string a_sId, string a_sName)
        {
                return new domFormat(a_sId, a_sName);
        }

        /// <summary>   Creates format by default. </summary>
        ///
        /// <returns>   A domFormat. </returns>
        public domFormat CreateFormatByDefault()
        {
                // Every call returns a new object, so all default formats share the id "0"; a list
                // keyed by id can hold only one of them.
                return CreateFormat("0", "Default format");
        }
}
}
