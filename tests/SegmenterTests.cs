/*
 * Runs Segmenter on one English sentence holding a grouped decimal, a comma after a word and an
 * apostrophe, and checks the resolved language, the word texts, the flattened token data and the
 * accepted start indexes.
 */
using System;
using Xunit;

namespace pelvofen.WordsSegmentation.Tests
{
    public class SegmenterTests {
        private const string Text = "Pay 1,250.50 now, it's due";
        private readonly Segmenter segmenter = new Segmenter("en-us");

        [Fact]
        public void ResolvesTheLanguage() {
            // The lowercase "en-us" given above comes back in canonical casing.
            Assert.Equal("en-US", segmenter.ResolvedLanguage);
        }

        [Fact]
        public void GetWordsReturnsTheWordTexts() {
            Assert.Equal(new[] { "Pay", "1,250.50", "now", "it's", "due" }, segmenter.GetWords(Text));
        }

        [Fact]
        public void GetTokenDataFlattensEveryTokenWithItsForms() {
            object[] data = segmenter.GetTokenData(Text);
            Assert.Equal(new[] { "Pay", "1,250.50", "1250.50", "Number", "now", "it's", "due" }, data[0]);
            // Each token gives start, length and form count, then start and length per form:
            // "1,250.50" gives 4, 8, 1, then 4, 8 for its Number form.
            Assert.Equal(new[] { 0, 3, 0, 4, 8, 1, 4, 8, 13, 3, 0, 18, 4, 0, 23, 3, 0 }, data[1]);
        }

        [Fact]
        public void GetTokenAtDataReturnsTheTokenAfterTheIndex() {
            object[] data = segmenter.GetTokenAtData(Text, 3);
            Assert.Equal(new[] { "1,250.50", "1250.50", "Number" }, data[0]);
            Assert.Equal(new[] { 4, 8, 1, 4, 8 }, data[1]);
        }

        [Fact]
        public void GetTokenAtDataIsEmptyWithNoWordAtOrAfterTheIndex() {
            // Index Text.Length points at the appended period, which is no word.
            object[] data = segmenter.GetTokenAtData(Text + ".", Text.Length);
            Assert.Empty((string[])data[0]);
            Assert.Empty((int[])data[1]);
        }

        [Theory]
        [InlineData("due", -1)]
        [InlineData("due", 3)]
        [InlineData("", 0)]
        public void GetTokenAtDataRejectsAnIndexOutsideTheText(string text, int startIndex) {
            // An index must lie in [0, text length); 3 equals the length of "due".
            Assert.Throws<ArgumentOutOfRangeException>(() => segmenter.GetTokenAtData(text, startIndex));
        }
    }
}
