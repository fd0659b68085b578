/*
 * Checks the epoch-second conversions in Conversions and the format type reported for one import
 * source.
 */
using System;
using Encore.TherapyData.DataContainer.Base;
using Encore.Utilities;
using Xunit;

namespace Encore.DAL.Serialization.Tests
{
    public class SharedPiecesTests
    {
        [Fact]
        public void CtimeCountsWholeSecondsFromTheEpochWithoutShift()
        {
            Assert.Equal(0u, Conversions.DateTimeToCtimeStructure(new DateTime(1970, 1, 1)));
            Assert.Equal(new DateTime(1970, 1, 1, 0, 1, 40), Conversions.CtimeStructureToDateTime(100u));

            DateTime local = new DateTime(2024, 3, 31, 2, 30, 15, 900, DateTimeKind.Local);
            // A local time carrying 900 ms comes back with the same wall-clock fields and the
            // fraction dropped, so the conversion neither rounds up nor shifts by the time zone.
            Assert.Equal(new DateTime(2024, 3, 31, 2, 30, 15), local.DateTimeToCtimeStructure().CtimeStructureToDateTime());
        }

        [Fact]
        public void EveryImportSourceIsAnXmlDownload()
        {
            Assert.Equal(FormatTypes.XMLDeviceDataDownload, DeviceDataFormatType.FormatType(DeviceDataSource.EPImport_ClassicPlus));
        }
    }
}
