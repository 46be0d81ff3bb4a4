/*
 * Reads and writes rows of the Category table through OleDbHelper, using the shared connection
 * string from ProviderHelper. The two list queries skip rows whose deleted column is nonzero and
 * sort by categoryname, while Get by key ignores that flag. Create and Update build their
 * parameters with the same GetParametersByEntity, so one parameter order has to fit both the
 * insert and the update statement. Rows are turned into CategoryInfo objects by
 * BuildDataObjectFromRawData. That method and GetParametersByEntity are virtual, so a subclass can
 * change the mapping in either direction.
 */
using System;
using System.Data;
using System.Data.OleDb;

using BelvaLor.DataAccess;

using BelvaLor.Info;
using BelvaLor.Data.OleDb;

namespace BelvaLor.Data.OleDb
{
	/// <summary>
	/// Provides methods for managing Category
	/// </summary>
    public class CategoryDataProvider : ICategoryDataProvider
	{
        #region CommandText
        /// <summary>
        /// Both list queries return only rows with deleted = 0, in ascending categoryname order, so
        /// a category marked deleted disappears from every list.
        /// </summary>
        private static readonly string selectCommandText = "SELECT * FROM Category WHERE deleted = 0 ORDER BY categoryname";
        private static readonly string selectByParentIdCommandText = "SELECT * FROM Category WHERE deleted = 0 AND parentcategory_fk = @parentcategory_fkey ORDER BY categoryname";
        /// <summary>
        /// This query has no deleted filter, unlike the list queries, so Get still finds a category
        /// that has been marked deleted.
        /// </summary>
        private static readonly string selectByIdCommandText = "SELECT * FROM Category WHERE category_pk = @category_key";
        /// <summary>
        /// category_pk is the last placeholder here and also the last one in the update, where it
        /// sits in the WHERE clause; GetParametersByEntity puts the key parameter at the end for
        /// both.
        /// </summary>
        private static readonly string insertCommandText = "INSERT INTO Category ( categoryname, parentcategory_fk, flags, description, import_ref, deleted, is_analysegroup, changed_at, category_pk ) VALUES (  @categoryname, @parentcategory_fkey, @flags, @description, @import_ref, @deleted, @is_analysegroup, @changed_at, @category_key)";
        private static readonly string updateCommandText = "UPDATE Category SET categoryname = @categoryname, parentcategory_fk = @parentcategory_fkey, flags = @flags, description = @description, import_ref = @import_ref, deleted = @deleted, is_analysegroup = @is_analysegroup, changed_at = @changed_at WHERE category_pk = @category_key";
        #endregion
        
        #region Create methods
        public void Create( CategoryInfo categoryInfo )
        {
            // The key is taken as it stands from categoryInfo.Category_PK; nothing here generates
            // one.
            OleDbHelper.ExecuteNonQuery(ProviderHelper.ConnectionString, CommandType.Text, insertCommandText, GetParametersByEntity(categoryInfo));
        }
        #endregion

        #region Retreive methods

        public CategoryInfo Get( System.Guid id )
        {
            CategoryInfo retValue = null;

            using( OleDbDataReader reader = OleDbHelper.ExecuteReader( ProviderHelper.ConnectionString, CommandType.Text, selectByIdCommandText, new OleDbParameter("@category_key", id)))
            {
                // Only the first matching row is read; when no row has that key, Get returns null
                // rather than throwing.
                if(reader.Read())
                {
                    retValue = BuildDataObjectFromRawData( reader );
                }
                reader.Close();
            }
            return retValue;
        }

        public CategoryCollection List()
        {
            CategoryCollection retValue = new CategoryCollection();

            using( OleDbDataReader reader = OleDbHelper.ExecuteReader( ProviderHelper.ConnectionString, CommandType.Text, selectCommandText ) )
            {
                while( reader.Read() )
                {
                    retValue.Add( BuildDataObjectFromRawData( reader ) );
                }
                reader.Close();
            }
            return retValue;
        }

        /// <summary>
        /// Returns only the direct children of parentId that are not deleted; an unknown parentId
        /// yields an empty collection.
        /// </summary>
        public CategoryCollection List(Guid parentId)
        {
            CategoryCollection retValue = new CategoryCollection();

            using( OleDbDataReader reader = OleDbHelper.ExecuteReader( ProviderHelper.ConnectionString, CommandType.Text, selectByParentIdCommandText, new OleDbParameter( "@parentcategory_fkey", parentId) ) )
            {
                while( reader.Read() )
                {
                    retValue.Add( BuildDataObjectFromRawData( reader ) );
                }
                reader.Close();
            }
            return retValue;
        }

        public DataTable ListAsTable()
        {
            // Same rows and order as List(), but returned as the first table of the dataset with
            // raw columns instead of CategoryInfo objects.
            return OleDbHelper.ExecuteDataset(ProviderHelper.ConnectionString, CommandType.Text, selectCommandText).Tables[0];
        }

        #endregion
        
        #region Update methods

        public void Update( CategoryInfo categoryInfo )
        {
            OleDbHelper.ExecuteDataset(ProviderHelper.ConnectionString, CommandType.Text, updateCommandText, GetParametersByEntity(categoryInfo));
        }

        #endregion

        #region Delete methods

        public void  Delete( CategoryInfo categoryInfo )
        {
            // Every call throws. The list queries hide rows whose deleted column is set, and
            // Update writes that column from Deleted, so that is the path that removes a category
            // from lists.
            throw new NotImplementedException( "Code wurde nicht generiert, da Delete ein Update des Status auslösen sollte." );
        }

        #endregion

        #region protected virtual methods
        protected virtual CategoryInfo BuildDataObjectFromRawData( IDataRecord raw )
        {
            return new CategoryInfo( raw );
            
        }

        /// <summary>
        /// The OLE DB provider binds these parameters by position, not by name, so the array order
        /// must follow the placeholder order of insertCommandText and updateCommandText; that is
        /// why p6, the key, is placed last.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity( CategoryInfo item )
        {
            var p1 = new OleDbParameter( "@categoryname", item.Name );
            var p2 = new OleDbParameter( "@parentcategory_fkey", item.ParentCategory_FK);
            var p3 = new OleDbParameter( "@flags", item.Flags);
            var p4 = new OleDbParameter( "@description", item.Description);
            var p5 = new OleDbParameter( "@import_ref", item.Import_ref);
            var p7 = new OleDbParameter( "@deleted", item.Deleted);
            var p8 = new OleDbParameter( "@is_analysegroup", item.IsAnalyseGroup);
            // Typed explicitly as OleDbType.Date, so Changed_at is sent as a date instead of the
            // type inferred from its value.
            var p9 = new OleDbParameter( "@changed_at", OleDbType.Date )
            {
                Value = item.Changed_at
            };

            var p6 = new OleDbParameter( "@category_key", item.Category_PK);
            return new[] { p1, p2, p3, p4, p5, p7, p8, p9, p6 };
        }
        #endregion

    }
}
