using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

namespace Got.Libraries
{
	/// <summary>
	/// Encapsulates a <c>Color</c> that provides for serialization/deserialization, type conversion,
	/// and property editor functionality.
	/// </summary>
	[TypeConverter(typeof(SerializableColorTypeConverter))]
	[Editor(typeof(SerializableColorPropertyEditor), typeof(UITypeEditor))]
	public class SerializableColor
	{
		public SerializableColor()
		{
			this.Color = Color.Black;
		}

		public SerializableColor(string colorArg)
		{
			this.Html = colorArg;
		}

		public SerializableColor(Color colorArg)
		{
			this.Color = colorArg;
		}

		/// <summary>
		/// Creates an opaque color with the specified red, green, and blue values.
		/// </summary>
		/// <param name="r">R value.</param>
		/// <param name="g">G value.</param>
		/// <param name="b">B value.</param>
		public SerializableColor(byte r, byte g, byte b)
		{
			this.Color = Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Creates a color with the specified alpha, red, green, and blue values.
		/// </summary>
		/// <param name="a">Alpha value.</param>
		/// <param name="r">R value.</param>
		/// <param name="g">G value.</param>
		/// <param name="b">B value.</param>
		public SerializableColor(byte a, byte r, byte g, byte b)
		{
			this.Color = Color.FromArgb(a, r, g, b);
		}
		
		/// <summary>
		/// These shared instances are mutable, so changing one changes it for every user.
		/// </summary>
		public static readonly SerializableColor Black = new SerializableColor(Color.Black);

		public static readonly SerializableColor White = new SerializableColor(Color.White);
		
		private string HtmlField;
		
		public string Html
		{ 
			get{ return HtmlField; } 
			// The HTML string is the serialized form, and setting it also updates the Color. An
			// unknown name makes FromHtml throw, and an empty string gives Color.Empty.
			set{ HtmlField = value; ColorField = System.Drawing.ColorTranslator.FromHtml(HtmlField); }
		}

		private Color ColorField;
		
		[System.Xml.Serialization.XmlIgnore]
		public Color Color
		{ 
			get{ return ColorField; } 
			// Setting Color rewrites the Html field without parsing it back, so Color keeps its
			// alpha. Named colors are written as their names, and others as #RRGGBB; the Html
			// form has no alpha.
			set{ ColorField = value; HtmlField = System.Drawing.ColorTranslator.ToHtml(ColorField); } 
		}
	}

	/// <summary>
	/// Provides a type converter for a <c>SerializableColor</c> object.
	/// </summary>
	public class SerializableColorTypeConverter : StringConverter
	{
		/// <summary>
		/// Converts a value to a specified type.
		/// </summary>
		/// <param name="contextArg">Context.</param>
		/// <param name="cultureArg">Locale.</param>
		/// <param name="valueArg">Value to convert.</param>
		/// <param name="destinationTypeArg">Target type.</param>
		/// <returns>Result of conversion.</returns>
		public override object ConvertTo(ITypeDescriptorContext contextArg, System.Globalization.CultureInfo cultureArg, object valueArg, Type destinationTypeArg)
		{
			// The HTML form is the display and storage text, and the string round-trips through
			// ConvertFrom.
			if(valueArg is SerializableColor && destinationTypeArg == typeof(string))
				return ((SerializableColor)valueArg).Html;
			return base.ConvertTo(contextArg, cultureArg, valueArg, destinationTypeArg);
		}

		/// <summary>
		/// Converts from a value to a specified type.
		/// </summary>
		/// <param name="contextArg">Context.</param>
		/// <param name="cultureArg">Locale.</param>
		/// <param name="valueArg">Value to convert.</param>
		/// <returns>Result of conversion.</returns>
		public override object ConvertFrom(ITypeDescriptorContext contextArg, System.Globalization.CultureInfo cultureArg, object valueArg)
		{
			if(valueArg is string)
				return new SerializableColor((string)valueArg);
			return base.ConvertFrom(contextArg, cultureArg, valueArg);
		}
	}

	/// <summary>
	/// Provides a property editor for a <c>SerializableColor</c> object.
	/// </summary>
	public class SerializableColorPropertyEditor : ColorEditor
	{
		/// <summary>
		/// Edits a color value using the Color editor provided by the base class.
		/// </summary>
		/// <param name="contextArg">Context.</param>
		/// <param name="providerArg">Provider.</param>
		/// <param name="valueArg">Color value to edit.</param>
		/// <returns>A new color value.</returns>
		public override object EditValue(ITypeDescriptorContext contextArg, IServiceProvider providerArg, object valueArg)
		{
			Color originalColor;
			if(valueArg is Color)
				originalColor = (Color)valueArg;
			else if(valueArg is SerializableColor)
				originalColor = ((SerializableColor)valueArg).Color;
			else
				return valueArg;
			// The base ColorEditor works on plain Color values, so the input is unwrapped first.
			// The result is always a new SerializableColor, even when the value passed in was a
			// Color.
			Color newColor = (Color)base.EditValue(contextArg, providerArg, originalColor);
			return new SerializableColor(newColor);
		}
		
		/// <summary>
		/// Gets color and paints a rectangle with it.
		/// </summary>
		/// <param name="e">Paint arguments.</param>
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
		{
			// Values that are neither a Color nor a SerializableColor leave the swatch unpainted.
			Color strokeColor;
			if(e.Value is Color)
				strokeColor = (Color)e.Value;
			else if(e.Value is SerializableColor)
				strokeColor = ((SerializableColor)e.Value).Color;
			else
				return;
			using(Brush b = new SolidBrush(strokeColor))
			{
				e.Graphics.FillRectangle(b, e.Bounds);
			}
		}
	}
}
