using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Got.Libraries;

namespace Got.Mosaic;

//
// Supports tooltip display.
//
public class TooltipPanel : PaintBox
{
    public const string TitleDef = "Information";
    public const double TabFontSizeFraction = 2.0;
    /// <summary>
    /// Holds the object whose tooltip is showing, compared by reference; null whenever the panel is
    /// hidden.
    /// </summary>
    private object LastHotspot;
    private IContainer components;
    private Label TitleLabel;
    private PaintBox TextLabel;

    public TooltipPanel()
    {
        InitializeComponent();
        // Starts hidden; only ShowTooltip makes it visible.
        Visible = false;
    }

    // Gets rid of tooltip when pointer is moved.
    private void Tooltip_MouseMove(object sender, MouseEventArgs e)
        => HideTooltip();

    // Gets rid of tooltip when pointer button is pressed.
    private void Tooltip_MouseDown(object sender, MouseEventArgs e)
        => HideTooltip();

    // Gets rid of tooltip when pointer is moved.
    private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
        => HideTooltip();

    // Gets rid of tooltip when pointer button is pressed.
    private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
        => HideTooltip();

    // Gets rid of tooltip when pointer is moved.
    private void TextLabel_MouseMove(object sender, MouseEventArgs e)
        => HideTooltip();

    // Gets rid of tooltip when pointer button is pressed.
    private void TextLabel_MouseDown(object sender, MouseEventArgs e)
        => HideTooltip();

    // Draws the text. Handles tab characters.
    private void TextLabel_Paint(object sender, PaintEventArgs e)
    {
        var graf = e.Graphics;
        Drawing.SetupGraphics(graf);

        using var format = new StringFormat();
        using Brush backBrush = new SolidBrush(BackColor);
        using Brush foreBrush = new SolidBrush(ForeColor);
        // Tab stops repeat every panel font size times TabFontSizeFraction (9.75 x 2.0 = 19.5).
        // This must match the measurement in ShowTooltip, or the drawn text won't fit the measured
        // size.
        format.SetTabStops(0.0F, [ (float)(Font.Size * TabFontSizeFraction) ]);
        var rect = new Rectangle(0, 0, TextLabel.Width, TextLabel.Height);
        graf.FillRectangle(backBrush, rect);
        graf.DrawString(TextLabel.Text, TextLabel.Font, foreBrush, rect, format);
    }

    //
    // Shows tooltip next to given rectangle. 'avoidAreaArg' is the area to avoid overlapping.
    // The title and text for the tooltip are given. Limits the tooltip display width to
    // 'widthMaxArg'.
    //
    public void ShowTooltip(object hotspotArg, Rectangle avoidAreaArg, int widthMaxArg,
        Color backColorArg, Color foreColorArg, string titleArg, string textArg)
    {
        if (hotspotArg == null)
        {
            HideTooltip();
            return;
        }

        // A repeat call for the same hotspot returns without relayout, so a new title, text or
        // color is ignored until the tooltip is hidden.
        if (hotspotArg == LastHotspot)
        {
            return;
        }

        if (TextUtil.IsEmpty(titleArg))
        {
            titleArg = TitleDef;
        }

        // This clears LastHotspot, which is set again only after the panel is placed and shown.
        HideTooltip();
        var panel = Parent;
        // avoidAreaArg is in screen coordinates; only its location is converted to the parent's
        // client coordinates.
        var avoid = panel.PointToClient(avoidAreaArg.Location);
        var avoidRect = new Rectangle(avoid, avoidAreaArg.Size);
        BackColor = backColorArg;
        ForeColor = foreColorArg;
        TitleLabel.Text = titleArg;

        // Set the size of the text label to match its contents.
        TextLabel.Text = textArg;
        SizeF size;

        using (var format = new StringFormat())
        using (var graf = TextLabel.CreateGraphics())
        {
            // Uses the same tab stops as TextLabel_Paint so the measured size matches what is
            // drawn.
            format.SetTabStops(0.0F, [ (float)(Font.Size * TabFontSizeFraction) ]);
            size = graf.MeasureString(TextLabel.Text, TextLabel.Font, widthMaxArg, format);
        }

        // MeasureString wraps at widthMaxArg; the width is rounded up and capped (180.3 gives 181,
        // capped at widthMaxArg).
        var width = (int)Math.Min(Math.Ceiling(size.Width), widthMaxArg);
        var height = (int)Math.Ceiling(size.Height);
        TextLabel.Size = new Size(width, height);

        // Try to position the tooltip just right of the hotspot.
        var left = avoidRect.Right;
        var top = avoidRect.Top;
        // Text width plus the label's left inset on both sides plus 2 for the border; with Left =
        // 5, that is width + 12.
        var tooltipWidth = TextLabel.Width + (2 * TextLabel.Left) + 2;
        // The title's top offset is reused as the bottom margin, plus 2 for the border.
        var tooltipHeight = TextLabel.Bottom + TitleLabel.Top + 2;

        // If the tooltip goes off the right edge of the client area, try displaying it to
        // the left of the hotspot.
        if (left + tooltipWidth >= panel.ClientSize.Width && avoidRect.Left - tooltipWidth >= 0)
        {
            // Flips left only when it fits there; otherwise it stays on the right even if clipped.
            left = avoidRect.Left - tooltipWidth;
        }

        // If the tooltip goes off the bottom edge of the client area, move it up so it
        // stays completely displayed.
        if (top + tooltipHeight >= panel.ClientSize.Height)
        {
            // Clamped at 0 so a tooltip taller than the client area keeps its top visible.
            top = Math.Max(0, panel.ClientSize.Height - tooltipHeight);
        }

        // Set the tooltip bounds and show it.
        Bounds = new Rectangle(left, top, tooltipWidth, tooltipHeight);
        Show();
        BringToFront();
        LastHotspot = hotspotArg;
    }

    // Hides the tooltip.
    public void HideTooltip()
    {
        // Clearing this lets the next ShowTooltip for the same hotspot display again.
        LastHotspot = null;
        Hide();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.TitleLabel = new System.Windows.Forms.Label();
        this.TextLabel = new PaintBox();
        this.SuspendLayout();
        //
        // TitleLabel
        //
        this.TitleLabel.AutoSize = true;
        this.TitleLabel.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.TitleLabel.Location = new System.Drawing.Point(5, 5);
        this.TitleLabel.Margin = new System.Windows.Forms.Padding(0);
        this.TitleLabel.Name = "TitleLabel";
        this.TitleLabel.Size = new System.Drawing.Size(69, 16);
        this.TitleLabel.TabIndex = 2;
        this.TitleLabel.Text = "TitleLabel";
        this.TitleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseMove);
        this.TitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleLabel_MouseDown);
        //
        // TextLabel
        //
        this.TextLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.TextLabel.Location = new System.Drawing.Point(5, 30);
        this.TextLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.TextLabel.Name = "TextLabel";
        this.TextLabel.Size = new System.Drawing.Size(40, 15);
        this.TextLabel.TabIndex = 3;
        this.TextLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.TextLabel_Paint);
        this.TextLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TextLabel_MouseMove);
        this.TextLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextLabel_MouseDown);
        //
        // Tooltip
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.TextLabel);
        this.Controls.Add(this.TitleLabel);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "Tooltip";
        this.Padding = new System.Windows.Forms.Padding(1);
        this.Size = new System.Drawing.Size(100, 60);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Tooltip_MouseMove);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tooltip_MouseDown);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
