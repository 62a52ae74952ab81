/*
 * Carries a dropped CellDescriptor and the tree node under the drop point from
 * SearchFilterTreeView.OnDragDrop to DroppedCellDescriptor handlers; the node may be null.
 */
using System;
using System.Windows.Forms;

using Got;

namespace Got.Mosaic {
    public class DroppedCellDescriptorEventArgs: EventArgs {

        public CellDescriptor DraggedDescriptor = null;
        public TreeNode DropNode = null;

        public DroppedCellDescriptorEventArgs() : base() {}
        public DroppedCellDescriptorEventArgs(CellDescriptor draggedDescriptorArg, TreeNode dropNodeArg) : base() {
            DraggedDescriptor = draggedDescriptorArg;
            DropNode = dropNodeArg;
        }
    }
}
