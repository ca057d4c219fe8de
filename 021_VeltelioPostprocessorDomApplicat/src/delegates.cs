namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Represents delegate for prompter of function that will be removed.
    /// </summary>
    /// <param name="a_functionName"> function name to be removed. </param>
    /// <param name="a_firstTime"> whether this is first time removal of this function (for this application instance). </param>
    /// <returns> remove function; if false, link is kept. </returns>
    public delegate bool PromptRemoveFunctionDelegate(string a_functionName, bool a_firstTime);
}
