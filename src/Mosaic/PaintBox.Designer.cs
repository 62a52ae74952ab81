using System.Drawing;
using System.Windows.Forms;

namespace Got.Mosaic {
	public partial class PaintBox {

		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
		}

		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // PaintBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PaintBox";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
		}
	}
}
