/*
 * Keeps the mosaic's cell descriptors in one list and finds them by column and row with a linear
 * scan, so storage order has nothing to do with grid position. The typed Add and the position
 * indexer setter first remove any descriptor at the same position, which keeps one descriptor per
 * cell. CopyText, Exchange and Move rearrange cells by removing a descriptor and adding a clone at
 * its new position, using row-major indexes for ranges. SearchText splits semicolon-separated
 * filters into positive and negative lists, tests each descriptor with IsMatch and writes its
 * CellSearchStatus. Descriptors that already show a match are skipped, so results from successive
 * calls add up until ClearSearchResult or a root filter resets them.
 */
using System;
using System.Collections;
using Got.Libraries;

namespace Got.Mosaic
{
	/// <summary>
	/// Stores cell descriptors used by the mosaic.
	/// </summary>
	public class CellDescriptorCollection: IEnumerable
	{
		#region Public constants

		/// <summary>
		/// FilterSeparator splits the filter text, and a filter starting with NegateFilterStart
		/// excludes cells instead of selecting them.
		/// </summary>
		public const char FilterSeparator = ';';
		public const char NegateFilterStart = '!';

		/// <summary>
		/// These tokens are compared exactly and case-sensitively against a filter, and only when
		/// the matching field has no text. For example, the filter "%Empty lore%" selects cells
		/// whose Lore is empty.
		/// </summary>
		public const string SearchFilterEmptyAttributes = "%Empty attributes%";
		public const string SearchFilterEmptyScenarios = "%Empty scenarios%";
		public const string SearchFilterEmptyNumerics = "%Empty numerics%";
		public const string SearchFilterEmptyFaction = "%Empty faction%";
		public const string SearchFilterEmptyDirective = "%Empty directive%";
		public const string SearchFilterEmptyLore = "%Empty lore%";
		public const string SearchFilterEmptyIdentifier = "%Empty identifier%";
		public const string SearchFilterEmptyComment = "%Empty comment%";

		#endregion

		#region Private fields

		/// <summary>
		/// Holds CellDescriptor objects in insertion order. The object overload of Add appends
		/// without the position check the typed overload performs.
		/// </summary>
		private ArrayList Items = new ArrayList();

		#endregion

		#region Ctors and dtor

		/// <summary>
		/// Default ctor.
		/// </summary>
		public CellDescriptorCollection()
		{
		}
		#endregion

		#region Public properties

		/// <summary>
		/// The specified descriptor.
		/// </summary>
		public CellDescriptor this[int indexArg]
		{
			// The index is a position in storage order, not a grid index; ArrayList throws when it
			// is out of range.
			get { return (CellDescriptor)Items[indexArg]; }
		}

		/// <summary>
		/// The specified descriptor or null.
		/// </summary>
		public CellDescriptor this[int columnArg, int rowArg]
		{
			get
			{
				// Returns null when no descriptor sits at that column and row.
				int index = Find(columnArg, rowArg);
				if (index >= 0)
				{
					return this[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Assigning null only clears the cell. A non-null value is added at its own Column
				// and Row, which may differ from the indexer arguments.
				RemoveExisting(columnArg, rowArg);
				if (value != null)
				{
					Add(value);
				}
			}
		}

		/// <summary>
		/// The number of stored items.
		/// </summary>
		public int Count
		{
			get { return Items.Count; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Add an item.
		/// </summary>
		public void Add(CellDescriptor itemArg)
		{
			if (itemArg == null)
			{
				throw new ArgumentNullException("itemArg");
			}

			// Removing first turns Add into a replace when the position is already taken.
			RemoveExisting(itemArg.Column, itemArg.Row);
			Items.Add(itemArg);
		}

		/// <summary>
		/// Add an item.
		/// </summary>
		public void Add(object itemArg)
		{
			if (itemArg == null)
			{
				throw new ArgumentNullException("itemArg");
			}

			// The cast throws InvalidCastException for any object that is not a CellDescriptor.
			Items.Add((CellDescriptor)itemArg);
		}

		/// <summary>
		/// Implements IEnumerable.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		/// <summary>
		/// Reading filter[0] relies on the filters coming from a Split with RemoveEmptyEntries,
		/// which never yields an empty string.
		/// </summary>
		private int GetNegativeFilterCount(string[] filtersArg)
		{
			int negativeCount = 0;
			foreach (string filter in filtersArg)
			{
				if (filter[0] == NegateFilterStart)
				{
					++negativeCount;
				}
			}
			return negativeCount;
		}

		/// <summary>
		/// Sizes the array exactly by subtracting the negative count, then keeps the positive
		/// filters in their original order.
		/// </summary>
		private string[] GetPositiveFilters(string[] filtersArg)
		{
			int positiveCount = 0;
			int negativeCount = GetNegativeFilterCount(filtersArg);
			string[] positiveFilters = new string[filtersArg.Length - negativeCount];
			foreach (string filter in filtersArg)
			{
				if (filter[0] != NegateFilterStart)
				{
					positiveFilters[positiveCount] = filter;
					++positiveCount;
				}
			}
			return positiveFilters;
		}

		/// <summary>
		/// Drops the leading '!'. For "red;!blue", the positive list is ["red"] and the negative
		/// list is ["blue"]. A lone "!" becomes an empty string, which ContainsFilter never
		/// matches.
		/// </summary>
		private string[] GetNegativeFilters(string[] filtersArg)
		{
			int negativeCount = 0;
			string[] negativeFilters = new string[GetNegativeFilterCount(filtersArg)];
			foreach (string filter in filtersArg)
			{
				if (filter[0] == NegateFilterStart)
				{
					negativeFilters[negativeCount] = filter.Substring(1);
					++negativeCount;
				}
			}
			return negativeFilters;
		}

		/// <summary>
		/// Returns false when the filter is empty or the field is not searched. Field text matches
		/// when it contains the filter, ignoring case: Lore "Dragon" matches "drag". The
		/// empty-field token is checked only when the field has no text, so a field with text never
		/// matches its empty token.
		/// </summary>
		private static bool ContainsFilter(string textArg, string predefinedFilterArg,
			string filterArg, bool doSearchArg)
		{
			if (TextUtil.IsEmpty(filterArg) || doSearchArg == false)
			{
				return false;
			}

			if (TextUtil.HasText(textArg))
			{
				if (textArg.IndexOf(filterArg, StringComparison.OrdinalIgnoreCase)
					>= 0)
				{
					return true;
				}
			}
			else if (TextUtil.HasText(predefinedFilterArg) && string.Compare(
				filterArg, predefinedFilterArg) == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Any negative hit in any searched field rejects the cell at once. With only negative
		/// filters, every cell that survives is accepted. Otherwise at least one positive hit in a
		/// searched field is required. For example, "!wolf" accepts every cell with no "wolf" in
		/// its searched fields.
		/// </summary>
		private static bool IsMatch(CellDescriptor descriptorArg,
				string[] positiveFiltersArg, string[] negativeFiltersArg,
				bool searchAttributesArg, bool searchScenariosArg,
				bool searchNumericsArg, bool searchFactionArg, bool searchDirectiveArg,
				bool searchLoreArg, bool searchIdentifierArg, bool searchCommentArg,
				bool searchFileNameArg, bool searchLinkedSearchFiltersArg)
		{
			foreach (string negativeFilter in negativeFiltersArg)
			{
				if (ContainsFilter(descriptorArg.Attributes,
					SearchFilterEmptyAttributes, negativeFilter, searchAttributesArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Scenarios,
					SearchFilterEmptyScenarios, negativeFilter, searchScenariosArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Numerics,
					SearchFilterEmptyNumerics, negativeFilter, searchNumericsArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Faction,
					SearchFilterEmptyFaction, negativeFilter, searchFactionArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Directive,
					SearchFilterEmptyDirective, negativeFilter, searchDirectiveArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Lore,
					SearchFilterEmptyLore, negativeFilter, searchLoreArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Identifier,
					SearchFilterEmptyIdentifier, negativeFilter, searchIdentifierArg))
				{
					return false;
				}
				if (ContainsFilter(descriptorArg.Comment,
						SearchFilterEmptyComment, negativeFilter, searchCommentArg))
				{
					return false;
				}
				// File names have no empty-field token, so only substring matches count here.
				if (ContainsFilter(descriptorArg.FileName,
						null, negativeFilter, searchFileNameArg))
				{
					return false;
				}
				// Each linked filter identifier is searched as text, with the same
				// case-insensitive substring rule as the other fields.
				if (descriptorArg.LinkedSearchFilters != null)
				{
					foreach (string linkedSearchFilter in descriptorArg.LinkedSearchFilters)
					{
						// Empty predefinedFilterArg.
						if (ContainsFilter(linkedSearchFilter,
							null, negativeFilter, searchLinkedSearchFiltersArg))
						{
							return false;
						}
					}
				}
			}

			// Without this early accept, a negatives-only search would fall through to false for
			// every cell.
			if (negativeFiltersArg.Length > 0 && positiveFiltersArg.Length == 0)
			{
				return true;
			}

			foreach (string positiveFilter in positiveFiltersArg)
			{
				if (ContainsFilter(descriptorArg.Attributes,
					SearchFilterEmptyAttributes, positiveFilter, searchAttributesArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Scenarios,
					SearchFilterEmptyScenarios, positiveFilter, searchScenariosArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Numerics,
					SearchFilterEmptyNumerics, positiveFilter, searchNumericsArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Faction,
					SearchFilterEmptyFaction, positiveFilter, searchFactionArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Directive,
					SearchFilterEmptyDirective, positiveFilter, searchDirectiveArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Lore,
					SearchFilterEmptyLore, positiveFilter, searchLoreArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Identifier,
					SearchFilterEmptyIdentifier, positiveFilter, searchIdentifierArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.Comment,
						SearchFilterEmptyComment, positiveFilter, searchCommentArg))
				{
					return true;
				}
				if (ContainsFilter(descriptorArg.FileName,
						null, positiveFilter, searchFileNameArg))
				{
					return true;
				}
				if (descriptorArg.LinkedSearchFilters != null)
				{
					foreach (string linkedSearchFilter in descriptorArg.LinkedSearchFilters)
					{
						// Empty predefinedFilterArg.
						if (ContainsFilter(linkedSearchFilter,
							null, positiveFilter, searchLinkedSearchFiltersArg))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Clear stored items.
		/// </summary>
		public void Clear()
		{
			Items.Clear();
		}

		/// <summary>
		/// Convert from 2-dimensional coordinates to 1-dimensional coordinate.
		/// </summary>
		public int BiToUniDimensional(int columnArg, int rowArg, int mosaicColumns,
			int mosaicRows)
		{
			// Row-major order. Column 2, row 1 in a 5-column mosaic gives 1 * 5 + 2 = 7.
			return rowArg * mosaicColumns + columnArg;
		}

		/// <summary>
		/// Convert from 1-dimensional coordinate to 2-dimensional coordinates.
		/// </summary>
		public void UniToBiDimensional(int index, int mosaicColumns, int mosaicRows,
			out int columnArg, out int rowArg)
		{
			// Reverses BiToUniDimensional: index 7 with 5 columns gives row 7 / 5 = 1 and column 7
			// - 5 = 2. Zero columns throws DivideByZeroException.
			rowArg = index / mosaicColumns;
			columnArg = index - rowArg * mosaicColumns;
		}

		/// <summary>
		/// Find the specified descriptor (index of Items property or -1).
		/// </summary>
		/// <returns>Index of the descriptor (index of the Items property)
		/// (or -1).</returns>
		public int Find(int columnArg, int rowArg)
		{
			// Returns the first match in storage order.
			int count = Count;
			for (int i = 0; i < count; ++i)
			{
				CellDescriptor item = this[i];
				if (item.Column == columnArg && item.Row == rowArg)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Remove the specified item (return false if not found).
		/// </summary>
		public bool RemoveExisting(int columnArg, int rowArg)
		{
			int index = Find(columnArg, rowArg);
			if (index >= 0)
			{
				Items.RemoveAt(index);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Position of the first item with specified file name.
		/// </summary>
		/// <returns>True if an item with the given file name was found.</returns>
		public bool Find(string fileNameArg, out int columnArg, out int rowArg)
		{
			// Both coordinates stay -1 when nothing is found.
			columnArg = -1;
			rowArg = -1;

			if (TextUtil.IsEmpty(fileNameArg))
			{
				return false;
			}

			int count = Count;
			for (int i = 0; i < count; ++i)
			{
				CellDescriptor item = this[i];
				// Descriptors without a file name are skipped, and names are compared ignoring
				// case.
				if (TextUtil.HasText(item.FileName) && string.Compare(fileNameArg,
					item.FileName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					columnArg = item.Column;
					rowArg = item.Row;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copy text from an existing descriptor to another (filename
		/// is duplicated if target descriptor does not exist).
		/// </summary>
		public void CopyText(int column1Arg, int row1Arg, int column2Arg, int row2Arg,
			bool copyLinkedSearchFiltersArg)
		{
			// Nothing happens when the source cell is empty. A missing target gets a clone that
			// carries the source's file name. An existing target keeps its own file name and takes
			// everything else from the source.
			CellDescriptor item1 = this[column1Arg, row1Arg];
			CellDescriptor item2 = this[column2Arg, row2Arg];

			if (item1 == null)
			{
				return;
			}
			if (item2 == null)
			{
				// Duplicate if target item is empty.
				string fileNameArg = null;
				Add(item1.Clone(column2Arg, row2Arg, fileNameArg, copyLinkedSearchFiltersArg));
			}
			else
			{
				RemoveExisting(column2Arg, row2Arg);
				string fileNameArg = item2.FileName;
				CellDescriptor item = item1.Clone(column2Arg, row2Arg, fileNameArg, copyLinkedSearchFiltersArg);
				Add(item);
			}
		}

		/// <summary>
		/// Descriptor source and target may not exist.
		/// </summary>
		public void Exchange(int column1Arg, int row1Arg, int column2Arg, int row2Arg,
			bool onlyFileNameArg)
		{
			// A file-name-only swap needs both descriptors, so the flag is forced off when either
			// cell is empty. The full swap then moves whichever descriptor exists into the other
			// cell.
			CellDescriptor descriptor1 = this[column1Arg, row1Arg];
			CellDescriptor descriptor2 = this[column2Arg, row2Arg];

			if (descriptor1 == null || descriptor2 == null)
			{
				onlyFileNameArg = false;
			}

			if (onlyFileNameArg)
			{
				string tempPic = descriptor1.FileName;
				descriptor1.FileName = descriptor2.FileName;
				descriptor2.FileName = tempPic;
			}
			else
			{
				if (descriptor1 != null)
				{
					// Both originals leave the list before the clones are added. Clone(column,
					// row) also copies linked filters and the search status.
					RemoveExisting(column1Arg, row1Arg);
				}
				if (descriptor2 != null)
				{
					RemoveExisting(column2Arg, row2Arg);
				}
				if (descriptor1 != null)
				{
					Add(descriptor1.Clone(column2Arg, row2Arg));
				}
				if (descriptor2 != null)
				{
					Add(descriptor2.Clone(column1Arg, row1Arg));
				}
			}
		}

		/// <summary>
		/// Source cell might not contain a picture.
		/// </summary>
		public void Move(int column1Arg, int row1Arg, int column2Arg, int row2Arg,
			int mosaicColumns, int mosaicRows)
		{
			// Takes this branch when the source comes after the target in row-major order. Cells
			// from the target index up to just before the source shift one place forward, and the
			// source lands on the target. With 5 columns, moving (3,0) to (1,0) shifts (2,0) to
			// (3,0), then (1,0) to (2,0).
			if (row1Arg > row2Arg || (row1Arg == row2Arg && column1Arg > column2Arg))
			{
				int index2 = BiToUniDimensional(column2Arg, row2Arg, mosaicColumns, mosaicRows);
				int index1 = BiToUniDimensional(column1Arg, row1Arg, mosaicColumns, mosaicRows);
				CellDescriptor descriptor1 = this[column1Arg, row1Arg];
				if (descriptor1 != null)
				{
					RemoveExisting(column1Arg, row1Arg);
				}

				// The loop goes from high indexes to low, so each cell moves into a slot already
				// emptied by the removed source or by the previous step. The loop walks the whole
				// grid but acts only inside the range.
				for (int i = mosaicColumns * mosaicRows - 1; i >= 0; i--)
				{
					if (i >= index2 && i < index1)
					{
						int biCoord1ColumnArg;
						int biCoord1RowArg;
						UniToBiDimensional(i, mosaicColumns, mosaicRows,
							out biCoord1ColumnArg, out biCoord1RowArg);

						CellDescriptor descriptor = this[biCoord1ColumnArg, biCoord1RowArg];
						int biCoord2ColumnArg;
						int biCoord2RowArg;
						UniToBiDimensional(i + 1, mosaicColumns, mosaicRows, out biCoord2ColumnArg,
							out biCoord2RowArg);

						if (descriptor != null)
						{
							RemoveExisting(biCoord1ColumnArg, biCoord1RowArg);
							Add(descriptor.Clone(biCoord2ColumnArg, biCoord2RowArg));
						}
					}
				}

				if (descriptor1 != null)
				{
					Add(descriptor1.Clone(column2Arg, row2Arg));
				}
			}
			else
			{
				// Source before or equal to target. With 5 columns, moving (1,0) to (3,0) shifts
				// (2,0) to (1,0), then (3,0) to (2,0), and puts the source at (3,0). When source
				// equals target, the range is empty and the descriptor is re-added in place.
				int index1 = BiToUniDimensional(column1Arg, row1Arg, mosaicColumns, mosaicRows);
				int index2 = BiToUniDimensional(column2Arg, row2Arg, mosaicColumns, mosaicRows);
				CellDescriptor descriptor1 = this[column1Arg, row1Arg];
				if (descriptor1 != null)
				{
					RemoveExisting(column1Arg, row1Arg);
				}

				// Ascending order here, so each cell moves back into the slot vacated just before
				// it.
				for (int i = 0; i < mosaicColumns * mosaicRows; ++i)
				{
					if (i > index1 && i <= index2)
					{
						int biCoord1ColumnArg;
						int biCoord1RowArg;
						UniToBiDimensional(i, mosaicColumns, mosaicRows,
							out biCoord1ColumnArg, out biCoord1RowArg);
						CellDescriptor descriptor = this[biCoord1ColumnArg, biCoord1RowArg];
						int biCoord2ColumnArg;
						int biCoord2RowArg;
						UniToBiDimensional(i - 1, mosaicColumns, mosaicRows, out biCoord2ColumnArg,
							out biCoord2RowArg);

						if (descriptor != null)
						{
							RemoveExisting(biCoord1ColumnArg, biCoord1RowArg);
							Add(descriptor.Clone(biCoord2ColumnArg, biCoord2RowArg));
						}
					}
				}

				if (descriptor1 != null)
				{
					Add(descriptor1.Clone(column2Arg, row2Arg));
				}
			}

		}

		/// <summary>
		/// Reset the search status of all descriptors.
		/// </summary>
		public void ClearSearchResult(bool hasMatchArg)
		{
			foreach (CellDescriptor descriptor in Items)
			{
				// Gives every descriptor either the bright match status or no match, whatever each
				// held before.
				descriptor.CellSearchStatus = (hasMatchArg? CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter: CellSearchStatus.NoFilterMatchAndNotLinked);
			}
		}

		/// <summary>
		/// Search all descriptors matching the filters. Filters are separated
		/// by a semicolon. Descriptors that already have a filter match
		/// are not updated.
		/// </summary>
		public void SearchText(string textFiltersArg, bool searchAttributesArg,
			bool searchScenariosArg, bool searchNumericsArg, bool searchFactionArg,
			bool searchDirectiveArg, bool searchLoreArg, bool searchIdentifierArg,
			bool searchCommentArg, bool searchFileNameArg,
			bool searchLinkedSearchFiltersArg, bool isRootFilterArg)
		{
			// Empty filter text leaves statuses unchanged, except that a root filter marks every
			// descriptor as a bright match.
			if (TextUtil.IsEmpty(textFiltersArg))
			{
				if (isRootFilterArg)
				{
					// Mark all thumbs with a bright vertex on cell.
					foreach (CellDescriptor descriptor in Items)
					{
						descriptor.CellSearchStatus = CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter;
					}
				}
				return;
			}

			// Empty entries are dropped: "a;;b" gives ["a","b"], and ";;" gives none, so the
			// method returns with no status changed.
			string[] filters = textFiltersArg.Split(new char[] { FilterSeparator },
				StringSplitOptions.RemoveEmptyEntries);
			if (filters.Length == 0)
			{
				return;
			}

			string[] positiveFilters = GetPositiveFilters(filters);
			string[] negativeFilters = GetNegativeFilters(filters);

			foreach (CellDescriptor descriptor in Items)
			{
				// Don't update search result already updated.
				if (descriptor.HasFilterMatch == true)
				{
					continue;
				}

				bool isMatch = IsMatch(
					descriptor, positiveFilters, negativeFilters, searchAttributesArg, 
					searchScenariosArg, searchNumericsArg, searchFactionArg, 
					searchDirectiveArg, searchLoreArg, searchIdentifierArg, 
					searchCommentArg, searchFileNameArg, searchLinkedSearchFiltersArg
				);	
				// Non-matching cells are reset to no match, which clears any other earlier
				// non-match status.
				descriptor.CellSearchStatus = (isMatch? CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter: CellSearchStatus.NoFilterMatchAndNotLinked);
			}
		}

		/// <summary>
		/// Search if the descriptor matches the filters. Filters are separated
		/// with a semicolon.
		/// </summary>
		public void SearchText(CellDescriptor descriptorArg, string textFiltersArg,
			bool searchAttributesArg, bool searchScenariosArg, bool searchNumericsArg,
			bool searchFactionArg, bool searchDirectiveArg, bool searchLoreArg,
			bool searchIdentifierArg, bool searchCommentArg, bool searchFileNameArg,
			bool searchLinkedSearchFiltersArg, bool isRootFilterArg)
		{
			// Applies the same rules as the collection-wide overload to one descriptor, which need
			// not be stored in this collection.
			if (descriptorArg == null)
			{
				throw new ArgumentNullException("descriptorArg");
			}

			if (TextUtil.IsEmpty(textFiltersArg))
			{
				if (isRootFilterArg)
				{
					descriptorArg.CellSearchStatus = CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter;
				}
				return;
			}

			// This check comes after the empty-text case, so a root filter with empty text
			// overwrites even an existing match.
			if (descriptorArg.HasFilterMatch == true)
			{
				// Don't update search result already updated.
				return;
			}

			string[] filters = textFiltersArg.Split(new char[] { FilterSeparator },
				StringSplitOptions.RemoveEmptyEntries);
			if (filters.Length == 0)
			{
				return;
			}
			string[] positiveFilters = GetPositiveFilters(filters);
			string[] negativeFilters = GetNegativeFilters(filters);

			bool isMatch = IsMatch(
				descriptorArg, positiveFilters, negativeFilters, searchAttributesArg, 
				searchScenariosArg, searchNumericsArg, searchFactionArg, 
				searchDirectiveArg, searchLoreArg, searchIdentifierArg, 
				searchCommentArg, searchFileNameArg, searchLinkedSearchFiltersArg
			);
			// Only a descriptor without a prior match reaches this point, and it gets the bright
			// match status or no match.
			descriptorArg.CellSearchStatus = (isMatch? CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter: CellSearchStatus.NoFilterMatchAndNotLinked);
		}
		#endregion
	}
}
