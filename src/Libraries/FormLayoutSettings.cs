using System.Windows.Forms;
using Got.Libraries.NativeApi;
using static Got.Libraries.NativeApi.NativeApiUtil;

namespace Got.Libraries;

//
// Handles saving and loading of the layout (position and size) of forms for a
// Windows application, such as the layout of the application's main window.
//
public class FormLayoutSettings
{
    /// <summary>
    /// Null after the parameterless constructor; Save throws until a form is supplied.
    /// </summary>
    private Form TargetForm;
    private bool _IsMaximized;
    private int _FormLeft;
    private int _FormTop;
    private int _FormRight;
    private int _FormBottom;

    // Parameterless constructor for serialization.
    public FormLayoutSettings()
    {
    }

    // Constructs a settings instance for the specified form, using its current layout
    // values.
    public FormLayoutSettings(Form form)
        : this()
    {
        if (form == null)
        {
            throw new System.ArgumentNullException(nameof(form));
        }

        TargetForm = form;
        // Captures the form's placement at once, so a new instance reflects the current layout.
        SetLayout();
    }

    // Provides access to the form's maximized state.
    public bool IsMaximized
    {
        get
        {
            return _IsMaximized;
        }
        set
        {
            _IsMaximized = value;
        }
    }

    // Provides access to the form's left position.
    public int FormLeft
    {
        get
        {
            return _FormLeft;
        }
        set
        {
            _FormLeft = value;
        }
    }

    // Provides access to the form's top position.
    public int FormTop
    {
        get
        {
            return _FormTop;
        }
        set
        {
            _FormTop = value;
        }
    }

    // Provides access to the form's right position.
    public int FormRight
    {
        get
        {
            return _FormRight;
        }
        set
        {
            _FormRight = value;
        }
    }

    // Provides access to the form's bottom position.
    public int FormBottom
    {
        get
        {
            return _FormBottom;
        }
        set
        {
            _FormBottom = value;
        }
    }

    // Tells whether the target form is resizable.
    private bool IsSizable()
    {
        return TargetForm.FormBorderStyle == System.Windows.Forms.FormBorderStyle.Sizable ||
            TargetForm.FormBorderStyle == System.Windows.Forms.FormBorderStyle.SizableToolWindow;
    }

    // Updates the settings values to the current form layout.
    public void SetLayout()
    {
        var info = new WINDOWPLACEMENT();
        // Reading Handle creates the window if needed. rcNormalPosition is the restored rectangle
        // even while maximized, so saved bounds are the restore bounds.
        GetWindowPlacement(TargetForm.Handle, ref info);
        // Only maximized is recorded; minimized or normal both store false.
        IsMaximized = info.showCmd == SW_SHOWMAXIMIZED;
        FormLeft = info.rcNormalPosition.Left;
        FormTop = info.rcNormalPosition.Top;
        FormRight = info.rcNormalPosition.Right;
        FormBottom = info.rcNormalPosition.Bottom;
    }

    // Copies the current layout of the form in TargetForm to the saved setting values.
    public void Save()
    {
        if (TargetForm == null)
        {
            throw new System.ArgumentNullException(nameof(TargetForm));
        }

        SetLayout();
    }

    // Layouts the given form using the saved setting values.
    public void Load(Form form)
    {
        if (form == null)
        {
            throw new System.ArgumentNullException(nameof(form));
        }

        TargetForm = form;
        // Manual start position keeps the form from choosing its own start location.
        TargetForm.StartPosition = FormStartPosition.Manual;

        var info = new WINDOWPLACEMENT();
        // Read first so the placement fields not set below keep their current values.
        GetWindowPlacement(TargetForm.Handle, ref info);

        // If the target form is not resizable, ensure the layout doesn't change its size.
        if (!IsSizable())
        {
            // Keeps the saved top-left and the current size: saved left 100 and current width 400
            // give right 500.
            FormRight = FormLeft + (info.rcNormalPosition.Right - info.rcNormalPosition.Left);
            FormBottom = FormTop + (info.rcNormalPosition.Bottom - info.rcNormalPosition.Top);
        }

        // When not maximized, showCmd keeps its current value rather than being forced to normal.
        if (IsMaximized)
        {
            info.showCmd = SW_SHOWMAXIMIZED;
        }

        // Values come from the same rcNormalPosition field, so a save and load round trip uses one
        // coordinate system.
        info.rcNormalPosition.Left = FormLeft;
        info.rcNormalPosition.Top = FormTop;
        info.rcNormalPosition.Right = FormRight;
        info.rcNormalPosition.Bottom = FormBottom;

        SetWindowPlacement(TargetForm.Handle, ref info);
    }

    // Layouts the given form using the given layout, creating a default layout if null.
    public static void Load(System.Windows.Forms.Form form, ref FormLayoutSettings layout)
    {
        if (layout == null)
        {
            // With no saved layout, settings are built from the form as it is, and the form is not
            // moved.
            layout = new FormLayoutSettings(form);
        }
        else
        {
            layout.Load(form);
        }
    }
}
