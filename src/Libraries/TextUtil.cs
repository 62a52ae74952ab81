/*
 * String helpers used as predicates and small transforms. They cover null and empty checks,
 * case-insensitive ordinal prefix, suffix and membership tests against lists, and
 * leading-whitespace extraction. The rest format bytes as hex, extract trailing digits, check an
 * ASCII round trip and pick a localized text from "xx=text" entries. The list tests share one
 * rule: an empty subject or an empty or null list gives false. GetSuffixNumber builds on the
 * private right-to-left digit scan.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace Got.Libraries
{


	// ********************************************************************
	/// <summary>
	/// Text utility class
	/// </summary>
	public static class TextUtil
	{
		// -------------------------------------------------------------------
		/// <summary>
		/// return the position of the last digit in the end of the text
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private static int GetLastDigitIndexFromRight( string text )
		{
			// Find the last digital character in the text.
			int             i;
			// text must be non-null; the scan runs right to left until the first non-digit.
			int             len = text.Length;
			
			for( i = len - 1; i >= 0; i-- )
			{
				// Only ASCII '0' to '9' count, so other Unicode digits end the run.
				if( text[i] < '0' || text[i] > '9' ) // Critical condition!
				{
					// No preceded digit characters in front of this string?
					if( i >= len -1 )
					{
						// The last character is already a non-digit, so there is no trailing
						// number: "abc" gives -1.
						return -1;
					}
					// Yes, returns the position where the first digit appears.
					else
					{
						// For "file12" the scan stops at 'e' at index 3 and returns 4, the start
						// of "12".
						return i + 1;
					}
				}
			}
			
			// All characters in the text are digits.
			if( len > 0 )
			{
				// Every character is a digit, so the number starts at 0: "123" gives 0.
				return 0;
			}
			// The text is empty.
			else
			{
				return -1;
			}
		}


		// -------------------------------------------------------------------
		public static bool HasText( this string text )
		{
			return (text != null && text.Length > 0);
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool IsEmpty( this string text )
		{
			return (text == null || text.Length <= 0);
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool IsDefault( string text )
		{
			// Only these two spellings count; "(DEFAULT)" is not treated as default.
			return (text == null || text == "" || text == "(Default)" || text == "(default)");
		}
		
		
		
		// -------------------------------------------------------------------
		public static string GetNonNullText( string text )
		{
			if( text == null )
				return "";
			else
				return text;
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool TextStartsWithList( string text, string[] textList )
		{
			if( IsEmpty(text) || textList == null || textList.Length == 0 )
			{
				return false;
			}

			foreach( string s in textList )
			{
				// Null or empty entries are skipped, since every string starts with "" and would
				// otherwise always match.
				if( HasText(s) && text.StartsWith( s, System.StringComparison.OrdinalIgnoreCase ) )
				{
					return true;
				}
			}

			return false;
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool TextEndsWithList( string text, string[] textList )
		{
			if( IsEmpty(text) || textList == null || textList.Length == 0 )
			{
				return false;
			}

			foreach( string s in textList )
			{
				if( HasText(s) && text.EndsWith( s, System.StringComparison.OrdinalIgnoreCase ) )
				{
					return true;
				}
			}

			return false;
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool IsTextInList( string text, string[] textList )
		{
			if( IsEmpty(text) || textList == null || textList.Length == 0 )
			{
				return false;
			}

			foreach( string s in textList )
			{
				// Null entries never match, because text is non-empty by this point.
				if( String.Compare( text, s, System.StringComparison.OrdinalIgnoreCase ) == 0 )
				{
					return true;
				}
			}

			return false;
		}
		
		
		
		// -------------------------------------------------------------------
		public static bool IsTextInList( string text, Collection<string> textList )
		{
			if( IsEmpty(text) || textList == null || textList.Count <= 0 )
			{
				return false;
			}

			foreach( string s in textList )
			{
				if( String.Compare( text, s, System.StringComparison.OrdinalIgnoreCase ) == 0 )
				{
					return true;
				}
			}

			return false;
		}



		// -------------------------------------------------------------------
		public static string JoinSortedList( SortedDictionary<string,string> sortedList, string separator )
		{
			StringBuilder text = new StringBuilder();
			
			// Only keys are joined, in the dictionary's sort order, and values are ignored: keys
			// "a" and "b" with ", " give "a, b".
			foreach( string key in sortedList.Keys )
			{
				if( text.Length > 0 )
				{
					text.Append( separator );
				}
				
				text.Append( key );
			}
			
			return text.ToString();
		}
		
		
		
		// -------------------------------------------------------------------
		public static string GetIndent( string text )
		{
			if( IsEmpty(text) )
			{
				return "";
			}

			StringBuilder indent = new StringBuilder();

			foreach( char c in text )
			{
				// Only space and tab count; any other character, including other whitespace, ends
				// the indent.
				if( c == ' ' || c == '\t' )
				{
					indent.Append(c);
				}
				else
				{
					break;
				}
			}
			return indent.ToString();
		}
		
		
		
		// -------------------------------------------------------------------
		public static int GetIndentCount( string text )
		{
			if( IsEmpty(text) )
			{
				return 0;
			}

			int indentCount = 0;

			foreach( char c in text )
			{
				if( c == ' ' || c == '\t' )
				{
					// Counts characters, not columns, so a tab and a space each add one: "\t  x"
					// gives 3.
					indentCount++;
				}
				else
				{
					break;
				}
			}
			return indentCount;
		}
		
		
		
		// -------------------------------------------------------------------
		/// <summary>
		/// Convert a byte array to a hex string
		/// </summary>
		/// <param name="byteArray"></param>
		/// <returns></returns>
		public static string ToHexText( byte[] byteArray )
		{
			StringBuilder text = new StringBuilder();

			foreach( byte b in byteArray )
			{
				// Two lowercase hex digits per byte with no separator: bytes 0x0A and 0xFF give
				// "0aff".
				text.AppendFormat( "{0:x2}", b );
			}
			return text.ToString();
		}


		// -------------------------------------------------------------------
		public static string GetSuffixNumber( string text )
		{
			int pos = GetLastDigitIndexFromRight( text );
			if( pos < 0 )
			{
				return "";
			}
			
			// Returns the digits as text with leading zeros kept: "v007" gives "007".
			return text.Substring( pos, text.Length - pos );
		}
		
		
		
		// -------------------------------------------------------------------
		/// <summary>
		/// Converts the text to ASCII and reports whether the text
		/// was left unchanged by the conversion.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="isVisuallyUnique"></param>
		/// <returns></returns>
		public static string VisuallyUnique( string text, out bool isVisuallyUnique )
		{
			#pragma warning disable
			System.Text.ASCIIEncoding letterEncoder = new System.Text.ASCIIEncoding();
			#pragma warning restore
			// ASCIIEncoding replaces each character above 127 with '?', so "café" comes back as
			// "caf?" and the flag becomes false.
			byte[] letters = letterEncoder.GetBytes( text );

			string retText = letterEncoder.GetString( letters, 0, letters.Length );
			isVisuallyUnique = (String.Compare( text, retText ) == 0);
			return retText;

		}


		// ******************************************************************
		/// <summary>
		/// Parse content to return the locale text.
		/// </summary>
		/// <param name="defaultText"></param>
		/// <param name="localTexts"></param>
		/// <returns></returns>
		public static string LocalLang( string defaultText, params string[] localTexts )
		{
			CultureInfo lang = CultureInfo.CurrentCulture;
			if( lang == null || lang.TwoLetterISOLanguageName == null || lang.TwoLetterISOLanguageName == "" )
			{
				return defaultText;
			}
			
			// With a German current culture the prefix is "de=", so "de=Hallo" yields "Hallo"; the
			// first matching entry wins.
			string langEqText = lang.TwoLetterISOLanguageName + "=";
			int len = langEqText.Length;
			foreach( string line in localTexts )
			{
				if( line.StartsWith( langEqText ) )
				{
					string correctText = line.Substring(len);
					// An entry with nothing after "=" falls back to defaultText rather than
					// returning an empty string.
					if( correctText == null || correctText == "" )
					{
						return defaultText;
					}
					return correctText;
				}
			}
			
			return defaultText;
		}
	}
}
