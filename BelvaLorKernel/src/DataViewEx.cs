using System.Data;

namespace BelvaLor.Kernel
{
    public class DataViewEx:DataView
    {
        public DataViewEx()
            : base()
        { }
        public DataViewEx(DataTable table) : base(table)
        { }
        public DataViewEx(DataTable table, string RowFilter, string Sort, DataViewRowState RowState) : base(table,RowFilter,Sort,RowState)
        { }
        
 
        #region ToTable()

        /// <summary>
        /// Creates and returns a new DataTable based on rows in an existing DataView.
        /// </summary>
        /// <returns>A new DataTable.</returns>
        public new  DataTable ToTable()
        {
            return ToTable(false, null);
        }
        #endregion
        #region ToTable(distinct, columnNames)
        /// <summary>
        /// Creates and returns a new DataTable based on rows in an existing DataView.
        /// </summary>
        /// <param name="isDistinct">A flag to determine returning rows. 
        /// true: returned DataTable contains no duplicate rows based on all columns of converted DataView.
        /// false: returned DataTable contains all rows of converted DataView.
        /// </param>
        /// <param name="columnNames">A string array which contains DataColumn names of DataView.
        /// New DataTable is constructed based on specified columns of DataView.</param>
        /// <returns>In success, new DataTable; if the view is empty, null.</returns>
        public  DataTable ToTable(bool isDistinct, string[] columnNames)
        {
            // An empty view yields null rather than an empty table, so callers must check for
            // null.
            int count = this.Count;
            if (count == 0) return null;

            int totalColumns = this.Table.Columns.Count;
            int selectedColumns = totalColumns;
            // With no column list every source column is exported in its original order.
            if (columnNames != null){
                selectedColumns = columnNames.Length;
            }

            string[] sourceColumnNames = new string[totalColumns];      //Store the source column names
            for (int i = 0; i < totalColumns; i++) {
                sourceColumnNames[i] = this.Table.Columns[i].ColumnName;
            }

            //The array indicating which column of original DataTable should be exported.
            bool[] isExported = new bool[totalColumns];
            //The array indicating the ordinal of column to be exported. This is useful to rearrange the order of columns..
            int[] columnIndex = new int[selectedColumns];
            //The array indicating the new ordinal of exported columns.
            int[] dvIndex = new int[selectedColumns];

            if (columnNames != null){
                 for (int k = 0; k < columnNames.Length; k++){
                    // Any unknown name aborts the whole copy before a table is built.
                    if (this.Table.Columns.Contains(columnNames[k])){
                        int index = this.Table.Columns.IndexOf(columnNames[k]);
                        columnIndex[k] = index;
                        isExported[index] = true;
                    }
                    else
                    {
                        throw new System.ArgumentException("Column does not exist in base table");
                    }
                }
            }else{
                for (int k = 0; k < totalColumns; k++)
                {
                    columnIndex[k] = k;
                    dvIndex[k] = k;
                    isExported[k] = true;
                }
            }

            //Copy table schema.
            DataTable newTable =  Table.Clone();

            //Remove columns. If specific columns are specified, only these columns are maintained.
            if (columnNames != null){
                // Unexported columns are dropped from the cloned schema, so the remaining ordinals
                // shift and must be looked up again below.
                for (int i = 0; i < totalColumns; i++){
                    if (!isExported[i])
                        newTable.Columns.Remove(sourceColumnNames[i]);
                }

                //Rearrange the column index
                for (int k = 0; k < columnNames.Length; k++){
                    // The clone keeps source order, so a requested order such as {"B","A"} maps to
                    // new ordinals {1,0}, letting callers reorder columns.
                    int index = newTable.Columns.IndexOf(columnNames[k]);
                    dvIndex[k] = index;
                }
            }

            //Maintain a hashtable to store the distinct values of temp table.
            //Key of hashtable is the combination values of the exported columns.
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            System.Collections.Hashtable columnValue = new System.Collections.Hashtable();

            //Add the data to new table from origianl data table.
            for (int i = 0; i < count; i++){
                DataRow dataRow = newTable.NewRow();
                if (isDistinct)
                {
                    // The key buffer is reused per row and must be emptied before each new row.
                    strBuilder.Remove(0, strBuilder.Length);       //Clear the buffer
                }

                for (int j = 0; j < columnIndex.Length; j++){
                    object value = this[i][columnIndex[j]];

                    //Append column value to buffer. 
                    if (isDistinct && value != null)
                    {
                        string text = value.ToString();
                        strBuilder.Append(text.Length).Append(':').Append(text);
                    }
                    dataRow[dvIndex[j]] = value;
                }

                //The source view is not checked for sorting, so the whole result dataTable
                //is checked for duplicate rows based on all exported columns.
                if (isDistinct)
                {
                    string key = strBuilder.ToString();
                    // The first occurrence wins; later rows with an equal key are dropped,
                    // whatever their position in the view.
                    if (!columnValue.ContainsKey(key))
                    {
                        columnValue.Add(key, null);
                        newTable.Rows.Add(dataRow);
                    }
                }else{
                    newTable.Rows.Add(dataRow);
                }
            }
            DataTable retVal = newTable;
            return retVal;
        }
        #endregion
    }
}
