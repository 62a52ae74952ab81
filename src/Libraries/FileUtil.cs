using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Got.Libraries;

//
// File related utility functions.
//
public static class FileUtil
{
    // Gets the size of a file in bytes.
    public static long GetSize(string file)
    {
        var info = new FileInfo(file);
        return info.Length;
    }

    // Gets the file's last modified time.
    public static DateTime GetLastModifiedTime(string file)
    {
        var info = new FileInfo(file);
        return info.LastWriteTime;
    }

    // Replaces characters illegal in file system path with underscores.
    public static string ReplaceIllegalChar(string text)
    {
        // Spaces and '?' and '*' are replaced along with the platform's invalid file name
        // characters: "a b?.txt" gives "a_b_.txt".
        var illegalChars = new string(Path.GetInvalidFileNameChars());
        illegalChars += "?*";
        // Starts null, so an empty text returns null, not "".
        string fileName = null;

        foreach (var ch in text)
        {
            if (ch == ' ' || illegalChars.IndexOf(ch) >= 0)
            {
                fileName += "_";
            }
            else
            {
                fileName += ch.ToString();
            }
        }
        return fileName;
    }

    // Gets only the file extension.
    public static string GetShortFileExt(string fileName)
    {
        // GetExtension keeps only the last extension with its dot: "a.tar.gz" gives ".gz",
        // returned as "gz".
        var ext = Path.GetExtension(fileName);

        if (TextUtil.IsEmpty(ext))
        {
            return "";
        }

        if (ext[0] == '.')
        {
            return ext.Substring(1);
        }
        else
        {
            return ext;
        }
    }

    // Cuts the file extension, if any, and returns the truncated file's title.
    public static string CutFileExt(string fileName)
    {
        if (TextUtil.IsEmpty(fileName))
        {
            return fileName;
        }

        // ChangeExtension with "" leaves a trailing dot ("report.txt" gives "report."), removed
        // below.
        var title = Path.ChangeExtension(fileName, "");

        if (title[title.Length - 1] == '.')
        {
            return title.Remove(title.Length - 1, 1);
        }
        else
        {
            return title;
        }
    }

    // Cuts the file extension, if any, from the given file name, unless the file has the
    // given extension.
    public static string CutFileExtExcept(string fileName, string ext)
    {
        // ext must include the dot, and the match is case-sensitive, unlike FileWithExt.
        if (Path.GetExtension(fileName) == ext)
        {
            return fileName;
        }
        else
        {
            return CutFileExt(fileName);
        }
    }

    // Adds the given file extension to the file name, unless the extension is already
    // present.
    public static string AddFileExt(string fileName, string pExt)
    {
        if (TextUtil.IsEmpty(fileName))
        {
            return fileName;
        }

        // pExt must include the dot; the match is case-sensitive, so "a.TXT" with ".txt" gives
        // "a.TXT.txt".
        if (Path.GetExtension(fileName) == pExt)
        {
            return fileName;
        }
        else
        {
            return fileName + pExt;
        }
    }

    // Returns the first file in the list having an extension present in the list.
    public static string FileWithExtList(string[] fileNames, string fileExtList)
    {
        var exts = GetExtList(fileExtList);

        foreach (var fileName in fileNames)
        {
            // Extensions are compared without the dot, as GetExtList produces them.
            if (TextUtil.IsTextInList(GetShortFileExt(fileName), exts))
            {
                return fileName;
            }
        }
        // The file wasn't found.
        return null;
    }

    // Returns the first file in the list found having the given extension.
    public static string FileWithExt(string[] fileNames, string fileExt)
    {
        foreach (var fileName in fileNames)
        {
            if (string.Compare(Path.GetExtension(fileName), fileExt, true) == 0)
            {
                return fileName;
            }
        }
        // The file wasn't found.
        return null;
    }

    // Splits the filter into a list of file extensions.
    public static string[] GetExtList(string filter)
    {
        // "jpg.png" gives ["jpg", "png"]; empty pieces from doubled or edge dots are dropped.
        return filter.Split([ "." ], StringSplitOptions.RemoveEmptyEntries);
    }

    // Runs a file with its associated application.
    public static void RunFile(string fileName, string argArguments)
    {
        try
        {
            var processInfo = new ProcessStartInfo(fileName, argArguments);
            // The shell opens documents through their associated application.
            processInfo.UseShellExecute = true;
            Process.Start(processInfo);
        }
        catch (Exception ex)
        {
            throw new ApplicationException(
                string.Format("Failed to run file \"{0}\".", fileName), ex);
        }
    }

    // Runs a file with its associated application.
    public static void RunFile(string fileName)
    {
        RunFile(fileName, "");
    }

    // Explores the given file. If indicated, opens the folder containing the file in a
    // folder window. Or, highlight the file in Windows Explorer.
    public static void ExploreFile(string fileName, bool showTree)
    {
        try
        {
            var options = (showTree ? "/e," : "");
            // Quotes are removed so the name cannot end the quoted /select argument early.
            var safeName = (fileName ?? "").Replace("\"", "");
            Process.Start("explorer.exe", options + @"/select,""" + safeName + @"""");
        }
        catch (Exception ex)
        {
            throw new ApplicationException(
                string.Format("Failed to explore file \"{0}\".", fileName), ex);
        }
    }

    // Clears the read-only attribute of a file.
    public static void ClearFileAttributes(string fileName)
    {
        if (TextUtil.IsEmpty(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        var info = new FileInfo(fileName);
        // Normal clears every attribute, not only read-only.
        info.Attributes = FileAttributes.Normal;
    }

    // Deletes directory, but doesn't show exceptions.
    public static void DeleteDirectory(string pDir)
    {
        try
        {
            // Recursive; every failure, including a missing directory, is swallowed.
            Directory.Delete(pDir, true);
        }
        catch
        {
        }
    }

    // Deletes file, but doesn't show exceptions.
    public static void DeleteFile(string fileName)
    {
        if (TextUtil.IsEmpty(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        try
        {
            // A read-only file cannot be deleted until its attributes are cleared; a missing file
            // fails here and is swallowed.
            ClearFileAttributes(fileName);
            File.Delete(fileName);
        }
        catch { }
    }

    // Copies main directory recursively to the given destination directory.
    public static void CopyDirectory(string pSourceDir, string pDestDir)
    {
        // Does nothing if the folder exists; existing files are overwritten and extra files in the
        // destination are kept.
        Directory.CreateDirectory(pDestDir);
        var src = new DirectoryInfo(pSourceDir);

        foreach (var subDir in src.GetDirectories())
        {
            CopyDirectory(Path.Combine(pSourceDir, subDir.Name), Path.Combine(
                pDestDir, subDir.Name));
        }

        foreach (var file in src.GetFiles())
        {
            file.CopyTo(Path.Combine(pDestDir, file.Name), true);
        }
    }

    // Copies a file, clearing its read-only attribute and overwriting the destination
    // file. Throws no exceptions.
    public static void CopyFile(string sourceFileName, string destFileName)
    {
        // Empty names throw here; only the copy itself is guarded.
        if (TextUtil.IsEmpty(sourceFileName))
        {
            throw new ArgumentNullException(nameof(sourceFileName));
        }

        if (TextUtil.IsEmpty(destFileName))
        {
            throw new ArgumentNullException(nameof(destFileName));
        }

        try
        {
            if (File.Exists(destFileName))
            {
                // File.Copy cannot overwrite a read-only destination, so its attributes are
                // cleared first.
                ClearFileAttributes(destFileName);
            }

            File.Copy(sourceFileName, destFileName, true);
        }
        catch
        {
        }
    }

    // Reads a text file and returns its contents.
    public static string LoadTextFile(string fileName)
    {
        StringBuilder buffer = null;
        FileStream stream = null;
        StreamReader reader = null;

        try
        {
            stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            buffer = new StringBuilder();
            reader = new StreamReader(stream);

            // Every line, including the last, ends with "\n", and trailing whitespace is trimmed:
            // "a \r\nb" gives "a\nb\n".
            while (reader.Peek() >= 0)
            {
                buffer.Append(reader.ReadLine().TrimEnd([]) + "\n");
            }
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }

            if (stream != null)
            {
                stream.Close();
            }
        }

        if (buffer == null)
        {
            return "";
        }
        else
        {
            return buffer.ToString();
        }
    }

    // Writes a text file.
    public static void SaveTextFile(string text, string fileName)
    {
        FileStream stream = null;
        StreamWriter writer = null;

        try
        {
            // Existing content is truncated so a shorter text leaves no tail of the old file.
            stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            stream.SetLength(0);
            writer = new StreamWriter(stream);
            writer.Write(text);
            writer.Flush();
        }
        finally
        {
            if (writer != null)
            {
                writer.Close();
            }

            if (stream != null)
            {
                stream.Close();
            }
        }
    }
}
