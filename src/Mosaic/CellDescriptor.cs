using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;
using Got.Libraries;

namespace Got.Mosaic
{
	/// <summary>
	/// Describes a cell of a mosaic.
	/// </summary>
	public class CellDescriptor
	{
		#region Public constants

		/// <summary>
		/// Maximum length of a text customizable by user (field).
		/// </summary>
		public const int TextSizeMax = 1000;

		/// <summary>
		/// Default cell search status.
		/// </summary>
		public const CellSearchStatus CellSearchStatusDef = CellSearchStatus.NoFilterMatchAndNotLinked;
		#endregion

		#region Private fields

		private int ColumnField;
		private int RowField;

		#endregion

		#region Public fields

		/// <summary>
		/// File name associated to the picture of the cell.
		/// </summary>
		public string FileName;

		/// <summary>
		/// Textual attributes (saved by XML serializer).
		/// </summary>
		public string Attributes;

		/// <summary>
		/// Scenarios (saved by XML serializer).
		/// </summary>
		public string Scenarios;

		/// <summary>
		/// Numeric values bound to the cell (saved by XML serializer).
		/// </summary>
		public string Numerics;

		/// <summary>
		/// Faction (saved by XML serializer).
		/// </summary>
		public string Faction;

		/// <summary>
		/// Directive (saved by XML serializer).
		/// </summary>
		public string Directive;

		/// <summary>
		/// Lore (saved by XML serializer).
		/// </summary>
		public string Lore;

		/// <summary>
		/// Identifier of the cell (saved by XML serializer).
		/// </summary>
		public string Identifier;

		/// <summary>
		/// Free format comment about the cell (saved by XML serializer).
		/// </summary>
		public string Comment;

		/// <summary>
		/// Store the cell search result.
		/// </summary>
		[XmlIgnore]
		public CellSearchStatus CellSearchStatus;

		/// <summary>
		/// Search filters linked to the cell.
		/// </summary>
		[XmlArrayItem("Filter")]
		public StringCollection LinkedSearchFilters = new StringCollection();
		#endregion

		#region Ctors and dtor

		/// <summary>
		/// Default ctor.
		/// </summary>
		public CellDescriptor()
		{
		}

		/// <summary>
		/// Create a new descriptor at the given position.
		/// </summary>
		public CellDescriptor(int columnArg, int rowArg)
		{
			Column = columnArg;
			Row = rowArg;
		}

		/// <summary>
		/// Create a new descriptor at the given position for the given file.
		/// </summary>
		public CellDescriptor(int columnArg, int rowArg, string fileNameArg) : this(columnArg, rowArg)
		{
			if (TextUtil.IsEmpty(fileNameArg))
			{
				// An empty name is rejected too, yet the exception type names null.
				throw new ArgumentNullException("fileNameArg");
			}
			FileName = fileNameArg;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Column associated to the cell (>= 0).
		/// </summary>
		public int Column
		{
			set
			{
				// Negative positions are rejected; the exception thrown is ArgumentNullException,
				// not an out-of-range type.
				if (value < 0)
				{
					throw new ArgumentNullException("Column");
				}
				ColumnField = value;
			}
			get { return ColumnField; }
		}

		/// <summary>
		/// Row associated to the cell (>= 0).
		/// </summary>
		public int Row
		{
			set
			{
				if (value < 0)
				{
					throw new ArgumentNullException("Row");
				}
				RowField = value;
			}
			get { return RowField; }
		}

		/// <summary>
		/// True if cell has a matching filter (full vertex on thumb).
		/// </summary>
		public bool HasFilterMatch
		{
			get
			{
				// Both matching states count here; HasNonFadedFilterMatch accepts only the focused
				// one.
				return this.CellSearchStatus == CellSearchStatus.HasFilterMatchButLinkedToOtherFilter || CellSearchStatus == CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter;
			}
		}

		/// <summary>
		/// True if cell has bright vertex on thumb.
		/// </summary>
		public bool HasNonFadedFilterMatch
		{
			get
			{ 
				return this.CellSearchStatus == CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter;
			}
		}
		#endregion
		#region Public methods

		/// <summary>
		/// Duplicate descriptor at a new position (file name kept if none given).
		/// </summary>
		public CellDescriptor Clone(int columnArg, int rowArg, string fileNameArg,
			bool copyLinkedSearchFiltersArg)
		{
			CellDescriptor clone = new CellDescriptor(columnArg, rowArg);
			// Null keeps the source file name; any other value, including an empty string,
			// replaces it.
			clone.FileName = (fileNameArg == null)? FileName: fileNameArg;
			clone.Attributes = Attributes;
			clone.Scenarios = Scenarios;
			clone.Numerics = Numerics;
			clone.Faction = Faction;
			clone.Directive = Directive;
			clone.Lore = Lore;
			clone.Identifier = Identifier;
			clone.Comment = Comment;
			// When false, the clone starts with an empty list rather than a null one.
			if (copyLinkedSearchFiltersArg == true)
			{
				foreach (string searchFilterId in LinkedSearchFilters)
				{
					clone.LinkedSearchFilters.Add(searchFilterId);
				}
			}
			// The search status is copied so a moved or copied cell keeps its highlight until the
			// next search.
			clone.CellSearchStatus = CellSearchStatus;
			return clone;
		}

		/// <summary>
		/// Duplicate descriptor at a new position.
		/// </summary>
		public CellDescriptor Clone(int columnArg, int rowArg)
		{
			// A full copy at the new position, keeping the file name and linked filters.
			return Clone(columnArg, rowArg, null, true);
		}

		/// <summary>
		/// Copy all except column, row and file name.
		/// </summary>
		public void CopyTextFrom(CellDescriptor sourceArg)
		{
			Attributes = sourceArg.Attributes;
			Scenarios = sourceArg.Scenarios;
			Numerics = sourceArg.Numerics;
			Faction = sourceArg.Faction;
			Directive = sourceArg.Directive;
			Lore = sourceArg.Lore;
			Identifier = sourceArg.Identifier;
			Comment = sourceArg.Comment;
			// The source's list replaces the existing one.
			LinkedSearchFilters.Clear();
			foreach (string searchFilterId in sourceArg.LinkedSearchFilters)
			{
				LinkedSearchFilters.Add(searchFilterId);
			}
		}

		/// <summary>
		/// True if cell has matching search filter in list.
		/// </summary>
		public bool IsLinkedSearchFilter(string searchFilterIdArg)
		{
			if (TextUtil.IsEmpty(searchFilterIdArg))
			{
				return false;
			}
			foreach (string searchFilterId in LinkedSearchFilters)
			{
				// Linked filter names are compared case-insensitively.
				if (string.Compare(searchFilterId, searchFilterIdArg,
					StringComparison.OrdinalIgnoreCase) == 0)
				{
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
