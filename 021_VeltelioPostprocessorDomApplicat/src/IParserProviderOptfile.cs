namespace Veltelio.Postprocessor.Dom.Application
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents parser provider for optfile.
    /// </summary>
    public interface IParserProviderOptfile
    {
        #region methods

        /// <summary>
        /// Parses axis.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfAxis(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses block.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfBlock(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses block item.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfBlockItem(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses character subsitution.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfCharacterSubstitution(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses string variable.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfStringVariable(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses column.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfColumn(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses command.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfCommand(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses drilling parameter.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfDrillingParameter(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses format.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfFormat(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses group state.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfGroupState(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses parameter.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfParameter(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses run time event.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfRunTimeEvent(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses structure.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfStructure(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses table.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfTable(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses machine tool type.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfMtdType(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses text.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfText(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses help document.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfHelpDocument(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses help image.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfHelpImage(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses string.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfString(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses Boolean.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfBool(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses link.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfLink(IEnumerator<string> a_strings);

        /// <summary>
        /// Parses strings array.
        /// </summary>
        /// <param name="a_strings"> to be parsed values. </param>
        /// <returns> parsing result. </returns>
        object ParserOfStringsArray(IEnumerator<string> a_strings);

        #endregion
    }
}
