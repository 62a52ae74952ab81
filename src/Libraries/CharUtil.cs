/*
 * Classifies single characters by Unicode category for text scanning. It has three checks: space
 * separators, end-of-paragraph marks (line feed, carriage return or paragraph separator) and word
 * characters. Each method is a stateless check on one char.
 */
using System.Globalization;

namespace Got.Libraries
{
    // ********************************************************************
    /// <summary>
    /// Character utility class
    /// </summary>
    public static class CharUtil
    {
        // -------------------------------------------------------------------
        public static bool IsSpaceSeparator( char ch )
        {
            // Only category Zs counts, so a tab is not a space separator here, but the no-break
            // space U+00A0 is.
            return char.GetUnicodeCategory(ch) == UnicodeCategory.SpaceSeparator;
        }



        // -------------------------------------------------------------------
        /// <summary>
        /// eop = end of a paragraph or a carriage return
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool IsEop( char ch )
        {
            UnicodeCategory category = char.GetUnicodeCategory(ch);
            // Line feed and carriage return are control characters, not paragraph separators, so
            // they need explicit cases; U+2029 is caught by the category check.
            switch(ch)
            {
                case '\x000a':  // Line feed (\n)
                case '\x000d':  // Carriage return (\r)
                    {
                        return true;
                    }
            }
            return (category == UnicodeCategory.ParagraphSeparator );
        }



        // ------------------------------------------------------------
        public static bool IsWordChar( char ch )
        {
            UnicodeCategory category = char.GetUnicodeCategory(ch);

            // Only Lu, Ll and Nd plus underscore pass, so titlecase letters and letters of
            // category Lo, such as CJK ideographs, return false.
            return (
                category == UnicodeCategory.LowercaseLetter        ||
                category == UnicodeCategory.UppercaseLetter        ||
                category == UnicodeCategory.DecimalDigitNumber     ||
                ch == '_'
            );
        }
    }
}
