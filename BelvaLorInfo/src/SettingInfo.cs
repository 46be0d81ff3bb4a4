/*
 * Holds one named setting read from a row with the columns settingName, settingValue and
 * description. Values are taken with ToString, so a DBNull field becomes an empty string, and all
 * three properties are read-only.
 */
using System.Data;

namespace BelvaLor.Info
{
    /// <summary>
    /// Summary description for SettingInfo.
    /// </summary>
    public class SettingInfo : Model
    {
        private string _name;
        private string _value;
        private string _description;

        public SettingInfo(DataRow row)
        {
            this._name = row["settingName"].ToString();
            this._value = row["settingValue"].ToString();
            this._description = row["description"].ToString();

        }

        public string Name
        {
            get { return _name; }
        }

        public string Value
        {
            get { return _value; }
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
