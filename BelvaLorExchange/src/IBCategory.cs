using System;
using System.Data;
using BelvaLor.Info;

namespace BelvaLor.Exchange
{
  /// <summary>
  /// One category row from the old database; a missing or unparseable parent becomes 0.
  /// </summary>
  internal class IBCategory : Info.Model
  {
    #region Member & Const
    /// <summary>
    /// GroupID
    /// </summary>
    public int GroupID;
    public string Name;
    public int ParentGroupID;
    public int IsDeleted;
    public string Description;
    #endregion

    #region Konstructor
    /// <summary>
    /// Creates a new instance of the BelvaLor.Exchange.IBCategory class
    /// </summary>
    /// <param name="row">Source data row</param>
    public IBCategory(DataRow row)
    {
      this.GroupID = Int32.Parse(row["gruppe_id"].ToString());
      this.Name = row["grupname"].ToString();

      // An empty name is replaced with a dated placeholder so the category still has a name.
      if (this.Name.Length == 0)
      {
        // if name of category is empty then build a new name
        this.Name = "Imported_" + DateTime.Now.ToShortDateString();
      }

      this.ParentGroupID = this.getParentGroupOrRoot(row["parent_id"]);
      this.IsDeleted = Int32.Parse(row["deleted"].ToString());
      this.Description = row["BEZEICHNUNG"].ToString();

    }
    #endregion

    #region Private - Calls
    private int getParentGroupOrRoot(Object obj)
    {
      int result = 0;

      try
      {
        // Null, DBNull and non-numeric values all map to 0 instead of throwing.
        if ((null == obj) || (obj == System.DBNull.Value))
        {
          result = 0;
        }
        else
        {
          result = Int32.Parse(obj.ToString());
        }
      }
      catch
      {
        result = 0;
      }
      return result;
    }
    #endregion
  }
}
