using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BelsaTra.ArtistBrowser
{
    /// <summary>
    /// Compares names by their fuzzy form: lower case, accents dropped, punctuation dropped and
    /// runs of blanks joined, so "Beyoncé!" and "beyonce" are equal.
    /// </summary>
    public class FuzzyStringComparer : IComparer<string>
    {
        #region members
        private readonly string fuzzyText;
        #endregion

        public FuzzyStringComparer()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Keeps the fuzzy form of the given text.
        /// </summary>
        public FuzzyStringComparer(string text)
        {
            this.fuzzyText = ToFuzzy(text);
        }

        /// <summary>
        /// The fuzzy form of the text given to the constructor; empty when nothing is left.
        /// </summary>
        public string FuzzyText
        {
            get { return this.fuzzyText; }
        }

        /// <summary>
        /// Orders two names by their fuzzy forms.
        /// </summary>
        public int Compare(string x, string y)
        {
            return string.CompareOrdinal(ToFuzzy(x), ToFuzzy(y));
        }

        private static string ToFuzzy(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder(text.Length);
            bool blank = false;
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                {
                    continue;
                }
                if (char.IsLetterOrDigit(c))
                {
                    if (blank && builder.Length > 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(char.ToLowerInvariant(c));
                    blank = false;
                }
                else if (char.IsWhiteSpace(c))
                {
                    blank = true;
                }
            }
            return builder.ToString();
        }
    }
}
