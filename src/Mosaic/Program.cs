using System;
using System.Windows.Forms;
using System.Threading;
using Got.Libraries;
using Got.Libraries.Instrumentation;

namespace Got.Mosaic
{
	/// <summary>
	/// The program main class.
	/// </summary>
	static class Program
	{
		#region Public fields

		/// <summary>
		/// Current application settings.
		/// </summary>
		public static AppSettings AppSettings;

		/// <summary>
		/// Main form of the application.
		/// </summary>
		public static MainForm MainForm;

		/// <summary>
		/// The picture cache.
		/// </summary>
		public static CachedPictureCollection CachedPictures =
			new CachedPictureCollection();

		#endregion

		#region Private methods

		/// <summary>
		/// This is the main entry point of the application (STAThread is required by Windows).
		/// </summary>
		/// <param name="argsArg">The command line arguments (optional mosaic file name).</param>
		[STAThread]
		private static void Main(string[] argsArg)
		{
			// Registered before any form exists so exceptions raised on the UI thread during
			// loading are routed to the handler as well.
			Application.ThreadException += new ThreadExceptionEventHandler(
				Application_ThreadException);

			// Both calls must come before the first window is created; the text rendering default
			// cannot be changed afterwards.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Only exactly one argument counts as a file name; none or several start with an empty
			// name.
			string fileName = (argsArg.Length == 1)? System.IO.Path.GetFullPath(argsArg[0]): "";
			// Settings are loaded before the form is built, since the form may read them while
			// constructing.
			AppSettings = AppSettings.Load();

			MainForm = new MainForm();
			MainForm.LoadMosaic(fileName);
			Application.Run(MainForm);
			// Runs only after the main form closes and the message loop returns.
			AppSettings.Save(null);
		}

		/// <summary>
		/// Handle unexpected, untrapped exceptions.
		/// </summary>
		private static void Application_ThreadException(object senderArg,
			ThreadExceptionEventArgs e)
		{
			// Shows the error and lets the message loop continue.
			ExceptionManager.Show(null, e.Exception, false);
		}

		#endregion
	}
}
