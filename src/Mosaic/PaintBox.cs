using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Got;

namespace Got.Mosaic {
    /// <summary>
    /// PaintBox is just a user control. 
    ///
    /// PaintBox should not be dealt with unless one implements a subclass with specific
    /// drawings. The PaintBox class is meant to be simple.
    /// The OnPaint() method is thus deliberately not overriden to be fully implemented. 
    /// Instead the generic Paint() event handler should be used by subclasses of the
    /// PaintBox class.
    ///
    /// </summary>
    public partial class PaintBox: UserControl {

        /// <summary>
        /// Drawing is left to Paint handlers in subclasses; these styles make the control paint
        /// itself with double buffering and keep it out of focus and click handling.
        /// </summary>
        public PaintBox() {
            InitializeComponent();
            // Not selectable, so it never takes keyboard focus from the form's controls.
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.StandardClick, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.UserMouse, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Double buffering with all painting in WM_PAINT avoids flicker on frequent Invalidate
            // calls, as LopBar does.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
