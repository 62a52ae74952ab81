using System;
using System.IO;
using System.Reflection;

namespace Got.Libraries;

//
// Assembly related utility functions.
//
public static class AssemblyUtil
{
    // Path to folder containing application DLL.
    public static string Path
    {
        get
        {
            // GetExecutingAssembly is the assembly holding this code, so these properties describe
            // it and not necessarily the entry executable.
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
        }
    }

    // Application company.
    public static string Company
    {
        get
        {
            return GetCustomAttribute(Assembly.GetExecutingAssembly(), "Company");
        }
    }

    // Application copyright.
    public static string Copyright
    {
        get
        {
            return GetCustomAttribute(Assembly.GetExecutingAssembly(), "Copyright");
        }
    }

    // Application description.
    public static string Description
    {
        get
        {
            return GetCustomAttribute(Assembly.GetExecutingAssembly(), "Description");
        }
    }

    // Application name.
    public static string Title
    {
        get
        {
            return GetCustomAttribute(Assembly.GetExecutingAssembly(), "Title");
        }
    }

    // Application version.
    public static string Version
    {
        get
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }

    // Gets the specified custom attribute's value, or empty string if not defined for the 
    // assembly.
    public static string GetCustomAttribute(Assembly assembly, string attrName)
    {
        if (assembly == null)
        {
            throw new ArgumentNullException(nameof(assembly));
        }

        // An empty name is rejected with the same exception as null.
        if (attrName == null || attrName == "")
        {
            throw new ArgumentNullException(nameof(attrName));
        }

        var attrs = assembly.GetCustomAttributes(false);

        if (attrs == null || (attrs.Length == 0))
        {
            return "";
        }

        foreach (var attr in attrs)
        {
            if (attr == null)
            {
                continue;
            }

            // Any attribute with a public string property of this name matches, such as Company on
            // AssemblyCompanyAttribute; the first match in attribute order wins.
            var attrProp = attr.GetType().GetProperty(attrName, typeof(string));

            if (attrProp != null)
            {
                var attrValue = attrProp.GetValue(attr, null);

                // A property that is present but null gives "" rather than looking further.
                if (attrValue == null)
                {
                    return "";
                }
                else
                {
                    return (string)attrValue;
                }
            }
        }
        return "";
    }

    // Returns a fully-qualified path to the specified file in the application's folder.
    public static string GetAppFileName(string fileName)
    {
        return System.IO.Path.Combine(Path, fileName);
    }

    // Returns a fully-qualified path to the specified file in the current user's application
    // data folder. Name of folder is the application name unless overridden by argument.
    public static string GetAppDataFileName(string fileName, string appName = null)
    {
        // Title is used when appName is null or empty.
        var path = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            string.IsNullOrEmpty(appName) ? Title : appName);

        // The folder is created as a side effect; CreateDirectory also creates missing parents.
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return System.IO.Path.Combine(path, fileName);
    }

    // Returns a fully-qualified path to the specified file in the current user's application
    // temporary folder. Name of folder is the application name unless overridden by argument.
    public static string GetTempAppFileName(string fileName, string appName = null)
    {
        // Same rules as GetAppDataFileName, under the current user's temp path.
        var path = System.IO.Path.Combine(
            System.IO.Path.GetTempPath(),
            string.IsNullOrEmpty(appName) ? Title : appName);

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return System.IO.Path.Combine(path, fileName);
    }
}
