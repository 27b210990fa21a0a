/*
 * Fills "[#name#]" placeholders in texts with values derived from a topic code and an
 * accommodation code. The constructor turns both codes into option models and stores their display
 * values under the keys "Thema" and "Unterkunft". ReplacePlaceholder then swaps each matching
 * placeholder in a text for its value.
 */
namespace JalreRex.PelnoVel.Kategorisierung.Service
{
    using Kategorisierung.Models;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Helperklasse für Verteilsysteme
    /// </summary>
    public class FragebogenHelper
    {
        public FragebogenHelper(string thema, string unterkunft)
        {
            OptionenThemaModel mThema = new OptionenThemaModel(thema);
            OptionenUnterkunftModel mUnterkunft = new OptionenUnterkunftModel(unterkunft);

            this.Placeholder = new Dictionary<string, string>();
            this.Placeholder.Add("Thema", mThema.Title);
            this.Placeholder.Add("Unterkunft", mUnterkunft.Report);
        }

        /// <summary>
        /// [#platzhalter#]
        /// </summary>
        public string ReplacePlaceholder(string src)
        {
            // Empty input gives null, not an empty string.
            if (string.IsNullOrEmpty(src)) return null;

            // Allows one whitespace character on each side of the name, as in "[# Thema #]".
            Regex pattern = new Regex(@"\[#\s?\w+\s?#\]", RegexOptions.IgnoreCase);
            MatchCollection matches = pattern.Matches(src);
            string buffer = src;
            string placeholder;
            foreach (Match match in matches)
            {                
                // Cuts off "[#" and "#]" and the optional space inside each: "[#Thema#]" and
                // "[# Thema #]" both give "Thema".
                placeholder = match.Value.Substring(2, match.Value.Length - 4).Trim();
                // The dictionary compares keys case-sensitively, so "[#thema#]" is left unchanged
                // despite IgnoreCase on the regex, and so is any unknown name.
                if (Placeholder.ContainsKey(placeholder))
                {
                    // String.Replace changes every occurrence, so a placeholder that is repeated
                    // in the text is fully replaced at its first match.
                    buffer = buffer.Replace(match.Value, Placeholder[placeholder]);
                }
            }

            return buffer;
                
        }

        private Dictionary<string, string> Placeholder { get; set; }
    }
}
