/*
 * Checks that CCalsazaSinData, given a one-station file from Soundings.Write, reports that
 * station's number and a K index equal to the hand computation from the Levels table.
 */
using System;
using Xunit;
using ZalneTix.CalsaZaData.ReadBasic;

namespace Tests
{
    public class LibraryReadTests
    {
        [Fact]
        public void KIndexOfADiamond5FileMatchesTheHandComputation()
        {
            // The station has no shift, so the 850, 700 and 500 hPa rows of Soundings.Levels are
            // used unchanged.
            string file = Soundings.Write(Soundings.NewFolder(), new DateTime(2024, 3, 15, 8, 0, 0), new Soundings.Station(54511, 116.47, 39.8));
            var data = new CCalsazaSinData();
            data.FileName = file;
            data.ReadFile();

            // K = T850 - T500 + Td850 - (T700 - Td700) = 20 + 8 + 17 - 8
            Assert.Equal("54511", data.StationData[0].Station_No);
            Assert.Equal(37, data.StationData[0].CenIndex.K, 3);
        }
    }
}
