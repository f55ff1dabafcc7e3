/*
 * Checks that a WeaveBasicObject survives Convert then ConvertBack with id, payload, sortindex and
 * modified intact, and that empty text gives no objects. It also checks that a response whose
 * modified is a JSON number, with no success list, yields NaN and no ids.
 */
using IxroVex.TormeraSync;
using Xunit;

namespace IxroVex.Tests
{
    public class WBOToJSONConverterTests
    {
        [Fact]
        public void ConverterReadsBackASingleObjectAndNothingFromEmptyText()
        {
            WBOToJSONConverter converter = new WBOToJSONConverter();
            WeaveBasicObject wbo = new WeaveBasicObject("a", "payload") { sortindex = 4, modified = 12.5 };
            WeaveBasicObject back = Assert.Single(converter.ConvertBack(converter.Convert(wbo)));
            Assert.Equal(("a", "payload", 4, 12.5), (back.id, back.payload, back.sortindex, back.modified));
            Assert.Empty(converter.ConvertBack(""));
        }

        [Fact]
        public void ResponseWithoutModifiedAsTextOrSuccessGivesNaNAndNoIds()
        {
            TormeraCloudResponse response = new TormeraCloudResponse("{\"modified\":1291929325.24}");
            Assert.True(double.IsNaN(response.Modified));
            Assert.Empty(response.Success);
        }
    }
}
