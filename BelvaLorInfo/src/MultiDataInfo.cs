/*
 * Carries one measurement's readings for six groups, Rarb, Rala, Lbrb, Lalb, Ralb and Larb. Each
 * group has Rz, Xc and Pa values at 2, 5, 50, 80 and 100. It also holds RzhHand, RzhFoot and the
 * person's name, first name, gender, age, height and weight. The DataRow constructor fills the Rz
 * and Xc values, RzhHand, RzhFoot and the personal fields from columns named like the properties.
 * It reads numbers through getValue and text through getValueAsString. Both helpers turn an absent
 * column into 0 or an empty string, so a row lacking some columns still fills the object; only
 * measure_fk and gender are read without that fallback.
 */
using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// MultiDataInfo の概要の説明です。
	/// </summary>
	public class MultiDataInfo
	{
		/// <summary>
		/// Read directly from the row, so a row without a measure_fk column throws
		/// ArgumentException out of the constructor.
		/// </summary>
		public Guid MeasureFK { get; set; }

        /// <summary>
        /// Every group repeats the same fifteen properties, named group, then Rz, Xc or Pa, then
        /// the number, for example RarbXc50.
        /// </summary>
        public double RarbRz2 { get; set; }
        public double RarbXc2 { get; set; }
        public double RarbPa2 { get; set; }
        public double RarbRz5 { get; set; }
        public double RarbXc5 { get; set; }
        public double RarbPa5 { get; set; }
        public double RarbRz50 { get; set; }
        public double RarbXc50 { get; set; }
        public double RarbPa50 { get; set; }
        public double RarbRz80 { get; set; }
        public double RarbXc80 { get; set; }
        public double RarbPa80 { get; set; }
        public double RarbRz100 { get; set; }
        public double RarbXc100 { get; set; }
        public double RarbPa100 { get; set; }

        public double RalaRz2 { get; set; }
        public double RalaXc2 { get; set; }
        public double RalaPa2 { get; set; }
        public double RalaRz5 { get; set; }
        public double RalaXc5 { get; set; }
        public double RalaPa5 { get; set; }
        public double RalaRz50 { get; set; }
        public double RalaXc50 { get; set; }
        public double RalaPa50 { get; set; }
        public double RalaRz80 { get; set; }
        public double RalaXc80 { get; set; }
        public double RalaPa80 { get; set; }
        public double RalaRz100 { get; set; }
        public double RalaXc100 { get; set; }
        public double RalaPa100 { get; set; }

        public double LbrbRz2 { get; set; }
        public double LbrbXc2 { get; set; }
        public double LbrbPa2 { get; set; }
        public double LbrbRz5 { get; set; }
        public double LbrbXc5 { get; set; }
        public double LbrbPa5 { get; set; }
        public double LbrbRz50 { get; set; }
        public double LbrbXc50 { get; set; }
        public double LbrbPa50 { get; set; }
        public double LbrbRz80 { get; set; }
        public double LbrbXc80 { get; set; }
        public double LbrbPa80 { get; set; }
        public double LbrbRz100 { get; set; }
        public double LbrbXc100 { get; set; }
        public double LbrbPa100 { get; set; }

        public double LalbRz2 { get; set; }
        public double LalbXc2 { get; set; }
        public double LalbPa2 { get; set; }
        public double LalbRz5 { get; set; }
        public double LalbXc5 { get; set; }
        public double LalbPa5 { get; set; }
        public double LalbRz50 { get; set; }
        public double LalbXc50 { get; set; }
        public double LalbPa50 { get; set; }
        public double LalbRz80 { get; set; }
        public double LalbXc80 { get; set; }
        public double LalbPa80 { get; set; }
        public double LalbRz100 { get; set; }
        public double LalbXc100 { get; set; }
        public double LalbPa100 { get; set; }

        public double RalbRz2 { get; set; }
        public double RalbXc2 { get; set; }
        public double RalbPa2 { get; set; }
        public double RalbRz5 { get; set; }
        public double RalbXc5 { get; set; }
        public double RalbPa5 { get; set; }
        public double RalbRz50 { get; set; }
        public double RalbXc50 { get; set; }
        public double RalbPa50 { get; set; }
        public double RalbRz80 { get; set; }
        public double RalbXc80 { get; set; }
        public double RalbPa80 { get; set; }
        public double RalbRz100 { get; set; }
        public double RalbXc100 { get; set; }
        public double RalbPa100 { get; set; }

        public double LarbRz2 { get; set; }
        public double LarbXc2 { get; set; }
        public double LarbPa2 { get; set; }
        public double LarbRz5 { get; set; }
        public double LarbXc5 { get; set; }
        public double LarbPa5 { get; set; }
        public double LarbRz50 { get; set; }
        public double LarbXc50 { get; set; }
        public double LarbPa50 { get; set; }
        public double LarbRz80 { get; set; }
        public double LarbXc80 { get; set; }
        public double LarbPa80 { get; set; }
        public double LarbRz100 { get; set; }
        public double LarbXc100 { get; set; }
        public double LarbPa100 { get; set; }

	    /// <summary>
	    /// Two single values outside the group pattern, read from the columns RzhHand and RzhFoot.
	    /// </summary>
	    public double RzhHand { get; set; }
        public double RzhFoot { get; set; }



        /// <summary>
        /// Name and Firstname are never null after the DataRow constructor, since getValueAsString
        /// maps both DBNull and an absent column to an empty string.
        /// </summary>
        public string Name { get; set; }
        public string Firstname { get; set; }
        public SexEnum Gender { get; set; }
        public int Age { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Weight keeps its fraction, unlike Age and Height, which are truncated to int when read
        /// from a row.
        /// </summary>
        public double Weight { get; set; }


		public MultiDataInfo() {}


		/// <summary>
		/// Expects columns named like the properties, for example RarbRz2, with the personal fields
		/// under name, firstname, gender, age, height and weight.
		/// </summary>
		public MultiDataInfo(DataRow row) 
		{
			MeasureFK = Converter.ToGuid(row["measure_fk"]);
            RarbRz2 = getValue(row, "RarbRz2");
            RarbXc2 = getValue(row, "RarbXc2");
            RarbRz5 = getValue(row, "RarbRz5");
            RarbXc5 = getValue(row, "RarbXc5");
            RarbRz50 = getValue(row, "RarbRz50");
            RarbXc50 = getValue(row, "RarbXc50");
            RarbRz80 = getValue(row, "RarbRz80");
            RarbXc80 = getValue(row, "RarbXc80");
            RarbRz100 = getValue(row, "RarbRz100");
            RarbXc100 = getValue(row, "RarbXc100");

            RalaRz2 = getValue(row, "RalaRz2");
            RalaXc2 = getValue(row, "RalaXc2");
            RalaRz5 = getValue(row, "RalaRz5");
            RalaXc5 = getValue(row, "RalaXc5");
            RalaRz50 = getValue(row, "RalaRz50");
            RalaXc50 = getValue(row, "RalaXc50");
            RalaRz80 = getValue(row, "RalaRz80");
            RalaXc80 = getValue(row, "RalaXc80");
            RalaRz100 = getValue(row, "RalaRz100");
            RalaXc100 = getValue(row, "RalaXc100");

            LbrbRz2 = getValue(row, "LbrbRz2");
            LbrbXc2 = getValue(row, "LbrbXc2");
            LbrbRz5 = getValue(row, "LbrbRz5");
            LbrbXc5 = getValue(row, "LbrbXc5");
            LbrbRz50 = getValue(row, "LbrbRz50");
            LbrbXc50 = getValue(row, "LbrbXc50");
            LbrbRz80 = getValue(row, "LbrbRz80");
            LbrbXc80 = getValue(row, "LbrbXc80");
            LbrbRz100 = getValue(row, "LbrbRz100");
            LbrbXc100 = getValue(row, "LbrbXc100");

            LalbRz2 = getValue(row, "LalbRz2");
            LalbXc2 = getValue(row, "LalbXc2");
            LalbRz5 = getValue(row, "LalbRz5");
            LalbXc5 = getValue(row, "LalbXc5");
            LalbRz50 = getValue(row, "LalbRz50");
            LalbXc50 = getValue(row, "LalbXc50");
            LalbRz80 = getValue(row, "LalbRz80");
            LalbXc80 = getValue(row, "LalbXc80");
            LalbRz100 = getValue(row, "LalbRz100");
            LalbXc100 = getValue(row, "LalbXc100");

            RalbRz2 = getValue(row, "RalbRz2");
            RalbXc2 = getValue(row, "RalbXc2");
            RalbRz5 = getValue(row, "RalbRz5");
            RalbXc5 = getValue(row, "RalbXc5");
            RalbRz50 = getValue(row, "RalbRz50");
            RalbXc50 = getValue(row, "RalbXc50");
            RalbRz80 = getValue(row, "RalbRz80");
            RalbXc80 = getValue(row, "RalbXc80");
            RalbRz100 = getValue(row, "RalbRz100");
            RalbXc100 = getValue(row, "RalbXc100");

            LarbRz2 = getValue(row, "LarbRz2");
            LarbXc2 = getValue(row, "LarbXc2");
            LarbRz5 = getValue(row, "LarbRz5");
            LarbXc5 = getValue(row, "LarbXc5");
            LarbRz50 = getValue(row, "LarbRz50");
            LarbXc50 = getValue(row, "LarbXc50");
            LarbRz80 = getValue(row, "LarbRz80");
            LarbXc80 = getValue(row, "LarbXc80");
            LarbRz100 = getValue(row, "LarbRz100");
            LarbXc100 = getValue(row, "LarbXc100");

            RzhHand = getValue(row, "RzhHand");
            RzhFoot = getValue(row, "RzhFoot");

            Name = getValueAsString(row, "name");
            Firstname = getValueAsString(row, "firstname");
            // Only the exact text "M" maps to Male; anything else maps to Female, including "m",
            // "F", an empty value and DBNull, whose ToString is empty.
            Gender = (row["gender"].ToString() == "M") ? SexEnum.Male : SexEnum.Female;
            // getValue returns a double, and the cast drops the fraction toward zero: a stored
            // 172.9 becomes 172, and an absent age column gives 0.
            Age = (int) getValue(row, "age");
            Height = (int) getValue(row, "height");
            Weight = getValue(row, "weight");

		}


        private double getValue(DataRow row, string column)
        {
            double val = 0;
            try
            {
                val = Converter.ToDouble(row[column]);
            }
            catch (ArgumentException)
            {
                val = 0;
            }

            return val;
        }

        /// <summary>
        /// Returns an empty string both for DBNull and for an absent column. Any other value is
        /// cast to string, so a column holding a number or a date throws InvalidCastException,
        /// which is not caught here.
        /// </summary>
        private string getValueAsString(DataRow row, string column)
        {
            string val = String.Empty;
            try
            {
                val = row[column] == DBNull.Value ? String.Empty : (string)row[column];
            }
            catch (ArgumentException)
            {
                val = String.Empty;
            }

            return val;
        }
	}
}
