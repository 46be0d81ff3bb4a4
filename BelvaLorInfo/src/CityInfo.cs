/*
 * Holds a country code with one postcode and city name. The country code comes from the caller,
 * while postcode and city are taken through ToString from the row's columns of those names.
 */
namespace BelvaLor.Info
{
	using System.Data;

	public class CityInfo : Model
	{
		private string _countryCode;
		private string _postcode;
		private string _city;

		public CityInfo(string countryCode, DataRow row)
		{
			_countryCode = countryCode;
			_postcode = row["postcode"].ToString();
			_city = row["city"].ToString();
		}

		public string CountryCode
		{
			get { return _countryCode; }
			set
			{
				_countryCode = value;
			}
		}

		public string Postcode
		{
			get
			{
				return _postcode;
			}

			set
			{
				_postcode = value;
			}
		}

		public string CityName
		{
			get { return _city; }
			set
			{
				_city = value;
			}
		}
	}
}
