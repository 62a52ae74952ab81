/*
 * Holds the settings saved between runs, here the main form's layout, and reads them through the
 * SettingsFile base from a file named by FileNameDef, with the path located by
 * AssemblyUtil.GetAppDataFileName.
 */
namespace Got.Mosaic
{
using System.Windows.Forms;
using Got.Libraries;

public class AppSettings: SettingsFile
{
    //--------------------------------------------------------------------------
    // Public constants
    //--------------------------------------------------------------------------

    public const string FileNameDef = "Mosaic.xml";

    //--------------------------------------------------------------------------
    // Public fields
    //--------------------------------------------------------------------------

    public FormLayoutSettings MainFormLayout;

    //--------------------------------------------------------------------------
    //
    // Public constructors
    //
    //--------------------------------------------------------------------------

    public AppSettings()
    {
    }

    //--------------------------------------------------------------------------
    // Public static methods
    //--------------------------------------------------------------------------

    public static AppSettings Load()
    {
        // The result is cast to AppSettings, which throws InvalidCastException if
        // SettingsFile.Load returns any other type; typeof(AppSettings) is passed to it alongside
        // the file name.
        return (AppSettings)SettingsFile.Load(
            AssemblyUtil.GetAppDataFileName(FileNameDef, null),
            typeof(AppSettings), true);
    }
}
} // namespace Got.Mosaic
