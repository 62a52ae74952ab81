/*
 * An owner-drawn tree of search filters, each node carrying a SearchFilter in its Tag, that takes
 * over mouse and keyboard handling and reports drags through events. Raw left-button messages in
 * WndProc select nodes, toggle expansion when the click lands in the indent columns and start a
 * drag when it lands on the text. The drops come back through OnDragOver and OnDragDrop, which
 * raise MoveNode for node-on-node drops and DroppedCellDescriptor for cell descriptors.
 * OnMouseMove asks TooltipInfo handlers for text shown in the Tooltip panel, and OnDrawNode paints
 * text, connector lines and plus/minus markers itself. Lookup helpers walk nodes depth-first by id
 * or name, build backslash paths, and feed ProcessLinkedSearchStatus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text;

using Got.Libraries;

namespace Got.Mosaic {
    /// <summary>
    /// A specific tree view related to search filters. Cell descriptor objects can also be
    /// linked to search filter nodes.
    /// 
    /// This tree view displays a parent/child hierarchy and custom drawing. 
    /// 
    /// At the moment, this hierarchy reflects the search filter hierarchy. 
    /// 
    /// Since there is no immediate mean to customize the appearance of tree nodes beside 
    /// drawing related settings, an owner drawn version of the tree view is implemented. 
    /// 
    /// Also since there is no immediate mean to customize the tooltip of tree nodes, specific
    /// functions are provided to this aim. The specific events parameters are TooltipInfo* and
    /// the member of the tooltip is provided by the TooltipInfoDelegate.
    /// 
    /// </summary>
    public partial class SearchFilterTreeView: TreeView {

        /// <summary>
        /// When true the selection background fills the whole row; when false OnDrawNode fills only
        /// the area right of the indent columns.
        /// </summary>
        public const bool FullWidthFocusDef = false;
        private bool FullWidthFocusField = FullWidthFocusDef;

        public static readonly Color FocusColorDef = SystemColors.Highlight;
        private Color FocusColorField = FocusColorDef;

        /// <summary>
        /// Expander marker side as a fraction of the smaller of row height and Indent; with height
        /// 20 and Indent 19 the marker is 9 pixels.
        /// </summary>
        public const double MarkerSizeFraction = 0.5;
        /// <summary>
        /// Pixels left clear between the marker border and the minus or plus strokes drawn inside
        /// it.
        /// </summary>
        public const int MarkerInnerSpacing = 2;

        /// <summary>
        /// Width limit passed to the tooltip panel for each hovered row.
        /// </summary>
        public const int TooltipWidthMax = 300;
        private TooltipPanel TooltipField;
        
        /// <summary>
        /// Put before every level's segment by GetNodeIdPath and GetNodeNamePath, so paths start
        /// with it, as in \Work\Urgent.
        /// </summary>
        public const char NodePathSeparator = '\\';

        /// <summary>
        /// Used by GetLinkedSearchFilters: the prefix opens each line in multi-line mode, and the
        /// separator follows every path, the last one included, in single-line mode.
        /// </summary>
        public const string SearchFilterMultiLinePrefix = "* ";
        public const string SearchFilterSingleLineSeparator = "; ";

        /// <summary>
        /// Mouse message ids intercepted in WndProc; the three left-button ones get custom
        /// handling, the rest only hide the tooltip before normal processing.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;
        private const int WM_MOUSEWHEEL = 0x020A;

        /// <summary>
        /// Bits of DragEventArgs.KeyState read in OnDragDrop to report the modifier keys to
        /// MoveNode handlers, and in the mosaic's drop to pick the cell action.
        /// </summary>
        internal const int MK_SHIFT = 0x04;
        internal const int MK_CONTROL = 0x08;
        internal const int MK_ALT = 0x20;

        /// <summary>
        /// The drop's key state with the modifier keys held now added in MK_ bits: Mono hands the
        /// drop a key state of 0 whatever keys are held.
        /// </summary>
        internal static int GetDropKeyState(DragEventArgs dragEventArgsArg) {
            // A drop with the left button down (KeyState 1) while Control is held yields 1 | 8 =
            // 9; OR-ing keeps any bits the platform already set, so a bit is never counted twice.
            return dragEventArgsArg.KeyState
                | ((ModifierKeys & Keys.Shift) != 0 ? MK_SHIFT : 0)
                | ((ModifierKeys & Keys.Control) != 0 ? MK_CONTROL : 0)
                | ((ModifierKeys & Keys.Alt) != 0 ? MK_ALT : 0);
        }

        //----------------------------------------------------------
        public SearchFilterTreeView() {
            InitializeComponent();
        }

        //---------------------------------------------------------------
        #region Events delegates

        public delegate void MoveNodeDelegate(object senderArg, MoveNodeEventArgs paramsArg);
        /// <summary>
        /// Raised by OnDragDrop when one node is dropped on a different node; the handler decides
        /// what the move means, using the modifier flags.
        /// </summary>
        public event MoveNodeDelegate MoveNode;

        public delegate TooltipInfo TooltipInfoDelegate(object senderArg, TooltipInfoEventArgs paramsArg);
        /// <summary>
        /// Queried on every mouse move over a node; a null answer shows nothing. OnMouseMove
        /// invokes the delegate directly, so with several handlers only the last one's return value
        /// is used.
        /// </summary>
        public event TooltipInfoDelegate TooltipInfo;

        public delegate void DroppedCellDescriptorDelegate(object senderArg, DroppedCellDescriptorEventArgs paramsArg);
        /// <summary>
        /// Raised by OnDragDrop when a CellDescriptor is dropped onto this tree.
        /// </summary>
        public event DroppedCellDescriptorDelegate DroppedCellDescriptor;

        #endregion

        //---------------------------------------------------------------
        #region Members

        public TooltipPanel Tooltip {
            // Must be set before mouse input arrives, since WndProc and OnMouseMove use it
            // directly.
            get { return TooltipField; }
            set { TooltipField = value; }
        }

        public bool FullWidthFocus {
            get { return FullWidthFocusField; }
            set { FullWidthFocusField = value; }
        }

        public Color FocusColor {
            get { return FocusColorField; }
            set { FocusColorField = value; }
        }

        #endregion

        //---------------------------------------------------------------
        //=== Mouse and keyboard events (begin)
        
        protected override void WndProc(ref Message messageArg) {
            // Left-button messages return without calling base.WndProc, so the native tree never
            // sees them: selection, expansion, dragging and double-click all come from the cases
            // below. Other buttons and the wheel only hide the tooltip and then get normal
            // processing.
            switch(messageArg.Msg) {
            case WM_LBUTTONDOWN: {
                    // Keeps the tooltip panel above sibling controls; Select gives the tree
                    // keyboard focus because the native press handling is skipped.
                    Tooltip.BringToFront();
                    Select();
                    int x; int y;
                    TreeNode node = GetCursorNode(messageArg, out x, out y);
                    if(node == null) return;
                    // Select the node that is located by the mouse's last click
                    SelectedNode = node;
                    // Presses right of the indent columns start a drag at once; with Indent 19, a
                    // level-1 node's text begins at x = 38. The drag carries the TreeNode itself,
                    // which OnDragOver and OnDragDrop look for.
                    if(x >= Indent * (node.Level + 1))
                        DoDragDrop(node, DragDropEffects.Copy);
                    return;
                }
            case WM_LBUTTONUP: {
                    Select();
                    int x; int y;
                    TreeNode node = GetCursorNode(messageArg, out x, out y);
                    if(node == null) return;
                    // Select the node that is located by the mouse's last click
                    SelectedNode = node;
                    // A release inside the indent columns toggles the node; Collapse(true) leaves
                    // the children's own expansion state as it is, so expanding again restores
                    // them.
                    if(x < Indent * (node.Level + 1)) {
                        if(node.IsExpanded) node.Collapse(true);
                        else node.Expand();
                    }
                    return;
                }
            case WM_LBUTTONDBLCLK: {
                    // Only a double-click on the text area raises DoubleClick, and it passes null
                    // event arguments, so handlers cannot read them.
                    Tooltip.HideTooltip();
                    Select();
                    int x; int y;
                    TreeNode node = GetCursorNode(messageArg, out x, out y);
                    if(node == null) return;
                    if(x >= Indent * (node.Level + 1)) 
                        OnDoubleClick(null);
                    return;
                }
            case WM_RBUTTONDOWN:
            case WM_RBUTTONUP:
            case WM_RBUTTONDBLCLK:
            case WM_MBUTTONDOWN:
            case WM_MBUTTONUP:
            case WM_MBUTTONDBLCLK:
            case WM_MOUSEWHEEL:
                Tooltip.HideTooltip();
                break;
            }
            // Do the standard processing of Windows messages
            base.WndProc(ref messageArg);
        }

        /// <summary>
        /// Hovering a row asks TooltipInfo handlers for a title and message for its SearchFilter; a
        /// point off every row hides the tooltip. Without handlers nothing happens, and the node's
        /// Tag must hold a SearchFilter for the cast to succeed.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mouseEventArgsArg) {
            base.OnMouseMove(mouseEventArgsArg);
            if(this.TooltipInfo != null) {
                TreeNode node = GetNodeAt(mouseEventArgsArg.Location);
                if(node == null) {
                    Tooltip.HideTooltip();
                    return;
                }
                SearchFilter filter = (SearchFilter)node.Tag;
                TooltipInfo info = this.TooltipInfo(this, new TooltipInfoEventArgs(filter));
                if(info != null) {
                    // The tip rectangle covers the hovered row across the full control width, in
                    // screen coordinates; the row's client point starts at the control's left edge.
                    Point p = PointToScreen(new Point(0, node.Bounds.Top));
                    Size s = new Size(this.Bounds.Width, this.ItemHeight);
                    Rectangle tipRect = new Rectangle(p, s);
                    Tooltip.ShowTooltip(node, tipRect, TooltipWidthMax, this.BackColor, this.ForeColor, info.Title, info.Message);
                }
            }
        }

        /// <summary>
        /// Lets through F4 with any modifiers and the eight navigation keys without modifiers;
        /// every other key down, such as a letter, Delete or Ctrl+Up, is marked handled and skips
        /// base processing. Because &amp;&amp; binds tighter than ||, any Control, Shift or Alt
        /// press blocks even a navigation key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs keyEventArgsArg) {
            if(keyEventArgsArg.KeyCode != Keys.F4) {
                if(
                    keyEventArgsArg.KeyCode != Keys.Left &&
                    keyEventArgsArg.KeyCode != Keys.Right &&
                    keyEventArgsArg.KeyCode != Keys.Up &&
                    keyEventArgsArg.KeyCode != Keys.Down &&
                    keyEventArgsArg.KeyCode != Keys.Home &&
                    keyEventArgsArg.KeyCode != Keys.End &&
                    keyEventArgsArg.KeyCode != Keys.PageUp &&
                    keyEventArgsArg.KeyCode != Keys.PageDown
                    || keyEventArgsArg.Control
                    || keyEventArgsArg.Shift
                    || keyEventArgsArg.Alt
                ) {
                    keyEventArgsArg.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(keyEventArgsArg);
        }

        /// <summary>
        /// All key presses are marked handled and never reach base processing, so typed characters
        /// have no effect on the tree.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs keyPressEventArgsArg) {
            keyPressEventArgsArg.Handled = true;
        }

        //---------------------------------------------------------------
        //=== Drag & Drop
        
        protected override void OnDragOver(DragEventArgs dragEventArgsArg) {
            // The effect is set after base processing; data that is neither a TreeNode nor a
            // CellDescriptor leaves the effect as base left it. Drag coordinates arrive in screen
            // space and are converted before GetNodeAt.
            base.OnDragOver(dragEventArgsArg);
            if(dragEventArgsArg.Data.GetDataPresent(typeof(TreeNode))) {     
                TreeNode dragNode = dragEventArgsArg.Data.GetData(typeof(TreeNode)) as TreeNode;
                TreeNode dropNode = this.GetNodeAt(PointToClient(new Point(dragEventArgsArg.X, dragEventArgsArg.Y)));
                // A node may be dropped on any other node, its own descendants included; over
                // itself, over empty space or with unreadable data the effect is None.
                dragEventArgsArg.Effect = dragNode == null || dropNode == null || dropNode == dragNode ? DragDropEffects.None : DragDropEffects.Copy;
            } else if(dragEventArgsArg.Data.GetDataPresent(typeof(CellDescriptor))) {
                CellDescriptor cellDescriptor = dragEventArgsArg.Data.GetData(typeof(CellDescriptor)) as CellDescriptor;
                TreeNode dropNode = this.GetNodeAt(PointToClient(new Point(dragEventArgsArg.X, dragEventArgsArg.Y)));
                // Cell descriptors may land on any row, never on empty space.
                dragEventArgsArg.Effect = cellDescriptor == null || dropNode == null ? DragDropEffects.None : DragDropEffects.Copy;
            }
        }

        protected override void OnDragDrop(DragEventArgs dragEventArgsArg) {
            base.OnDragDrop(dragEventArgsArg);
            if(dragEventArgsArg.Data.GetDataPresent(typeof(TreeNode))) {    
                if(MoveNode != null) {
                    TreeNode dragNode = dragEventArgsArg.Data.GetData(typeof(TreeNode)) as TreeNode;
                    TreeNode dropNode = this.GetNodeAt(PointToClient(new Point(dragEventArgsArg.X, dragEventArgsArg.Y)));
                    // Repeats the checks of OnDragOver, since the drop handler does not rely on
                    // the effect last shown.
                    if(dragNode != null && dropNode != null && dropNode != dragNode) {
                        if(MoveNode != null) {
                            int keyState = GetDropKeyState(dragEventArgsArg);
                            bool isAltKey = (keyState & MK_ALT) != 0;
                            bool isControlKey = (keyState & MK_CONTROL) != 0;
                            bool isShiftKey = (keyState & MK_SHIFT) != 0;
                            MoveNodeEventArgs moveNodeEventArgs = new MoveNodeEventArgs(isAltKey, isControlKey, isShiftKey, dragNode, dropNode);
                            this.MoveNode(this, moveNodeEventArgs);
                        }
                    }            
                }
            } else if(dragEventArgsArg.Data.GetDataPresent(typeof(CellDescriptor))) {       
                if(DroppedCellDescriptor != null) {
                    CellDescriptor cellDescriptor = dragEventArgsArg.Data.GetData(typeof(CellDescriptor)) as CellDescriptor; 
                    // The node is passed as GetNodeAt returned it, so handlers may receive null
                    // when the point is not on a row.
                    TreeNode dropNode = this.GetNodeAt(PointToClient(new Point(dragEventArgsArg.X, dragEventArgsArg.Y))); 
                    DroppedCellDescriptorEventArgs droppedCellDescriptorEventArgs = new DroppedCellDescriptorEventArgs(cellDescriptor, dropNode);
                    DroppedCellDescriptor(this, droppedCellDescriptorEventArgs);
                }
            }
        }

        //=== Mouse and keyboard events (end)
        //---------------------------------------------------------------
        //=== New custom drawing and tooltip (begin)
        
        protected override void OnDrawNode(DrawTreeNodeEventArgs e) {
            // Nodes scrolled out of view or under collapsed parents are not painted.
            if(!e.Node.IsVisible) return;

            Graphics g = e.Graphics;
            Drawing.SetupGraphics(g);

            int level = e.Node.Level;

            // Unselected rows are filled one pixel shorter, leaving their bottom pixel untouched
            // by the fill; selected rows fill the full height.
            int colorBoundReduction = (e.State & TreeNodeStates.Selected) != 0 ? 0 : 1;
            Rectangle rectangle = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height - colorBoundReduction);

            // The text starts one indent column per level plus one in; at level 2 with Indent 19
            // that is 57 pixels.
            int nodeIndent = Indent * (level + 1);
            Rectangle textRectangle = new Rectangle(
                rectangle.Left + nodeIndent,
                rectangle.Top,
                rectangle.Width - nodeIndent,
                rectangle.Height);

            // Only the selected node gets FocusColor; the same brush later fills the expander box
            // so it matches the row.
            using(Brush backgroundBrush = new SolidBrush(this.SelectedNode == e.Node ? FocusColor : this.BackColor)) {
                using(Brush foreBrush = new SolidBrush(this.ForeColor)) {
                    using(Pen foreGroundPen = new Pen(this.ForeColor)) {
                        using(Pen nodeLinePen = new Pen(this.LineColor)) {

                            g.FillRectangle(backgroundBrush, FullWidthFocus ? rectangle : textRectangle);
                            g.DrawString(e.Node.Text, this.Font, foreBrush, textRectangle);

                            // With row height 20 and Indent 19: markerSize 9, markerSizeFloor 4,
                            // indentHalf 9, so textLeftX is the middle of the column just left of
                            // the text and y2 the row's vertical middle.
                            int markerSize = (int)(Math.Min(rectangle.Height, Indent) * MarkerSizeFraction);
                            int markerSizeFloor = markerSize / 2;
                            int indentHalf = Indent / 2;
                            int y = rectangle.Height / 2;
                            int textLeftX = textRectangle.Left - indentHalf;
                            int y2 = rectangle.Top + y;

                            TreeNode treeNode = e.Node;
                            TreeNode parent = e.Node.Parent;
                            // Walks from the node up through its ancestors, one indent column
                            // further left per step. A column gets a full-height line when the
                            // node or ancestor at that depth has a following sibling, so its
                            // branch continues below; for the node itself without one, a line down
                            // to the middle forms the last-child elbow. The walk stops after the
                            // root.
                            for(int level2 = 0; level2 <= level; level2++) {
                                int x = textLeftX - level2 * Indent;
                                if(treeNode.NextNode != null) {
                                    g.DrawLine(nodeLinePen, x, rectangle.Top, x, rectangle.Bottom);
                                } else if(level2 == 0) {
                                    g.DrawLine(nodeLinePen, x, rectangle.Top, x, y2);
                                }
                                treeNode = parent;
                                if(treeNode == null) break;
                                parent = treeNode.Parent;
                            }

                            // Horizontal stub from the node's own column to the text.
                            g.DrawLine(nodeLinePen, textLeftX, y2, textRectangle.Left, y2);

                            // Nodes with children get a box centred on the connector; a horizontal
                            // stroke makes the minus, and for collapsed nodes a vertical stroke
                            // turns it into a plus.
                            if(e.Node.Nodes.Count > 0) {
                                Rectangle markerRectangle = new Rectangle(textLeftX - markerSizeFloor, y2 - markerSizeFloor, markerSize, markerSize);
                                g.FillRectangle(backgroundBrush, markerRectangle);
                                g.DrawRectangle(nodeLinePen, markerRectangle);

                                g.DrawLine(foreGroundPen,
                                    markerRectangle.Left + SearchFilterTreeView.MarkerInnerSpacing, y2,
                                    markerRectangle.Right - SearchFilterTreeView.MarkerInnerSpacing, y2
                                    );
                                if(!e.Node.IsExpanded) {
                                    g.DrawLine(foreGroundPen,
                                        textLeftX, markerRectangle.Top + SearchFilterTreeView.MarkerInnerSpacing,
                                        textLeftX, markerRectangle.Bottom - SearchFilterTreeView.MarkerInnerSpacing
                                        );
                                }
                            }
                            return;
                        }
                    }
                }
            }
        }

        //=== New custom drawing and tooltip (end)
        //------------------------------------------------------------------------------
        #region Internal utilities

        private TreeNode GetCursorNode(Message messageArg, out int xArg, out int yArg) {
            // LParam packs the client x in the low 16 bits and y in the high 16 bits; 0x00320014
            // gives x 20 and y 50. The masks keep each half unsigned.
            xArg = ((int)messageArg.LParam) & 0xFFFF;
            yArg = (((int)messageArg.LParam) >> 16) & 0xFFFF;
            return GetNodeAt(xArg, yArg);
        }

        /// <summary>
        /// Depth-first, pre-order search: each node is tested before its children, and the first
        /// whose id equals searchFilterIdArg ignoring case wins. Without recursiveArg only nodesArg
        /// itself is scanned. Every visited node must carry a SearchFilter Tag, since
        /// GetSearchFilterId throws otherwise, and an empty id throws ArgumentNullException.
        /// </summary>
        public TreeNode FindNodeById(TreeNodeCollection nodesArg, string searchFilterIdArg, bool recursiveArg) {

            //===
            if(TextUtil.IsEmpty(searchFilterIdArg)) throw new ArgumentNullException("searchFilterIdArg");
            if(nodesArg == null || searchFilterIdArg.Length <= 0) return null;

            //===
            foreach(TreeNode childNode in nodesArg) {
                string id = GetSearchFilterId(childNode);
                if(TextUtil.HasText(id) && String.Compare(id, searchFilterIdArg, StringComparison.OrdinalIgnoreCase) == 0) {
                    return childNode;
                }
                if(recursiveArg) {
                    TreeNode child = FindNodeById(childNode.Nodes, searchFilterIdArg, true);
                    if(child != null) return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Same pre-order walk as FindNodeById, matching filter names and optionally comments, by
        /// case-insensitive substring or by equality. startNodeArg makes the search resumable:
        /// while it is set, nodes are passed over; reaching that node clears it through ref, so the
        /// search goes on with the nodes after it, its children first. With A (child A1) then B and
        /// start A, A is skipped and A1 is tested next. A start node outside the walked nodes
        /// yields null.
        /// </summary>
        public TreeNode FindSearchFilter(TreeNodeCollection nodesArg, ref TreeNode startNodeArg, string filterNameArg, bool partialMatchArg, bool checkCommentArg, bool recursiveArg) {

            //===
            if(TextUtil.IsEmpty(filterNameArg)) throw new ArgumentNullException("filterNameArg");
            if(nodesArg == null || filterNameArg.Length <= 0) return null;

            //===
            foreach(TreeNode treeNode in nodesArg) {

                // Only nodes with non-empty Text are tested, and their Tag must be a SearchFilter.
                if(startNodeArg == null && TextUtil.HasText(treeNode.Text)) {
                    SearchFilter filter = (SearchFilter)treeNode.Tag;
                    if(partialMatchArg) {
                        // Find the search filter partially matching filterNameArg
                        if((TextUtil.HasText(filter.Name) && filter.Name.IndexOf(filterNameArg, StringComparison.OrdinalIgnoreCase) >= 0)
                            || (checkCommentArg && TextUtil.HasText(filter.Comment)
                            && filter.Comment.IndexOf(filterNameArg, StringComparison.OrdinalIgnoreCase) >= 0)
                        ) return treeNode;
                    } else {
                        // Find the search filter exactly matching filterNameArg
                        if((TextUtil.HasText(filter.Name) && String.Compare(filter.Name, filterNameArg, StringComparison.OrdinalIgnoreCase) == 0)
                            || (checkCommentArg && TextUtil.HasText(filter.Comment)
                            && String.Compare(filter.Comment, filterNameArg, StringComparison.OrdinalIgnoreCase) == 0)
                        ) return treeNode;
                    }
                }

                // Cleared after the test above, so the start node itself is never returned;
                // clearing before recursing makes its own children the first candidates.
                if(treeNode == startNodeArg) startNodeArg = null;

                if(recursiveArg) {
                    TreeNode child = FindSearchFilter(treeNode.Nodes, ref startNodeArg, filterNameArg, partialMatchArg, checkCommentArg, true);
                    if(child != null) return child;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the path root first by prepending each level; a root with id a and a child with
        /// id b give \a\b. Every node up to the root needs a SearchFilter Tag.
        /// </summary>
        public string GetNodeIdPath(TreeNode treeNodeArg) {
            if(treeNodeArg == null) throw new ArgumentNullException("treeNodeArg");
            StringBuilder builder = new StringBuilder();
            for(TreeNode node = treeNodeArg; node != null; node = node.Parent) {
                    builder.Insert(0, SearchFilterTreeView.NodePathSeparator + GetSearchFilterId(node));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Same walk over node texts, so a child Urgent under root Work gives \Work\Urgent.
        /// </summary>
        public string GetNodeNamePath(TreeNode treeNodeArg) {
            if(treeNodeArg == null) throw new ArgumentNullException("treeNodeArg");
            StringBuilder builder = new StringBuilder();
            for(TreeNode node = treeNodeArg; node != null; node = node.Parent) {
                    builder.Insert(0, SearchFilterTreeView.NodePathSeparator + node.Text);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns an empty string, not null, when nothing is selected, as
        /// GetSelectedSearchFilterId does; GetSelectedSearchFilter returns null instead.
        /// </summary>
        public string GetSelectedNodeNamePath() {
            if(SelectedNode == null) return "";
            return GetNodeNamePath(SelectedNode);
        }

        /// <summary>
        /// Throws rather than returning null when the node or its Tag is missing; a Tag of another
        /// type fails the cast.
        /// </summary>
        public SearchFilter GetSearchFilter(TreeNode treeNodeArg) {
            if(treeNodeArg == null) throw new ArgumentNullException("treeNodeArg");
            if(treeNodeArg.Tag == null) throw new ArgumentNullException("treeNodeArg.Tag");
            return (SearchFilter)treeNodeArg.Tag;
        }
        public string GetSearchFilterId(TreeNode treeNodeArg) {
            return GetSearchFilter(treeNodeArg).Id;
        }

        public SearchFilter GetSelectedSearchFilter() {
            if(SelectedNode == null) return null;
            return GetSearchFilter(SelectedNode);
        }
        public string GetSelectedSearchFilterId() {
            if(SelectedNode == null) return "";
            return GetSearchFilterId(SelectedNode);
        }

        #endregion
        
        //============================================================
        //  Some more specific functions
        //============================================================
        #region More specific functions

        public TreeNode FindNodeById(string searchFilterIdArg) {
            // Searches the whole tree, starting from the roots.
            return FindNodeById(Nodes, searchFilterIdArg, true);
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Return the root node of the tree view whose search filter name exactly matches
        /// filterNameArg, or null if there is none.
        /// </summary>
        public TreeNode FindRootSearchFilter(string filterNameArg) {
            // A null start node means matching begins at the first root; only the roots are
            // compared, by exact name and without comments.
            TreeNode startNode = null;
            return FindSearchFilter(Nodes, ref startNode, filterNameArg, false, false, false);
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Return the first node after startNodeArg whose search filter name or comment
        /// partially matches filterNameArg, or null if there is none.
        /// </summary>
        public TreeNode FindSearchFilter(TreeNode startNodeArg, string filterNameArg) {
            // startNodeArg is passed by value, so the caller's variable stays unchanged; calling
            // again with the returned node continues after it, stepping through successive
            // matches.
            return FindSearchFilter(Nodes, ref startNodeArg, filterNameArg, true, true, true);
        }

        //--------------------------------------------------------------
        public string GetLinkedSearchFilters(CellDescriptor descriptorArg, bool multiLineArg) {
            // Describes every link of descriptorArg as a name path, or as the raw id when no node
            // has that id. In single-line mode a separator follows every path, so two links give
            // \A; \B\C; with a trailing separator; multi-line mode writes each on its own line
            // after the prefix. No links give an empty string.
            if(descriptorArg == null) throw new ArgumentNullException("descriptorArg");
            StringBuilder builder = new StringBuilder(); 
            foreach(string linkedFilterId in descriptorArg.LinkedSearchFilters) {
                TreeNode linkedFilterNode = FindNodeById(linkedFilterId);
                string path = linkedFilterNode != null ? GetNodeNamePath(linkedFilterNode) : linkedFilterId;
                if(multiLineArg)
                    builder.AppendLine(SearchFilterMultiLinePrefix + path);
                else
                    builder.Append(path + SearchFilterSingleLineSeparator);
            }
            return builder.ToString();
        }

        //--------------------------------------------------------------
        public bool IsLinkedToChildSearchFilter(TreeNode treeNodeArg, CellDescriptor cellDescriptorArg) {
            // Looks only below treeNodeArg, at every depth, not at treeNodeArg itself, which
            // ProcessLinkedSearchStatus checks separately.
            if(treeNodeArg == null) throw new ArgumentException("treeNodeArg");
            if(cellDescriptorArg == null) throw new ArgumentException("cellDescriptorArg");
            foreach(string filterId in cellDescriptorArg.LinkedSearchFilters) {
                TreeNode node = FindNodeById(treeNodeArg.Nodes, filterId, true);
                if(node != null) return true;
            }
            return false;
        }

        //--------------------------------------------------------------
        public void ProcessLinkedSearchStatus(TreeNode treeNodeArg, CellDescriptor cellDescriptorArg) {
            // Adjusts the status already stored on the descriptor for the filter on treeNodeArg.
            // When that filter distinguishes other links and the cell has links, none to this node
            // or its descendants, the two basic statuses move to their linked-to-other variants
            // and any other status stays. Otherwise a link to this node or a descendant sets
            // HasFilterMatchOrLinkedToFocusedFilter whatever the status was, and a cell without
            // such a link is left alone.
            if(treeNodeArg == null) throw new ArgumentException("treeNodeArg");
            if(cellDescriptorArg == null) throw new ArgumentException("cellDescriptorArg");
            SearchFilter searchFilter = GetSearchFilter(treeNodeArg);
            bool linkedToFocusedFilter = cellDescriptorArg.IsLinkedSearchFilter(searchFilter.Id);
            bool linkedToChildFilter = IsLinkedToChildSearchFilter(treeNodeArg, cellDescriptorArg);
            if(searchFilter.DistinguishCellsLinkedToOther && !linkedToFocusedFilter && !linkedToChildFilter && cellDescriptorArg.LinkedSearchFilters.Count > 0) {
                if(cellDescriptorArg.CellSearchStatus == CellSearchStatus.NoFilterMatchAndNotLinked) {
                    cellDescriptorArg.CellSearchStatus = CellSearchStatus.NoFilterMatchButLinkedToOtherFilter;
                } else if(cellDescriptorArg.CellSearchStatus == CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter) {
                    cellDescriptorArg.CellSearchStatus = CellSearchStatus.HasFilterMatchButLinkedToOtherFilter;
                }
            } else if(linkedToFocusedFilter || linkedToChildFilter) {
                cellDescriptorArg.CellSearchStatus = CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter;
            }
        }

        /// <summary>
        /// Applies the single-descriptor rule to each descriptor in turn, all against the same
        /// node.
        /// </summary>
        public void ProcessLinkedSearchStatus(TreeNode treeNodeArg, CellDescriptorCollection cellDescriptorsArg) {
            if(treeNodeArg == null) throw new ArgumentException("treeNodeArg");
            if(cellDescriptorsArg == null) throw new ArgumentException("cellDescriptorsArg");
            foreach(CellDescriptor cellDescriptor in cellDescriptorsArg) {
                ProcessLinkedSearchStatus(treeNodeArg, cellDescriptor);
            }
        }

        #endregion
    }
}
