using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Description of class domTableFactory.
    /// </summary>
    /// 
    public class domTableFactory : domFactoryWithPrototypeList<domTableFactory, domTableList>
    {
        #region Public Methods


        /// <summary>
        /// Instantiate a new domColumnList.
        /// </summary>
        public domColumnList CreateColumnList()
        {
            // The new list is empty and has no parent until it is assigned to a table.
            return new domColumnList();
        }


        /// <summary>
        /// Instantiate a new domColumn.
        /// </summary>
        public domColumn CreateColumn( domParameterBase a_parameter )
        {
            return new domColumn( a_parameter );
        }


        /// <summary>
        /// Create a new <c>domTable</c>
        /// </summary>
        /// <param name="a_sId">The ID for the new domTable.</param> 
        /// <param name="a_sName">The name for the new domTable.</param> 
        /// <param name="a_tableType">the <c>eTableType</c> of the table</param> 
        /// <returns>A <c>domTable</c></returns>
        /// 
        public domTable CreateTable( string a_sId, string a_sName, eTableType a_tableType )
        {
            // create new table with empty list
            return CreateTable( a_sId, a_sName, a_tableType, domFactory<domTableFactory>.Instance.CreateColumnList() );
        }

        /// <summary>
        /// Create a new <c>domTable</c>
        /// </summary>
        /// <param name="a_sId">The ID for the new domTable.</param> 
        /// <param name="a_sName">The name for the new domTable.</param> 
        /// <param name="a_tableType">the <c>eTableType</c> of the table</param> 
        /// <param name="a_itemList">A complete set of columns to include in this
        /// table</param>
        /// <returns>A <c>domTable</c></returns>
        /// 
        public domTable CreateTable( string a_sId, string a_sName, eTableType a_tableType, domColumnList a_itemList )
        {
            // Columns is set before Type, so listeners get the column change notification first.
            // Setting both through properties parents the list to the new table.
            return new domTable( a_sId, a_sName ) { Columns = a_itemList, Type = a_tableType };
        }
        #endregion Public Methods
    }
}
