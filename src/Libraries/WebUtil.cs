using System;
using System.Diagnostics;

namespace Got.Libraries
{


	// ********************************************************************
	/// <remarks>
	/// Process.Start("{File Path}");				//extension must be associated with a program
	/// Process.Start("{Folder Path}");				//opens with explorer
	/// Process.Start("http://localhost:83/");		//opens with default browser
	/// Process.Start("mailto:addr@server?subject="+EmailSubject);	//create email msg in default email client
	/// 
	/// Some values for Process.Start.
	/// http://msdn.microsoft.com/en-us/library/cc864001.aspx
	/// </remarks>
	public static class WebUtil
	{
		// ****************************************************************
		/// <summary>
		/// Starts email application installed on the system.
		/// </summary>
		/// <param name="destEmailAddr">Destination E-mail address.</param>
		/// <param name="emailSubject">Email subject</param>
		/// <return>none</return>
		public static void StartEmailApp ( string destEmailAddr, string emailSubject )
		{
			// The address and subject go into the mailto URI unescaped, so characters such as & or
			// spaces reach the mail client as they are.
			Process.Start("mailto:" + destEmailAddr + "?subject=" + emailSubject);
		}


		// ****************************************************************
		/// <summary>
		/// Starts IE or any browser installed on the system.
		/// </summary>
		/// <param name="uri">e.g. http://www.site.example</param>
		public static void VisitUri( string uri )
		{
			try
			{
				// Any failure to start is wrapped with the URI in the message; the original cause
				// is the inner exception.
				Process.Start( uri, "" );
			}
			catch( Exception ex )
			{
				throw new ApplicationException( string.Format("Failed to visit the specified website address\n\"{0}\".",uri), ex );
			}
		}
	}
}
