using System;

namespace Got.Libraries
{


	// ********************************************************************
	/// <summary>
	/// Time utility object
	/// </summary>
	public static class TimeUtil
	{
		// ------------------------------------------------------------
		/// <summary>
		/// Returns the time span in seconds (floating point) as text.
		/// </summary>
		/// <param name="pTime"></param>
		/// <returns></returns>
		public static string SpanToText( TimeSpan pTime )
		{
			// Formatted with the current culture, so the decimal separator depends on the user's
			// locale.
			return pTime.TotalSeconds.ToString();
		}
	}
}
