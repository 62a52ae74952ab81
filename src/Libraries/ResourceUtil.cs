using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.IO;

namespace Got.Libraries
{
	/// <summary>
	/// Provides methods for resource handling.
	/// </summary>
	public static class ResourceUtil
	{
		/// <summary>
		/// Gets resource names.
		/// </summary>
		/// <param name="assemblyArg">Assembly.</param>
		/// <param name="prefixArg">Prefix.</param>
		/// <returns>Resource names starting with the prefix, or all names if no prefix is given.</returns>
		public static string[] GetNames(Assembly assemblyArg, string prefixArg)
		{
			if(assemblyArg == null)
				throw new ArgumentNullException("assemblyArg");

			string[] resnames = assemblyArg.GetManifestResourceNames();
			// The prefix is matched without regard to case using the current culture. The list is
			// counted first so the result array can be sized exactly.
			if(TextUtil.HasText(prefixArg))
			{
				int j = 0;
				for(int i = 0; i < resnames.Length; i++)
				{
					if(resnames[i].StartsWith(prefixArg, StringComparison.CurrentCultureIgnoreCase))
						j++;
				}
				string[] foundNames = new string[j];
				int k = 0;
				for(int i = 0; i < resnames.Length; i++)
				{
					if(resnames[i].StartsWith(prefixArg, StringComparison.CurrentCultureIgnoreCase))
					{
						foundNames[k] = resnames[i];
						++k;
					}
				}
				return foundNames;
			}
			return resnames;
		}

		/// <summary>
		/// Gets a string from an assembly resource file.
		/// The resource name must be a fully qualified name.
		/// </summary>
		/// <param name="assemblyArg">Executing assembly.</param>
		/// <param name="resNameArg">Resource name.</param>
		/// <returns>Resource string.</returns>
		public static string GetString(Assembly assemblyArg, string resNameArg)
		{
			if(assemblyArg == null)
				throw new ArgumentNullException("assemblyArg");
			Stream resStream = null;
			StreamReader resStreamReader = null;
			string val;
			try
			{
				// This call's result is not used.
				assemblyArg.GetManifestResourceNames();
				resStream = assemblyArg.GetManifestResourceStream(resNameArg);
				if(resStream == null)
				{
					string message = String.Format(@"Missing string resource ""{0}"".", resNameArg);
					// A missing resource is reported as NullReferenceException carrying the
					// resource name, not as a null return.
					throw new NullReferenceException(message);
				}
				resStreamReader = new StreamReader(resStream);
				val = resStreamReader.ReadToEnd();
			}
			finally
			{
				// The reader is closed before the stream, and both are always closed, including
				// when reading fails.
				if(resStreamReader != null)
					resStreamReader.Close();
				if(resStream != null)
					resStream.Close();
			}
			return val;
		}

		/// <summary>
		/// Gets an Icon loaded from the assembly. Assumes the Icon.
		/// </summary>
		/// <param name="resNameArg">Assembly resource name.</param>
		/// <returns>Icon from the assembly.</returns>
		public static Icon GetIcon(string resNameArg)
		{
			Icon icon;
			Stream stream = null;
			try
			{
				// The resource is looked up only in this library's own assembly, not in the
				// caller's.
				stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resNameArg);
				if(stream == null)
				{
					string message = String.Format(@"Missing icon resource ""{0}"".", resNameArg);
					throw new NullReferenceException(message);
				}
				// The icon is built from the stream before the stream is closed in the finally
				// block.
				icon = new Icon(stream);
			}
			finally
			{
				if(stream != null)
					stream.Close();
			}
			return icon;
		}
	}
}
