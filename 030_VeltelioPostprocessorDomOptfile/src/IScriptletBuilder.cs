namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Builds script source incrementally; read Result once building is done.
    /// </summary>
    public interface IScriptletBuilder
    {
        /// <summary>
        /// Appends a call statement.
        /// </summary>
        void AppendCall( string a_sCall );

        /// <summary>
        /// Appends response test code
        /// </summary>
        /// <param name="a_sId">Response id</param>
        /// <param name="a_bStandard">Standard/Custom</param>
        void AppendResponse( string a_sId, bool a_bStandard );

        /// <summary>
        /// Each Open call must be matched by its Close so the generated source stays balanced.
        /// </summary>
        void CloseFunction();

        /// <summary>
        /// Closes the branch opened by OpenIf, including any else parts.
        /// </summary>
        void CloseIf();

        /// <summary>
        /// Opens a new function definition
        /// </summary>
        /// <param name="a_sName">Function name</param>
        void OpenFunction( string a_sName );

        /// <summary>
        /// Valid only inside an open If.
        /// </summary>
        void OpenElse();

        /// <summary>
        /// Opens an else-if branch
        /// </summary>
        /// <param name="a_sCondition">Condition</param>
        void OpenElseIf( string a_sCondition);

        /// <summary>
        /// Opens an if branch
        /// </summary>
        /// <param name="a_sCondition">Condition</param>
        void OpenIf(string a_sCondition);

        /// <summary>
        /// Whole source of the file
        /// </summary>
        string Result { get; }

        /// <summary>
        /// Creates a binary expression
        /// </summary>
        /// <returns></returns>
        string GetBinaryExpression(string a_sFirst, string a_sOperator, string a_sSecond);

        /// <summary>
        /// Creates a binary expression
        /// </summary>
        /// <returns></returns>
        string GetBinaryExpressionForParam( string a_sId, string a_sOperator, string a_sSecond );

        /// <summary>
        /// Creates a check if string value is not empty
        /// </summary>
        /// <returns></returns>
        string GetCheckNotEmpty( string a_sExpression );

        /// <summary>
        /// Close a function without a value
        /// </summary>
        void Exit();

        /// <summary>
        /// Close a function
        /// </summary>
        /// <param name="a_sValue">value</param>
        void Exit( string a_sValue );

        /// <summary>
        /// Add a null variable declaration
        /// </summary>
        /// <param name="a_sName"></param>
        /// <returns></returns>
        void AppendDeclaration( string a_sName );

        /// <summary>
        /// Add variable declaration to the builder
        /// </summary>
        /// <param name="a_sName">variable name</param>
        /// <param name="a_sValue">value</param>
        /// <returns></returns>
        void AppendDeclaration(string a_sName, string a_sValue);

        /// <summary>
        /// Add variable assignment to the builder
        /// </summary>
        /// <param name="a_sName">variable name</param>
        /// <param name="a_sValue">value</param>
        /// <returns></returns>
        void AppendAssignment( string a_sName, string a_sValue );

        /// <summary>
        /// Add assignment to an object (and access trapping)
        /// </summary>
        /// <param name="a_sName">variable name</param>
        /// <param name="a_sValue">value</param>
        void AppendAssignmentToObject( string a_sName, string a_sValue );
    }
}
