/*
 * Holds an ordered level of StoredSearchFilter nodes, each of which can carry another level in
 * Children, and converts such a tree to and from a TreeNodeCollection. AddToTree creates one
 * TreeNode per filter with the filter itself as Tag and recurses into children. BuildFromTree
 * reads the Tags back into new StoredSearchFilter objects level by level and returns null for an
 * empty level.
 */
namespace Got.Mosaic
{

using System;
using System.Collections;
using System.Windows.Forms;

public class StoredSearchFilterCollection: IEnumerable
{
    //--------------------------------------------------------------------------
    // Private fields
    //--------------------------------------------------------------------------

    private ArrayList Items = new ArrayList();

    //--------------------------------------------------------------------------
    //
    // Public constructors
    //
    //--------------------------------------------------------------------------

    public StoredSearchFilterCollection()
    {
    }

    //--------------------------------------------------------------------------
    //
    // Public properties
    //
    //--------------------------------------------------------------------------

    public StoredSearchFilter this[int indexArg]
    {
        get {return((StoredSearchFilter)Items[indexArg]);}
    }

    public int Count
    {
        get {return(Items.Count);}
    }

    //--------------------------------------------------------------------------
    //
    // Public methods
    //
    //--------------------------------------------------------------------------

    public int Add(StoredSearchFilter itemArg)
    {
        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        // Returns the index at which the item was appended.
        return(Items.Add(itemArg));
    }

    public int Add(object itemArg)
    {
        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        // Casts the argument, so anything other than a StoredSearchFilter throws
        // InvalidCastException and nothing is added.
        return(Items.Add((StoredSearchFilter)itemArg));
    }

    public IEnumerator GetEnumerator()
    {
        return(Items.GetEnumerator());
    }

    public void Clear()
    {
        Items.Clear();
    }

    public void Insert(int indexArg, StoredSearchFilter itemArg)
    {
        if (indexArg < 0)
            throw new ArgumentOutOfRangeException("indexArg");

        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        // An index at or past the end appends instead of throwing: with Count 3, index 7 adds at
        // index 3.
        if (indexArg < Count)
            Items.Insert(indexArg, itemArg);
        else
            Add(itemArg);
    }

    public void Remove(StoredSearchFilter itemArg)
    {
        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        if (Count <= 0)
            return;

        // Visits the items in order. An item equal by == is removed from this level; otherwise the
        // search continues into that item's Children, so a match at any depth is removed.
        foreach (StoredSearchFilter storedSearchFilter in Items)
        {
            // Returning right after the removal keeps the ArrayList enumerator from advancing over
            // a changed list, which would throw.
            if (itemArg == storedSearchFilter)
            {
                Items.Remove(itemArg);
                return;
            }

            if (storedSearchFilter.Children != null &&
                storedSearchFilter.Children.Count > 0)
                storedSearchFilter.Children.Remove(itemArg);
        }
    }

    public void AddToTree(TreeNodeCollection treeNodesArg)
    {
        if (treeNodesArg == null)
            throw new ArgumentNullException("treeNodesArg");

        foreach (StoredSearchFilter storedSearchFilter in Items)
        {
            // Node text is the filter's name; Tag holds the same filter object, which
            // BuildFromTree later reads.
            TreeNode treeNode = new TreeNode(storedSearchFilter.Name);
            treeNode.Tag = storedSearchFilter;
            treeNodesArg.Add(treeNode);

            if (storedSearchFilter.Children != null &&
                storedSearchFilter.Children.Count > 0)
            {
                storedSearchFilter.Children.AddToTree(treeNode.Nodes);
            }
        }
    }

    public static StoredSearchFilterCollection BuildFromTree(
        TreeNodeCollection treeNodesArg)
    {
        if (treeNodesArg == null)
            throw new ArgumentNullException("treeNodesArg");

        // An empty node collection yields null, not an empty collection.
        if (treeNodesArg.Count <= 0)
            return(null);

        StoredSearchFilterCollection storedSearchFilters =
            new StoredSearchFilterCollection();

        foreach (TreeNode treeNode in treeNodesArg)
        {
            // Each Tag must hold a SearchFilter, or the cast throws. A new StoredSearchFilter is
            // built from it, and only nodes with children get a Children list.
            StoredSearchFilter storedSearchFilter = new StoredSearchFilter(
                (SearchFilter)treeNode.Tag);

            storedSearchFilters.Add(storedSearchFilter);

            if (treeNode.Nodes.Count > 0)
                storedSearchFilter.Children = BuildFromTree(treeNode.Nodes);
        }

        return(storedSearchFilters);
    }
}
} // namespace Got.Mosaic
