/*
 * Stand-in for the Windows word breaker (Windows.Data.Text), which only Windows has: the members
 * that Segmenter calls, computed from the text and the .NET culture of the language. A word is a
 * run of letters or digits that may hold an apostrophe, a period or a comma between two of them;
 * a word that reads as a number in that culture gets one Number form in the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Windows.Data.Text
{
    public enum AlternateNormalizationFormat { NotNormalized, Number }

    public struct TextSegment {
        public uint StartPosition;
        public uint Length;
    }

    public sealed class AlternateWordForm {
        public string AlternateText { get; internal set; }
        public TextSegment SourceTextSegment { get; internal set; }
        public AlternateNormalizationFormat NormalizationFormat { get; internal set; }
    }

    public sealed class WordSegment {
        public string Text { get; internal set; }
        public TextSegment SourceTextSegment { get; internal set; }
        public IReadOnlyList<AlternateWordForm> AlternateForms { get; internal set; }
    }

    public sealed class WordsSegmenter {
        private static readonly Regex Word = new Regex(@"[\p{L}\p{N}]+(?:['.,][\p{L}\p{N}]+)*");
        private readonly CultureInfo culture = CultureInfo.InvariantCulture;

        public WordsSegmenter(string language) {
            try {
                culture = CultureInfo.GetCultureInfo(language, true);
            } catch (CultureNotFoundException) {
            }
            ResolvedLanguage = culture.Name.Length > 0 ? culture.Name : "und";
        }

        public string ResolvedLanguage { get; }

        public IReadOnlyList<WordSegment> GetTokens(string text) {
            List<WordSegment> words = new List<WordSegment>();
            foreach (Match match in Word.Matches(text)) {
                words.Add(Token(match));
            }
            return words;
        }

        public WordSegment GetTokenAt(string text, uint startIndex) {
            foreach (Match match in Word.Matches(text)) {
                if (match.Index + match.Length > startIndex) {
                    return Token(match);
                }
            }
            return null;
        }

        private WordSegment Token(Match match) {
            TextSegment segment = new TextSegment { StartPosition = (uint)match.Index, Length = (uint)match.Length };
            List<AlternateWordForm> forms = new List<AlternateWordForm>();
            if (decimal.TryParse(match.Value, NumberStyles.Number, culture, out decimal number)) {
                forms.Add(new AlternateWordForm { AlternateText = number.ToString(CultureInfo.InvariantCulture),
                    SourceTextSegment = segment, NormalizationFormat = AlternateNormalizationFormat.Number });
            }
            return new WordSegment { Text = match.Value, SourceTextSegment = segment, AlternateForms = forms };
        }
    }
}
