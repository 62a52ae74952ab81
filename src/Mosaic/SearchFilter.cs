/*
 * A named search filter held in the Tag of each SearchFilterTreeView node: an id, the filter text,
 * a comment and two flags. Every construction path ends with an id: the default constructor
 * creates a GUID string, and Set keeps a supplied id only when it has text, replacing an empty one
 * with a new GUID. The copy constructor goes through Set with the source's id, so the copy has the
 * same identity and the tree's id lookups treat both alike.
 */
using System;
using System.Windows.Forms;

using Got.Libraries;

namespace Got.Mosaic {
    public class SearchFilter {

        public const int NameSizeMax = 100;
        public const int FilterSizeMax = 100;
        public const int CommentSizeMax = 1000;

        public const string NewSearchFilterName = "New...";
        public const string TemporarySearchFilterName = "Temporary";
        public const string FavoritesSearchFilterName = "Favorites";

        public const string FilterToAvoidMatching = "Filter to avoid matching";

        public const bool AddParentFilterDef = true;
        public const bool DistinguishCellsLinkedToOtherDef = true;

        //===============================================================
        public string Id;
        public string Name;
        public string Filters;
        public string Comment;
        /// <summary>
        /// Defaults agree with AddParentFilterDef and DistinguishCellsLinkedToOtherDef.
        /// </summary>
        public bool AddParentFilter = true;
        /// <summary>
        /// Read by SearchFilterTreeView.ProcessLinkedSearchStatus: when true, cells linked only to
        /// other filters get the linked-to-other statuses.
        /// </summary>
        public bool DistinguishCellsLinkedToOther = true;

        //===============================================================
        public SearchFilter() {
            Id = System.Guid.NewGuid().ToString();
        }

        //---------------------------------------------------------------
        public SearchFilter(string idArg, string nameArg, string filtersArg, bool addParentFilterArg, bool distinguishCellsLinkedToOtherArg, string commentArg) {
            Set(idArg, nameArg, filtersArg, addParentFilterArg, distinguishCellsLinkedToOtherArg, commentArg);
        }

        //---------------------------------------------------------------
        public SearchFilter(SearchFilter searchFilterArg) {
            // A null source throws ArgumentException naming the parameter.
            if(searchFilterArg == null) throw new System.ArgumentException("searchFilterArg");
            Set(
                searchFilterArg.Id,
                searchFilterArg.Name,
                searchFilterArg.Filters,
                searchFilterArg.AddParentFilter,
                searchFilterArg.DistinguishCellsLinkedToOther,
                searchFilterArg.Comment);
        }

        //---------------------------------------------------------------
        public void Set(string idArg, string nameArg, string filtersArg, bool addParentFilterArg, bool distinguishCellsLinkedToOtherArg, string commentArg) {
            if(TextUtil.HasText(idArg)) Id = idArg;
            else Id = System.Guid.NewGuid().ToString();
            Name = nameArg;
            Filters = filtersArg;
            AddParentFilter = addParentFilterArg;
            DistinguishCellsLinkedToOther = distinguishCellsLinkedToOtherArg;
            Comment = commentArg;
        }
    }
}
