/*
 * Two small data carriers for the tree's tooltips: OnMouseMove passes the hovered node's
 * SearchFilter in TooltipInfoEventArgs, and a handler answers with a TooltipInfo whose title and
 * message the panel shows, or with null for no tooltip.
 */
using System;
using System.Windows.Forms;

using Got;

namespace Got.Mosaic {
    //================================================================
    // TooltipInfoEventArgs
    //================================================================
    public class TooltipInfoEventArgs: EventArgs {

        public SearchFilter SearchFilter;

        public TooltipInfoEventArgs() : base() {}
        public TooltipInfoEventArgs(SearchFilter searchFilterArg) : base() {
            SearchFilter = searchFilterArg;
        }
    }

    //================================================================
    public class TooltipInfo {

        public string Title;
        public string Message;

        public TooltipInfo() {}

        public TooltipInfo(string titleArg, string messageArg) {
            Title = titleArg;
            Message = messageArg;
        }
    }
}
