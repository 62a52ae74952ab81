/*
 * Reports exceptions to the user. Show first logs the message and exception through LogManager. It
 * then builds the text to display from the message and, by default, the whole inner exception
 * chain. That text goes to ShowExceptionEvent if a handler is attached, and otherwise to a message
 * box. A static flag ignores nested calls made while a report is open. Util holds string helpers
 * that LogManager also uses for its fallback error text.
 */
using System;

namespace Got.Libraries.Instrumentation
{
#region Classes

internal static class Util
{
	public static bool HasText(string text)
		{
		return text != null && text.Length > 0;
		}

	public static string GetInnerMessages(Exception exception)
		{
		// Messages are joined from outer to inner with blank lines. For example, outer "A" with
		// inner "B" gives "A\n\nB". A separator is added only once some text has been collected,
		// so empty leading messages add nothing.
		string messages = "";
		Exception inner = exception;

		while (inner != null)
			{
			if (HasText(inner.Message))
				messages += inner.Message;

			inner = inner.InnerException;

			if (inner != null && HasText(messages))
				messages += "\n\n";
			}

		return messages;
		}

	public static string GetFullDescription(string message, Exception exception)
		{
		string description = "";

		if (HasText(message))
			description += "MESSAGE\n" + message + "\n\n\n";

		// This section appears only when the outer message has text, yet it then lists the whole
		// chain.
		if (HasText(exception.Message))
			description += "EXCEPTION MESSAGE\n" + GetInnerMessages(exception) + "\n\n\n";

		if (HasText(exception.Source))
			description += "SOURCE\n" + exception.Source + "\n\n\n";

		if (HasText(exception.StackTrace))
			description += "STACK TRACE\n" + exception.StackTrace + "\n\n\n";

		if (exception.TargetSite != null)
			description += "TARGET SITE\n" + exception.TargetSite + "\n\n\n";

		return description;
		}
}

public static class ExceptionManager	
{
	private static bool IsShowing = false;

#region Methods

	public static bool Show(string message, Exception exception, bool allowCancelThrow)
		{
		// Returns false, as for Cancel, when called while a report is already open.
		if (IsShowing)
			return false;

		bool show = true;
		IsShowing = true;

		try
			{
			// Logging happens before any display. If the display throws, the finally block still
			// clears the flag.
			LogManager.Add(message, exception);

			// When inner messages are on, the caller's message and the chain are joined by a blank
			// line. When they are off, the exception's own message is used only if no message was
			// given.
			if (ShowInnerMessages)
				{
				if (Util.HasText(message))
					message += "\n\n";

				message += Util.GetInnerMessages(exception);
				}
			else if ( ! Util.HasText(message))
				message = exception.Message;

			if (allowCancelThrow)
				message += "\n\n(Press \"Cancel\" to ignore the error)";

			// An attached handler replaces the message box entirely, and its return value becomes
			// the result.
			if (ShowExceptionEvent != null)
				show = ShowExceptionEvent(message, exception, allowCancelThrow);
			else
				show = System.Windows.Forms.MessageBox.Show(message, "Error",
					allowCancelThrow ? System.Windows.Forms.MessageBoxButtons.OKCancel : System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1)
						== System.Windows.Forms.DialogResult.OK;
			}
		finally
			{
			IsShowing = false;
			}

		return show;
		}

	public static void Show(string message, Exception exception)
		{
		ExceptionManager.Show(message, exception, false);
		}

#endregion

#region Event

	/// <summary>
	/// Defaults to true, so the inner chain is shown unless a caller turns it off.
	/// </summary>
	private static bool _ShowInnerMessages = true;

	public delegate bool ShowExceptionDelegate(string message, Exception exception, bool allowCancelThrow);
	public static event ShowExceptionDelegate ShowExceptionEvent;

	public static bool ShowInnerMessages
		{
		get
		{
		return _ShowInnerMessages;
		}
		set
		{
		_ShowInnerMessages = value;
		}
		}

#endregion
}

#endregion
}
