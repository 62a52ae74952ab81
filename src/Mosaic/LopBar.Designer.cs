using System.Drawing;
using System.Windows.Forms;

namespace Got.Mosaic {
	public partial class LopBar {

		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
		}

		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LopBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LopBar";
            this.Size = new System.Drawing.Size(500, 50);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LopBar_Paint);
            this.ResumeLayout(false);
		}
	}
}
