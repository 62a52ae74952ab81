/*
 * Appends error reports to a log file under the application data folder, as a sequence of LogItem
 * elements with no enclosing root. Once the file passes the size limit, it is rotated to a single
 * archive file. A shared ActionTrace gathers recent action descriptions; each logged item embeds
 * them, and the trace is cleared after a successful write. Add is the entry point: it builds a
 * LogItem, and WriteToFile creates the directory, archives if needed, then appends. Failures while
 * logging are shown in a message box and not thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;

namespace Got.Libraries.Instrumentation
{
#region Classes

public static class LogManager
{
#region Constructor

	static LogManager()
		{
		// The paths are fixed once in the static constructor, on first use of LogManager.
		LogDirectoryName = AssemblyUtil.GetAppDataFileName(LogsDirectoryNameDef, null);
		_CurrentLogFileName = Path.Combine(LogDirectoryName, CurrentLogFileNameDef);
		ArchiveLogFileName = Path.Combine(LogDirectoryName, ArchiveLogFileNameDef);
		}

#endregion

#region Fields

	private const string LogsDirectoryNameDef = "Logs";
	private const string CurrentLogFileNameDef = "CurrentLog.xml";
	private const string ArchiveLogFileNameDef = "ArchiveLog.xml";
	/// <summary>
	/// The size is checked before each append, so the current file can pass this limit by one item
	/// before it rotates.
	/// </summary>
	private const int LogFileSizeMax = 5000000; // In bytes.

	private static string LogDirectoryName;

	public static string CurrentLogFileName
		{
		get
		{
		return _CurrentLogFileName;
		}
		}

	private static string _CurrentLogFileName;
	private static string ArchiveLogFileName;

	public static ActionTraceCollection ActionTrace
		{
		get
		{
		return _ActionTrace;
		}
		}

	private static ActionTraceCollection _ActionTrace = new ActionTraceCollection();
	
#endregion

#region Methods

	private static string GetApplicationCulture()
		{
		return Assembly.GetExecutingAssembly().GetName().CultureInfo.EnglishName;
		}

	private static void CreateDirectory(string dirName)
		{
		if (Directory.Exists(dirName))
			return;

		Directory.CreateDirectory(dirName);
		}

	private static long GetFileSize(string fileName)
		{
		FileInfo f = new FileInfo(fileName);
		return f.Length;
		}

	/// <summary>
	/// Only one archive is kept. A log over the limit replaces any earlier archive, and the next
	/// append starts a new current file.
	/// </summary>
	private static void ArchiveLog(string fileName)
		{
		if ( ! File.Exists(CurrentLogFileName))
			return;

		// For example, a log of 5,000,001 bytes is moved, while one of exactly 5,000,000 bytes
		// stays and is appended to.
		if (GetFileSize(CurrentLogFileName) > LogFileSizeMax)
			{
			if (File.Exists(ArchiveLogFileName))
				File.Delete(ArchiveLogFileName);

			File.Move(CurrentLogFileName, ArchiveLogFileName);
			}
		}

	private static void WriteToFile(LogItem item)
		{
		StreamWriter sw = null;

		try
			{
			CreateDirectory(LogDirectoryName);
			ArchiveLog(CurrentLogFileName);

			// AppendText creates the file again after rotation has moved it away.
			sw = File.AppendText(CurrentLogFileName);
			sw.Write(item.GetTextForException());
			}
		finally
			{
			if (sw != null)
				sw.Close();
			}
		}

	public static void Add(string message, Exception exception)
		{
		// Don't log abort exceptions!

		if (exception is ThreadAbortException)
			return;
		
		// A ThreadAbortException returns before this point, so it is neither logged nor clears the
		// action trace.
		try
			{
			LogItem item = new LogItem();
			item.Time = DateTime.Now;
			item.ApplicationFileName = AssemblyUtil.Title;
			item.ApplicationVersion = AssemblyUtil.Version;
			item.ApplicationCulture = GetApplicationCulture();
			item.Message = message;
			item.Exception = exception;
			// The item holds the shared collection itself, not a copy, so it must be written
			// before the Clear below.
			item.ActionTrace = LogManager.ActionTrace;

			WriteToFile(item);
			// The trace is cleared only after a successful write. If writing throws, the trace is
			// kept for the next entry.
			LogManager.ActionTrace.Clear();
			}
		catch (Exception compExc)
			{
			// The message box describes the exception raised while logging, not the one being
			// logged.
			MessageBox.Show(Got.Libraries.Instrumentation.Util.GetFullDescription(null, compExc), "Error", MessageBoxButtons.OK,
				MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

	/// <summary>
	/// With no exception, the Exceptions element stays empty because GetInnerExceptions loops zero
	/// times.
	/// </summary>
	public static void Add(string message)
		{
		LogManager.Add(message, null);
		}

#endregion
}

/// <summary>
/// LogManager.Add fills these fields. GetTextForException needs ActionTrace to be non-null.
/// </summary>
public class LogItem
{
	public DateTime Time;
	public string ApplicationFileName;
	public string ApplicationVersion;
	public string ApplicationCulture;
	public string Message;
	public Exception Exception;
	public ActionTraceCollection ActionTrace;

	public string GetTextForException()
		{
		// Time is written with the DateTime default format of the current culture.
		return
			"\n" +
			"<LogItem>" + "\n" +

			"\t" + "<Time>" + Time.ToString() + "</Time>" + "\n" +
			"\t" + "<ApplicationFileName>" + ApplicationFileName + "</ApplicationFileName>" + "\n" +
			"\t" + "<ApplicationVersion>" + ApplicationVersion + "</ApplicationVersion>" + "\n" +
			"\t" + "<ApplicationCulture>" + ApplicationCulture + "</ApplicationCulture>" + "\n" +
			"\t" + "<Message>" + Message + "</Message>" + "\n" + 
			"\t" + "<ActionTrace>" + ActionTrace.ToString("\t\t") + "\n" + "\t" + "</ActionTrace>" + "\n" +
			"\t" + "<Exceptions>" + GetInnerExceptions(Exception, "\t\t") + "\n" + "\t" + "</Exceptions>" + "\n" +
			"</LogItem>" + "\n";
		}

	/// <summary>
	/// imbrication is the depth in the inner chain, 0 for the outermost. Example: one inner
	/// exception gives elements numbered 0 and 1. Stack trace lines are re-indented to match.
	/// Message, stack trace and target site are escaped, as they may hold angle brackets or
	/// ampersands.
	/// </summary>
	public static string GetInnerExceptions(Exception exception, string indent)
		{
		string text = "";
		Exception exc = exception;

		int imbrication = 0;
		// newIndent starts each line at the caller's indent, and nested lines add tabs after it.
		string newIndent = "\n" + indent;

		while (exc != null)
			{
			Type excType = exc.GetType();

			text +=
				newIndent + "<Exception imbrication=\"" + imbrication.ToString() + "\">" +
				newIndent + "\t" + "<Type>" + excType.Namespace + "." + excType.Name + "</Type>" +
				newIndent + "\t" + "<Message>" + SecurityElement.Escape(exc.Message) + "</Message>" +
				newIndent + "\t" + "<Source>" + exc.Source + "</Source>" +
				newIndent + "\t" + "<StackTrace>" + newIndent + "\t\t" +
					(exc.StackTrace != null ? SecurityElement.Escape(exc.StackTrace).Replace("\n", newIndent + "\t\t") : "") +
					newIndent + "\t" + "</StackTrace>" +
				newIndent + "\t" + "<TargetSite>" + (exc.TargetSite != null ? SecurityElement.Escape(exc.TargetSite.ToString()) : "") + "</TargetSite>" +
				newIndent + "</Exception>";

			// Each inner exception becomes a sibling element, not a nested one; only the
			// imbrication attribute shows its depth.
			exc = exc.InnerException;
			imbrication++;
			}

		return text;
		}
}

public class ActionTraceItem
{
	public string Description;
	public int CallIndex;

	public ActionTraceItem(string description)
		{
		this.Description = description;
		}
}

public class ActionTraceCollection : System.Collections.IEnumerable
{
	/// <summary>
	/// When the list reaches 1000 items, the oldest 200 are dropped before the new one is added.
	/// Once full, it holds between 801 and 1000 items.
	/// </summary>
	public const int ItemCountMax = 1000;
	public const int ItemCountPage = 200;

	private System.Collections.ArrayList Items = new System.Collections.ArrayList();

	public ActionTraceItem this[int index]
		{
		get
		{
		return (ActionTraceItem)(this.Items[index]);
		}
		}

	public int Count
		{
		get
		{
		return this.Items.Count;
		}
		}

	public System.Collections.IEnumerator GetEnumerator()
		{
		return this.Items.GetEnumerator();
		}

	public void Clear()
		{
		this.Items.Clear();
		}

	public void Add(string item, params object[] valuesToFormat)
		{
		// Formatting is applied only when arguments are given, so braces in a plain description
		// are kept as written.
		string actionDesc = (valuesToFormat == null || valuesToFormat.Length == 0) ? item : string.Format(item, valuesToFormat);

		if (this.Items.Count >= ActionTraceCollection.ItemCountMax)
			this.Items.RemoveRange(0, ActionTraceCollection.ItemCountPage);

		this.Items.Add(new ActionTraceItem(actionDesc));
		}

	public void Add(string item)
		{
		// Passing null makes valuesToFormat itself null, which takes the path with no formatting.
		this.Add(item, null);
		}

	/// <summary>
	/// An empty trace gives an empty string, so the ActionTrace element closes right after its
	/// opening tag.
	/// </summary>
	public string ToString(string indent)
		{
		if (this.Count <= 0)
			return "";

		System.Text.StringBuilder sb = new System.Text.StringBuilder();

		// For example, with an indent of two tabs and one item x, the result is a newline, a
		// newline, two tabs, x and a newline.
		foreach (ActionTraceItem item in this.Items)
			sb.Append("" + "\n" + indent + item.Description + "\n");

		string text = sb.ToString();

		if (Got.Libraries.Instrumentation.Util.HasText(text))
			text = "\n" + text;

		return text;
		}
}

#endregion
}
