/*
 * Checks the Utility date helpers: GetFormatedDate reads day-first dates with / or - and gives
 * default(DateTime) for an impossible date rather than throwing, GetDateInddMMyyyy turns
 * yyyy-MM-dd into dd-MM-yyyy, IsValidDate accepts dd-MM-yyyy HH:mm:ss and rejects null, and
 * IsValidXmlDate accepts only plain yyyy-MM-dd.
 */
using System;
using SolroNor;
using Xunit;

namespace BackEnd.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void DatesAreConverted()
        {
            Assert.Equal(new DateTime(2024, 3, 5), Utility.GetFormatedDate("05/03/2024"));
            Assert.Equal(new DateTime(2024, 3, 5), Utility.GetFormatedDate("05-03-2024"));
            Assert.Equal(default(DateTime), Utility.GetFormatedDate("31/02/2024"));
            Assert.Equal("05-03-2024", Utility.GetDateInddMMyyyy("2024-03-05"));
        }

        [Fact]
        public void DatesAreChecked()
        {
            Assert.True(Utility.IsValidDate("05-03-2024 13:45:10"));
            Assert.False(Utility.IsValidDate("2024-03-05"));
            Assert.False(Utility.IsValidDate(null));
            Assert.True(Utility.IsValidXmlDate("2024-03-05"));
            Assert.False(Utility.IsValidXmlDate("2024-03-05T10:00"));
            Assert.False(Utility.IsValidXmlDate("05-03-2024"));
        }
    }
}
