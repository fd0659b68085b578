/*
 * Checks the enum type converters returned by TypeDescriptor. A member with a resource entry must
 * show its resource text, and that text must convert back to the member. A member without an entry
 * must fall back to its name in both directions.
 */
using System.ComponentModel;
using Encore.DataContainers;
using Xunit;

namespace Encore.DAL.Serialization.Tests
{
    public class LocalizedNamesTests
    {
        [Fact]
        public void AValueShowsItsResourceTextAndTheTextReadsBack()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(TherapyModes));

            string text = converter.ConvertToString(TherapyModes.AutoCPAPwithCFlex);

            Assert.Equal("Auto CPAP with C-Flex", text);
            Assert.Equal(TherapyModes.AutoCPAPwithCFlex, converter.ConvertFromString(text));
            // A second enum type is checked so the behaviour is not shown only for TherapyModes.
            Assert.Equal("Ventilator Therapy Download 2", TypeDescriptor.GetConverter(typeof(InteractionTypes)).ConvertToString(InteractionTypes.VentilatorTherapyDownload2));
        }

        [Fact]
        public void AMemberWithoutAnEntryShowsItsName()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(TherapyModes));

            Assert.Equal("SwithAVAPS", converter.ConvertToString(TherapyModes.SwithAVAPS));
            Assert.Equal(TherapyModes.SwithAVAPS, converter.ConvertFromString("SwithAVAPS"));
        }
    }
}
