using System;
using BelvaLor.Info;
using Xunit;

namespace BelvaLorosition.Tests
{
	public class TimeTests
	{
		/// <summary>
		/// A year counts only once the birthday is reached. Someone born on a leap day completes
		/// the year on the last day of February in a common year.
		/// </summary>
		[Theory]
		[InlineData("1980-05-20", "2020-05-19", 39)]
		[InlineData("1980-05-20", "2020-05-20", 40)]
		[InlineData("1980-06-01", "2020-05-31", 39)]
		[InlineData("1980-04-30", "2020-05-01", 40)]
		[InlineData("1980-02-29", "2021-02-28", 40)]
		public void AgeCountsCompletedYears(string birth, string target, int age)
		{
			Assert.Equal(age, Time.GetAge(DateTime.Parse(birth), DateTime.Parse(target)));
		}

		[Fact]
		public void DaysBetweenIgnoreOrderAndTimeOfDay()
		{
			DateTime from = new DateTime(2024, 2, 27, 23, 0, 0);
			DateTime to = new DateTime(2024, 3, 1, 1, 0, 0);
			// Only calendar days count. Late evening to early morning across a leap day gives 3,
			// in either order.
			Assert.Equal(3, Time.GetDaysBetween(from, to));
			Assert.Equal(3, Time.GetDaysBetween(to, from));
		}

		/// <summary>
		/// With a factor of 15, 37 minutes is 7 past the half hour and rounds down to 30. 38 is 8
		/// past, more than half, and rounds up to 45.
		/// </summary>
		[Theory]
		[InlineData(37, 30)]
		[InlineData(38, 45)]
		public void TimeRoundsHalfUpToTheFactor(int minutes, int rounded)
		{
			Assert.Equal(rounded, Time.RoundTimeToMinutes(TimeSpan.FromMinutes(minutes), 15));
		}

		[Fact]
		public void BirthDateGivesTheAgeToday()
		{
			DateTime birth = Time.GetBirthDate(new DateTime(2000, 1, 1), 30);
			Assert.Equal(30, Time.GetAge(birth));
		}
	}
}
