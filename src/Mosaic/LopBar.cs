/*
 * A progress bar drawn over its parent form while a long operation steps through a known number of
 * units. Begin records the maximum and starts a timer. Each Next call adds one unit; once BeginLag
 * seconds have passed, it disables the parent form, optionally hides ControlToHide and shows the
 * bar, then repaints and pumps messages so progress shows inside a busy loop. End re-enables the
 * form and undoes the hiding. Painting draws a completed and a remaining segment with vertical
 * bell gradients from BackColor, and Reposition places the bar relative to the form's client area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Got.Libraries;

namespace Got.Mosaic {
    /// <summary>
    /// LopBar implements a transparent progress bar for loading Lop data.
    ///
    /// </summary>
    public partial class LopBar: PaintBox {

        /// <summary>
        /// Seconds after Begin before Next may show the bar; loads that finish sooner never display
        /// it unless Begin forces it.
        /// </summary>
        public const double BeginLag = 0.3;
        /// <summary>
        /// Pixels Reposition leaves free at each side of the bar.
        /// </summary>
        public const int HorizontalShift = 20;
        /// <summary>
        /// Fraction of the parent's client height that Reposition leaves between the bar's bottom
        /// and the client bottom.
        /// </summary>
        public const double VerticalShift = 0.5;
        /// <summary>
        /// Fraction of the bar height kept as inset on every side of the drawn segments; 0.2 of 50
        /// pixels is 10.
        /// </summary>
        public const double InnerMarginFraction = 0.2; 
        /// <summary>
        /// Gradient focus point: the segment colour peaks halfway down and fades to BackColor at
        /// top and bottom.
        /// </summary>
        public const float CenterPositionFraction = 0.5f; 

        public const bool HideBackgroundDef = false;

        public static readonly Color BackColorDef = Color.Black;
        public static readonly Color CompletedColorDef = Color.Green;
        public static readonly Color RemainingColorDef = Color.Olive;
    

        /// <summary>
        /// Units for a full bar; at 0 or less nothing is painted.
        /// </summary>
        private int ProgressValueMax;
        /// <summary>
        /// Units done, raised only by Next and never past ProgressValueMax.
        /// </summary>
        private int ProgressValue;
        private Chronometer BeginCrono = new Chronometer();

        /// <summary>
        /// Client size seen at the last Reposition; Empty until the first call.
        /// </summary>
        private Size RepositionParentSize = Size.Empty;
        private bool HideBackgroundField;
        private Control ControlToHideField;

        private Color CompletedColorField = CompletedColorDef;
        private Color RemainingColorField = RemainingColorDef;

        public LopBar() {
            InitializeComponent();
        }

        private void LopBar_Paint(object sender, PaintEventArgs e) {
            if(!this.Visible || ProgressValueMax <= 0) return;
            int completedValue = ProgressValue;
            // The completed segment starts at the left inset and the remaining one follows it, so
            // together they span the bar; with max 10, 3 done and 480 drawable pixels they are 144
            // and 336 pixels wide.
            PaintProgress(e.Graphics, 0, completedValue, CompletedColor);
            PaintProgress(e.Graphics, completedValue, ProgressValueMax - completedValue, RemainingColor);
        }

        //==========================================================================
        #region Public members

        public bool HideBackground {
            get { return HideBackgroundField; }
            set { HideBackgroundField = value; }
        }

        public Control ControlToHide {
            get { return ControlToHideField; }
            set { ControlToHideField = value; }
        }

        public Color CompletedColor {
            get { return CompletedColorField; }
            set { CompletedColorField = value; }
        }

        public Color RemainingColor {
            get { return RemainingColorField; }
            set { RemainingColorField = value; }
        }

        #endregion

        //==========================================================================
        #region Private members

        private void PaintProgress(Graphics graphicsArg, int offsetArg, int valueArg, Color colorArg) {
            int margin = (int)(InnerMarginFraction * this.Height);
            // Integer math, multiplied before dividing so small fractions keep precision, in 64
            // bits so a large maximum can't overflow; with max 10 and offset 3 on 480 pixels this
            // is 144.
            int offset = (int)((long)(this.Width - 2 * margin) * offsetArg / ProgressValueMax);
            int value = (int)((long)(this.Width - 2 * margin) * valueArg / ProgressValueMax);
            // A zero-width segment, at the start or when complete, is skipped, since the gradient
            // brush cannot be built on a rectangle of zero width.
            if(value <= 0) return;
            Rectangle r = new Rectangle(margin + offset, margin, value, this.Height - 2 * margin); 
            using(LinearGradientBrush br = new LinearGradientBrush(r, this.BackColor, colorArg, LinearGradientMode.Vertical)) {
                br.SetSigmaBellShape(CenterPositionFraction);
                graphicsArg.FillRectangle(br, r);
            }
        }

        #endregion

        //==========================================================================
        #region Control members

        public void Reposition() {
            // Needs a ParentForm; the first call records the current client size as the reference.
            Size pr = ParentForm.ClientSize;
            if(RepositionParentSize == Size.Empty) RepositionParentSize = pr;
            int prWidth = pr.Width; 
            int prHeight = pr.Height;
            if(RepositionParentSize.Width != prWidth || RepositionParentSize.Height != prHeight) {
                // reduce the size if the new parent size is smaller
                // BEWARE enlarging the parent up to the size where it was set for the first
                // time does not change the size of the LopBar. Then, it is no more at the very bottom 
                // of the form window
                bool reduce = pr.Width < RepositionParentSize.Width || pr.Height < RepositionParentSize.Height;
                prWidth = reduce ? pr.Width : RepositionParentSize.Width;
                prHeight = reduce ? pr.Height : RepositionParentSize.Height;
            }
            // With a 600-pixel client height and a 50-pixel bar, vS is 300 and the top is 600 - 50
            // - 300 = 250; the width is the client width minus 40.
            int vS = (int)(LopBar.VerticalShift * prHeight);
            SetBounds(HorizontalShift, prHeight - Height - vS, prWidth - 2 * HorizontalShift, Height);
            // Records the real new size, so after an enlargement the next call at that same size
            // uses the full width; only the call that first sees the growth keeps the old size.
            RepositionParentSize = pr;
            Refresh();
        }

        public void Begin(int maximumArg, bool forceShowArg) {
            // Restarts the timer that Next compares with BeginLag.
            BeginCrono.Start();
            ProgressValueMax = maximumArg;
            ProgressValue = 0;
            // forceShowArg skips the lag and shows the bar at once.
            if(forceShowArg) {
                ParentForm.Enabled = false;
                if(HideBackground && ControlToHide != null) ControlToHide.Visible = false;
                Visible = true;
                BringToFront();
                Refresh();
            }
        }

        public void Next() {
            // Calls beyond the maximum change nothing, not even visibility.
            if(ProgressValue >= ProgressValueMax) return;
            if(!Visible && BeginCrono.Seconds >= BeginLag) {
                ParentForm.Enabled = false;
                if(HideBackground && ControlToHide != null) ControlToHide.Visible = false;
                Visible = true;
                BringToFront();
            }
            ++ProgressValue;
            if(Visible) {
                Invalidate(); 
                // Lets the invalidated bar paint while the caller keeps the UI thread busy; other
                // queued messages run here too, while the disabled parent form ignores user input.
                Application.DoEvents();
            }
        }

        public void End() {
            // Re-enables the form before the visibility check, so End also undoes a disabled form
            // when the bar never appeared.
            ParentForm.Enabled = true;
            if(!Visible) return;
            Visible = false;
            if(HideBackground && ControlToHide != null) ControlToHide.Visible = true;
        }

        #endregion
    }
}
