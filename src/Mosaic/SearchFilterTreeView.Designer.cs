using System.Drawing;
using System.Windows.Forms;

namespace Got.Mosaic {
	public partial class SearchFilterTreeView {

		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
		}

		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SearchFilterTreeView
            // 
            this.AllowDrop = true;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HideSelection = false;
            this.LineColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ShowLines = false;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.Size = new System.Drawing.Size(250, 400);
            this.ResumeLayout(false);
		}
	}
}
