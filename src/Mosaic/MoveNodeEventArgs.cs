/*
 * Carries a node-on-node drop from SearchFilterTreeView.OnDragDrop to MoveNode handlers: the
 * dragged node, the different node it landed on, and which of Alt, Control and Shift were held at
 * the drop.
 */
using System;
using System.Windows.Forms;

using Got;

namespace Got.Mosaic {
    public class MoveNodeEventArgs: EventArgs {

        /// <summary>
        /// Filled from the key state at the time of the drop (SearchFilterTreeView.GetDropKeyState).
        /// </summary>
        public bool IsAltKey = false;
        public bool IsControlKey = false;
        public bool IsShiftKey = false;

        public TreeNode DraggedNode = null;
        public TreeNode DropNode = null;

        public MoveNodeEventArgs() : base() {}

        public MoveNodeEventArgs(bool isAltKeyArg, bool isControlKeyArg, bool isShiftKeyArg, TreeNode draggedNodeArg, TreeNode dropNodeArg)
            : base() {
                IsAltKey = isAltKeyArg;
                IsControlKey = isControlKeyArg;
                IsShiftKey = isShiftKeyArg;
                DraggedNode = draggedNodeArg;
                DropNode = dropNodeArg;
        }
    }
}
