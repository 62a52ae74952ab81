/*
 * Keeps a font's name, size, unit and four style flags as plain properties that XML serialization
 * can write, and builds a System.Drawing.Font from them on demand. The Font getter creates the
 * font once and caches it. Each property setter disposes that cached font first, so the next read
 * rebuilds it from the current values. Assigning Font copies the seven settings out of the given
 * font rather than storing it.
 */
using System.Drawing;

namespace Got.Libraries
{
	/// <summary>
	/// Provides a font that may be serialized/deserialized.
	/// </summary>
	public class SerializableFont
	{
		public SerializableFont()
		{
		}

		public SerializableFont(string nameArg, int sizeArg)
		{
			this.NameField = nameArg;
			this.SizeField = sizeArg;
		}

		/// <summary>
		/// Writes the fields directly instead of going through the setters, since no cached font
		/// exists yet to dispose; for example Bold | Italic sets BoldField and ItalicField and
		/// leaves the other two false.
		/// </summary>
		public SerializableFont(string nameArg, int sizeArg, System.Drawing.FontStyle styleArg)
		{
			NameField = nameArg;
			SizeField = sizeArg;
			BoldField = (styleArg & FontStyle.Bold) != 0;
			ItalicField = (styleArg & FontStyle.Italic) != 0;
			StrikeoutField = (styleArg & FontStyle.Strikeout) != 0;
			UnderlineField = (styleArg & FontStyle.Underline) != 0;
		}

		public const string DefName = "Arial";

		private string NameField = DefName;

		public string Name
		{
			get{ return NameField; } 
			set{ Dispose(); NameField = value; } 
		}

		public const float DefSize = 9;

		private float SizeField = DefSize;

		public float Size
		{
			get{ return SizeField; } 
			set{ Dispose(); SizeField = value; } 
		}
		
		public const GraphicsUnit DefUnit = GraphicsUnit.Point;

		private GraphicsUnit UnitField = DefUnit;

		public GraphicsUnit Unit
		{
			get{ return UnitField; } 
			set{ Dispose(); UnitField = value; } 
		}

		public const bool DefBold = false;

		private bool BoldField = DefBold;

		public bool Bold
		{
			get{ return BoldField; } 
			set{ Dispose(); BoldField = value; } 
		}

		public const bool DefItalic = false;

		private bool ItalicField = DefItalic;

		public bool Italic
		{
			get{ return ItalicField; } 
			set{ Dispose(); ItalicField = value; } 
		}

		public const bool DefStrikeout = false;

		private bool StrikeoutField = DefStrikeout;

		public bool Strikeout
		{
			get{ return StrikeoutField; } 
			set{ Dispose(); StrikeoutField = value; } 
		}

		public const bool DefUnderline = false;

		private bool UnderlineField = DefUnderline;

		public bool Underline
		{
			get{ return UnderlineField; } 
			set{ Dispose(); UnderlineField = value; } 
		}

		private Font FontField = null;

		/// <summary>
		/// Any Font object handed out earlier is disposed here, so callers must not keep using it
		/// across a property change.
		/// </summary>
		private void Dispose()
		{
			if(FontField != null)
			{
				FontField.Dispose();
				FontField = null;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public System.Drawing.Font Font
		{
			get
			{
				if(FontField == null)
				{
					FontStyle fontStyle = FontStyle.Regular;
					if(Bold)
						fontStyle |= FontStyle.Bold;
					if(Italic)
						fontStyle |= FontStyle.Italic;
					if(Strikeout)
						fontStyle |= FontStyle.Strikeout;
					if(Underline)
						fontStyle |= FontStyle.Underline;
					// Fields left unset keep their Def constants, so a default instance yields 9
					// point regular Arial.
					FontField = new Font(Name, Size, fontStyle, Unit);
				}
				return FontField;
			}
			set
			{
				Name = value.Name;
				Size = value.Size;
				Unit = value.Unit;
				Bold = value.Bold;
				Italic = value.Italic;
				Strikeout = value.Strikeout;
				Underline = value.Underline;
			}
		}
	}
}
