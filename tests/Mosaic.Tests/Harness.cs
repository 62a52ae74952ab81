using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Got.Mosaic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the main window as Program.Main does, on mosaics and pictures made in a temporary
/// folder, and reaches its private members by reflection.
/// </summary>
public sealed class Harness : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "MosaicTests-" + Guid.NewGuid().ToString("N"));
    public MainForm Form;

    /// <summary>
    /// The checkout's top folder, above tests/Mosaic.Tests/bin/Debug/net48.
    /// </summary>
    public static string RepositoryFolder
    {
        get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "..", "..", "..", "..", "..")); }
    }

    public static AppSettings AppSettings
    {
        get { return (AppSettings)typeof(MainForm).Assembly.GetType("Got.Mosaic.Program").GetField("AppSettings").GetValue(null); }
    }

    public Harness()
    {
        Directory.CreateDirectory(Folder);
    }

    public void Dispose()
    {
        if (Form != null) { Form.Dispose(); }
        Clipboard.Clear();
        Directory.Delete(Folder, true);
    }

    /// <summary>
    /// Program.Main: settings first, then the form, then the mosaic of the command line; shown as
    /// Application.Run shows it.
    /// </summary>
    public MainForm Start(string mosaicFileName = "")
    {
        Type program = typeof(MainForm).Assembly.GetType("Got.Mosaic.Program");
        program.GetField("AppSettings").SetValue(null, AppSettings.Load());
        Form = new MainForm();
        Form.LoadMosaic(mosaicFileName);
        Form.Show();
        Application.DoEvents();
        return Form;
    }

    public string Picture(string name, Color color, int width = 40, int height = 30)
    {
        string fileName = Path.Combine(Folder, name);
        using (Bitmap bitmap = new Bitmap(width, height))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap)) { graphics.Clear(color); }
            bitmap.Save(fileName, ImageFormat.Png);
        }
        return fileName;
    }

    /// <summary>
    /// A mosaic of the given profile (0: 1 x 1, 1: 3 x 3, 2: 6 x 6) with the given cells, saved
    /// as the program saves it.
    /// </summary>
    public string Mosaic(string name, int profileIndex, params CellDescriptor[] cells)
    {
        MosaicSettings settings = new MosaicSettings();
        settings.ProfileIndex = profileIndex;
        foreach (CellDescriptor cell in cells) { settings.CellDescriptors.Add(cell); }
        string fileName = Path.Combine(Folder, name);
        settings.Save(fileName);
        return fileName;
    }

    public static CellDescriptor Cell(int column, int row, string fileName, string directive = null)
    {
        CellDescriptor cell = new CellDescriptor(column, row, fileName);
        cell.Directive = directive;
        return cell;
    }

    public MosaicSettings Settings { get { return (MosaicSettings)Get("MosaicSettings"); } }
    public SearchFilterTreeView Tree { get { return (SearchFilterTreeView)Get("SearchFilterTreeView"); } }
    public Control MosaicControl { get { return (Control)Get("MosaicControl"); } }

    public object Get(string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        FieldInfo field = typeof(MainForm).GetField(name, flags);
        return field != null ? field.GetValue(Form) : typeof(MainForm).GetProperty(name, flags).GetValue(Form);
    }

    public void Set(string name, object value)
    {
        typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
    }

    /// <summary>
    /// Calls the private method of that name whose parameter count fits.
    /// </summary>
    public object Call(string name, params object[] args)
    {
        MethodInfo method = typeof(MainForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .Single(m => m.Name == name && m.GetParameters().Length == args.Length);
        try { return method.Invoke(Form, args); }
        catch (TargetInvocationException exception) { throw exception.InnerException; }
    }

    public void Click(string menuItemName)
    {
        Call(menuItemName + "_Click", null, EventArgs.Empty);
    }

    /// <summary>
    /// The screen point at the middle of a cell, as drag and drop events give it.
    /// </summary>
    public Point ScreenPoint(int column, int row)
    {
        Rectangle cell = Form.GetCellRect(column, row);
        return MosaicControl.PointToScreen(new Point(cell.Left + cell.Width / 2, cell.Top + cell.Height / 2));
    }

    public Color CellColor(int column, int row)
    {
        Rectangle cell = Form.GetCellRect(column, row);
        return ((Bitmap)MosaicControl.BackgroundImage).GetPixel(cell.Left + cell.Width / 2, cell.Top + cell.Height / 2);
    }

    /// <summary>
    /// A private field of a dialog or panel, such as one of its controls.
    /// </summary>
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>
    /// Runs a dialog's event handler as its button or list would.
    /// </summary>
    public static void Handle(object owner, string handlerName)
    {
        owner.GetType().GetMethod(handlerName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    public TreeNode AddFilter(TreeNodeCollection nodes, string name, string filters, bool addParentFilter = true)
    {
        TreeNode node = new TreeNode(name);
        node.Tag = new SearchFilter(null, name, filters, addParentFilter, true, null);
        nodes.Add(node);
        return node;
    }
}
