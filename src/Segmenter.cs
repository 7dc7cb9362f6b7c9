/*
 * Splits text with the operating system's word breaker and flattens the resulting tokens into
 * plain arrays. The engine is fixed per instance by the constructor and reused by every call.
 * GetWords returns only the word texts. GetTokenData and GetTokenAtData pass each token through
 * AppendToken, and each returns a string array and an int array that must be decoded together, in
 * step.
 */
using System;
using System.Collections.Generic;
using Windows.Data.Text;

namespace pelvofen.WordsSegmentation
{
    public sealed class Segmenter {
        private readonly WordsSegmenter engine;

        public Segmenter(string language) {
            engine = new WordsSegmenter(language);
        }

        public string ResolvedLanguage {
            get { return engine.ResolvedLanguage; }
        }

        public string[] GetWords(string text) {
            IReadOnlyList<WordSegment> words = engine.GetTokens(text);
            string[] result = new string[words.Count];
            for (int i = 0; i < words.Count; i++) {
                result[i] = words[i].Text ?? "";
            }
            return result;
        }

        public object[] GetTokenData(string text) {
            IReadOnlyList<WordSegment> words = engine.GetTokens(text);
            List<string> texts = new List<string>(words.Count);
            // The capacity covers the three ints every token adds; each alternate form adds two
            // more.
            List<int> numbers = new List<int>(words.Count * 3);
            for (int i = 0; i < words.Count; i++) {
                AppendToken(words[i], texts, numbers);
            }
            return new object[] { texts.ToArray(), numbers.ToArray() };
        }

        public object[] GetTokenAtData(string text, int startIndex) {
            // Checking before the uint cast rejects a negative index instead of letting it wrap.
            // An empty text always throws here.
            if (startIndex < 0 || startIndex >= text.Length) {
                throw new ArgumentOutOfRangeException("startIndex", "Index must be within the UTF-16 text length.");
            }

            List<string> texts = new List<string>();
            List<int> numbers = new List<int>();
            WordSegment word = engine.GetTokenAt(text, unchecked((uint)startIndex));
            // If there is no token at the position, both arrays stay empty.
            if (word != null) {
                AppendToken(word, texts, numbers);
            }
            return new object[] { texts.ToArray(), numbers.ToArray() };
        }

        /// <summary>
        /// Texts get the word, then each form's alternate text and format name. Numbers get start,
        /// length and form count, then each form's start and length. For example, a word at 4 of
        /// length 3 with one form adds three strings and the ints 4, 3, 1, s, l.
        /// </summary>
        private static void AppendToken(WordSegment word, List<string> texts, List<int> numbers) {
            TextSegment segment = word.SourceTextSegment;
            IReadOnlyList<AlternateWordForm> forms = word.AlternateForms;

            texts.Add(word.Text ?? "");
            numbers.Add(unchecked((int)segment.StartPosition));
            numbers.Add(unchecked((int)segment.Length));
            numbers.Add(forms.Count);

            for (int i = 0; i < forms.Count; i++) {
                AlternateWordForm form = forms[i];
                TextSegment formSegment = form.SourceTextSegment;
                texts.Add(form.AlternateText ?? "");
                texts.Add(form.NormalizationFormat.ToString());
                numbers.Add(unchecked((int)formSegment.StartPosition));
                numbers.Add(unchecked((int)formSegment.Length));
            }
        }
    }
}
