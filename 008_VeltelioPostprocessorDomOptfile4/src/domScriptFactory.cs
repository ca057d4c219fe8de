/*
 * Builds script-related objects: CreateListFromString makes a new domFunctionList with one
 * domFunction for each given name, in input order. CreateScript links a new domScript to the given
 * parameter and command lists and gives it the list from the inherited CreateList as its
 * functions.
 */
using System.Collections.Generic;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Description of class domScriptFactory.
    /// </summary>
    /// 
    public class domScriptFactory : domFactoryWithPrototypeList<domScriptFactory, domFunctionList>
    {
        #region Public Methods


        /// <summary>
        /// Instantiate a new domFunction.
        /// </summary>
        /// <param name="a_sName">The name</param>
        /// 
        public domFunction CreateFunction( string a_sName )
        {
            return new domFunction( a_sName );
        }

        public domFunctionList CreateListFromString( IEnumerable<string> a_functions )
        {
            domFunctionList newFunctions = new domFunctionList();
            foreach ( string functionName in a_functions )
            {
                newFunctions.Add( CreateFunction( functionName ) );
            }
            return newFunctions;
        }

        /// <summary>
        /// Create the script.
        /// </summary>
        public domScript CreateScript( domParameterList a_parameterList, domCommandList a_commandList )
        {
            // The initializer replaces the empty list made by the constructor and, through the
            // Functions setter, parents the new list to the script.
            return new domScript( a_parameterList, a_commandList ) { Functions = CreateList() };
        }

        #endregion Public Methods
    }
}
