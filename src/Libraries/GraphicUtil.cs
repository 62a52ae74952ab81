using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Got.Libraries
{
	/// <summary>
	/// Provides utility methods used for image handling.
	/// </summary>
	public static class GraphicUtil
	{
		/// <summary>
		/// Frame thickness in crop mode.
		/// </summary>
		public const int CropFrameThickness = 2;

		/// <summary>
		/// API Workaround to Set EXIF copyright.
		/// </summary>
		private static PropertyItem WorkaroundPropertyItem = null;

		[DllImport("User32.dll", CharSet = CharSet.Unicode, SetLastError=true)]  
			
		private static extern int SystemParametersInfo (int uAction, int uParam, string lpvParam, int fuWinIni);
 
		/// <summary>
		/// The SPI_SETDESKWALLPAPER constant.
		/// </summary>
		private const int SPI_SETDESKWALLPAPER = 20;

		/// <summary>
		/// The SPIF_UPDATEINIFILE constant.
		/// </summary>
		private const int SPIF_UPDATEINIFILE = 0x1;

		/// <summary>
		/// The SPIF_SENDWININICHANGE constant.
		/// </summary>
		private const int SPIF_SENDCHANGE = 0x2;

		/// <summary>
		/// Fades a color towards another color.
		/// </summary>
		/// <remarks>
		/// A fade amount of 0.0 will yield in a color equal to the first color.
		/// A fade amount of 1.0 will yield in a color equal to the second color.
		/// A fade amount of 0.5 will result in a color somewhere 'in between' the two colors.
		/// Values outside the 0.0 - 1.0 range results in only the two given colors being returned.
		/// The returned color has Alpha = 255.
		/// </remarks>
		/// <param name="colorArg">Color to fade.</param>
		/// <param name="fadeColorArg">Color to fade towards.</param>
		/// <param name="fadeAmountArg">The amount of fade.</param>
		/// <returns>A new faded color.</returns>
		public static Color FadeColor(Color colorArg, Color fadeColorArg, double fadeAmountArg)
		{
			// Each channel moves linearly from the first color toward the second; for example R
			// 100 to 200 at 0.25 gives 100 + 100 * 0.25 = 125. The cast to byte truncates; an
			// amount outside the 0.0 - 1.0 range is clamped first, so it gives one of the two
			// colors.
			fadeAmountArg = Math.Max(0.0, Math.Min(1.0, fadeAmountArg));
			double red = colorArg.R + ((fadeColorArg.R - colorArg.R) * fadeAmountArg);
			double green = colorArg.G + ((fadeColorArg.G - colorArg.G) * fadeAmountArg);
			double blue = colorArg.B + ((fadeColorArg.B - colorArg.B) * fadeAmountArg);
			// The three-argument FromArgb always yields Alpha = 255, so any alpha in either input
			// is dropped.
			return Color.FromArgb((byte)red, (byte)green, (byte)blue);
		}

		/// <summary>
		/// Returns new picture size if picture should be resized.
		/// </summary>
		/// <param name="pictureWidthArg">Original picture width.</param>
		/// <param name="pictureHeightArg">Original picture height.</param>
		/// <param name="ownerWidthArg">Width of where the picture is to fit into.</param>
		/// <param name="ownerHeightArg">Height of where the picture is to fit into.</param>
		/// <param name="stretchArg">True if picture is allowed to be stretched instead of being resized (no-borders).</param>
		/// <param name="stretchSkewMaxArg">The max amount of stetch that is allowed.</param>
		/// <param name="fitSmallPictureArg">True if small picture should fit, i.e., may be stretched.</param>
		/// <param name="minStretchFitSizeArg">Lower limit of minimum size on picture size in order to please stretch and fit.</param>
		/// <param name="newWidthArg">Out - New width of the resized picture.</param>
		/// <param name="newHeightArg">Out - New height of the resized picture.</param>
		/// <param name="skewArg">Out - Stretch amount.</param>
		/// <returns>True if picture is to be stretched.</returns>
		public static bool GetNewPictureSize(int pictureWidthArg, int pictureHeightArg, int ownerWidthArg, int ownerHeightArg, bool stretchArg, double stretchSkewMaxArg, bool fitSmallPictureArg, int minStretchFitSizeArg, out int newWidthArg, out int newHeightArg, out double skewArg)
		{
			// Outputs are set before the early return so that a zero or negative picture size
			// leaves 0 x 0 with skew 1.0 and reports no stretch.
			newWidthArg = 0;
			newHeightArg = 0;
			skewArg = 1.0;
			if(pictureWidthArg <= 0 || pictureHeightArg <= 0)
				return false;

			// A picture smaller than the minimum on either axis is neither stretched nor enlarged;
			// a minimum of zero or less turns this check off.
			if(minStretchFitSizeArg > 0)
			{
				// False if the width or the height is less than the specified minimum size.
				bool canStretchFit = (pictureWidthArg >= minStretchFitSizeArg && pictureHeightArg >= minStretchFitSizeArg);
				stretchArg &= canStretchFit;
				fitSmallPictureArg &= canStretchFit;
			}

			double imgRatio, ownerRatio, skew;
			imgRatio = (double)pictureWidthArg / (double)pictureHeightArg;
			ownerRatio = (double)ownerWidthArg / (double)ownerHeightArg;
			// Skew is the ratio of the two aspect ratios folded to be at least 1, so a wider and a
			// taller mismatch of the same size compare equal. For example, a 400 x 300 picture in
			// a 1600 x 900 owner gives 1.333 / 1.778 = 0.75, folded to 1.333.
			skew = imgRatio / ownerRatio;
			if(skew < 1)
				skew = 1.0 / skew;
			skewArg = skew;

			if(stretchArg)
			{
				// A maximum of zero or less means no limit, so any skew is accepted and the
				// picture fills the owner exactly.
				if(skew <= stretchSkewMaxArg || stretchSkewMaxArg <= 0)
				{
					newWidthArg = ownerWidthArg;
					newHeightArg = ownerHeightArg;
					return true;
				}
			}

			// Fit by width first, keeping the aspect ratio with integer division; for example, 800
			// x 600 into 400 x 400 gives 400 x 300. Without fitSmallPictureArg the picture is
			// never enlarged beyond its own size.
			newWidthArg = fitSmallPictureArg ? ownerWidthArg : Math.Min(ownerWidthArg, pictureWidthArg);
			newHeightArg = newWidthArg != pictureWidthArg ? pictureHeightArg * newWidthArg / pictureWidthArg : pictureHeightArg;
			// If the width-based fit is too tall, refit by height instead, so the result always
			// stays within the owner.
			if(newHeightArg > ownerHeightArg)
			{
				newHeightArg = fitSmallPictureArg ? ownerHeightArg : Math.Min(ownerHeightArg, pictureHeightArg);
				newWidthArg = newHeightArg != pictureHeightArg ? pictureWidthArg * newHeightArg / pictureHeightArg : pictureWidthArg;
			}
			return false;
		}

		/// <summary>
		/// Calculates new Picture and Owner size and position (operation that resembles <c>ZoomPictureBox</c>).
		/// </summary>
		/// <param name="pictureWidthArg">Original picture width.</param>
		/// <param name="pictureHeightArg">Original picture height.</param>
		/// <param name="ownerWidthArg">Width of where the picture is to fit into.</param>
		/// <param name="ownerHeightArg">Height of where the picture is to fit into.</param>
		/// <param name="fitSmallerAxisArg">Coerce picture to fit smaller axis (true) or bigger axis (false).</param>
		/// <param name="stretchArg">True if picture is allowed to be stretched instead of being resized (no borders).</param>
		/// <param name="stretchSkewMaxArg">The max amount of stetch that is allowed.</param>
		/// <param name="fitSmallPictureArg">True if small picture should fit, i.e., may be stretched.</param>
		/// <param name="tileArg">True to tile the picture instead of centering and clipping.</param>
		/// <param name="minStretchFitSizeArg">Lower limit of minimum size on picture size in order to please stretch and fit.</param>
		/// <param name="isStretched">Out - True if picture is stretched.</param>
		/// <param name="isTiled">Out - True if picture is tiled.</param>
		/// <param name="pictureRectArg">Out - Picture rectangle.</param>
		/// <param name="ownerRectArg">Out - Owner rectangle.</param>
		/// <param name="skewArg">Out - Stretch amount.</param>
		public static void GetNewPictureSize(int pictureWidthArg, int pictureHeightArg, int ownerWidthArg, int ownerHeightArg, bool fitSmallerAxisArg, bool stretchArg, double stretchSkewMaxArg, bool fitSmallPictureArg, bool tileArg, int minStretchFitSizeArg, out bool isStretched, out bool isTiled, out Rectangle pictureRectArg, out Rectangle ownerRectArg, out double skewArg)
		{
			int pictureX, pictureY;
			int pictureW, pictureH;
			int ownerX, ownerY;
			int ownerW, ownerH;

			pictureX = 0;
			pictureY = 0;
			pictureW = pictureWidthArg;
			pictureH = pictureHeightArg;
			ownerX = 0;
			ownerY = 0;
			ownerW = ownerWidthArg;
			ownerH = ownerHeightArg;
			isStretched = false;
			isTiled = false;
			skewArg = 1.0;

			// This mode fills the owner and crops the picture. The picture rectangle becomes a
			// centered source region with the owner's aspect ratio, while the owner rectangle
			// stays at full size.
			if(fitSmallerAxisArg)
			{
				double xZoom, yZoom;
				// A zero picture width or height gives an infinite or NaN zoom here. This path has
				// none of the size guards used by the other branch.
				xZoom = (double)ownerWidthArg / (double)pictureWidthArg;
				yZoom = (double)ownerHeightArg / (double)pictureHeightArg;
				if(xZoom >= yZoom)
				{
					// Fit to smaller height, clip left-right.
					pictureH = (int)((double)pictureHeightArg / (xZoom / yZoom));
					// Halving the leftover size centers the crop region inside the source picture.
					pictureY = (pictureHeightArg - pictureH) / 2;
				}
				else
				{
					// Fit to smaller width, clip top-bottom.
					pictureW = (int)((double)pictureWidthArg / (yZoom / xZoom));
					pictureX = (pictureWidthArg - pictureW) / 2;
				}
			}
			else
			{
				// Fit to bigger axis.
				isStretched = GetNewPictureSize(pictureWidthArg, pictureHeightArg, ownerWidthArg, ownerHeightArg, stretchArg, stretchSkewMaxArg, fitSmallPictureArg, minStretchFitSizeArg, out ownerW, out ownerH, out skewArg);
				if(!isStretched)
				{
					// A tiled picture keeps the owner rectangle at the origin with the fitted
					// size, and the caller repeats it from there. Otherwise the fitted rectangle
					// is centered in the owner.
					if(tileArg)
						isTiled = true;
					else
					{
						ownerX = (ownerWidthArg - ownerW) / 2;
						ownerY = (ownerHeightArg - ownerH) / 2;
					}
				}
			}

			pictureRectArg = new Rectangle(pictureX, pictureY, pictureW, pictureH);
			ownerRectArg = new Rectangle(ownerX, ownerY, ownerW, ownerH);
		}

		/// <summary>
		/// Normalizes picture size according to specified parameters.
		/// </summary>
		/// <param name="originalWidthArg">Original picture width.</param>
		/// <param name="originalHeightArg">Original picture height.</param>
		/// <param name="isNormalizeArg">Normalize picture size.</param>
		/// <param name="isNormalizeWidthArg">Normalize picture width.</param>
		/// <param name="isNormalizeHeightArg">Normalize picture height.</param>
		/// <param name="normalizeWidthToArg">New width if width normalization is on.</param>
		/// <param name="normalizeHeightToArg">New height if height normalization is on.</param>
		/// <param name="fitSmallPicturesArg">Fit or don't fit small pictures.</param>
		/// <param name="fitSmallPicturesSizeArg">Fit if picture is smaller than this value.</param>
		/// <param name="newWidthArg">Out - New width.</param>
		/// <param name="newHeightArg">Out - New height.</param>
		/// <returns><c>true</c> if picture is resized, <c>false</c> otherwise.</returns>
		public static bool NormalizePictureSize(int originalWidthArg, int originalHeightArg, bool isNormalizeArg, bool isNormalizeWidthArg, bool isNormalizeHeightArg, int normalizeWidthToArg, int normalizeHeightToArg, bool fitSmallPicturesArg, int fitSmallPicturesSizeArg, out int newWidthArg, out int newHeightArg)
		{
			newWidthArg = originalWidthArg;
			newHeightArg = originalHeightArg;

			if(isNormalizeArg)
			{
				// When both axes are set, the picture fits inside the box with its aspect ratio
				// kept. Stretching is disabled, and the result counts as resized even if the size
				// did not change.
				if(isNormalizeWidthArg && isNormalizeHeightArg && normalizeWidthToArg > 0 && normalizeHeightToArg > 0)
				{
					double skew;
					GetNewPictureSize(originalWidthArg, originalHeightArg, normalizeWidthToArg, normalizeHeightToArg, false, 0.0, fitSmallPicturesArg, fitSmallPicturesSizeArg, out newWidthArg, out newHeightArg, out skew);
					return true;
				}
				else if(isNormalizeWidthArg && normalizeWidthToArg > 0)
				{
					// Scaling by one axis keeps the aspect ratio with integer division; for
					// example, 1024 x 768 normalized to width 512 gives 384. The original size
					// must be nonzero on the dividing axis.
					newHeightArg = (originalHeightArg * normalizeWidthToArg) / originalWidthArg;
					newWidthArg = normalizeWidthToArg;
					return true;
				}
				else if(isNormalizeHeightArg && normalizeHeightToArg > 0)
				{
					newWidthArg = (originalWidthArg * normalizeHeightToArg) / originalHeightArg;
					newHeightArg = normalizeHeightToArg;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets picture file filter to use in <c>OpenFileDialog.Filter</c>.
		/// </summary>
		/// <returns>File filter.</returns>
		public static string GetPictureFileExtFilter()
		{
			StringBuilder buf = new StringBuilder();
			foreach(ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
			{
				// Each codec lists its extensions as semicolon-separated patterns, so a trailing
				// ';' keeps every entry terminated. The result is a flat pattern list, not the
				// "description|pattern" form.
				buf.Append(info.FilenameExtension + ";");
			}
			return buf.ToString();
		} 
	
		/// <summary>
		/// Gets whether <c>fileNameArg</c> is a picture file depending on
		/// the picture formats loaded on the system (see <c>System.Drawing.ImageCodecInfo</c>).
		/// </summary>
		/// <param name="fileNameArg">File name.</param>
		/// <returns>True/false.</returns>
		public static bool IsPictureFile(string fileNameArg)
		{
			if(TextUtil.IsEmpty(fileNameArg))
				throw new ArgumentNullException("fileNameArg");
			// The search key is wrapped as "*.ext;" so that ".jp" cannot match inside "*.JPG;".
			// The comparison ignores case because codecs report their extensions in upper case.
			string ext = "*" + Path.GetExtension(fileNameArg) + ";";
			return (GetPictureFileExtFilter().ToLower().IndexOf(ext.ToLower()) >= 0);
		}

		/// <summary>
		/// Gets an encoder capable of encoding images of type <c>mimeTypeArg</c>.
		/// </summary>
		/// <param name="mimeTypeArg">MIME type (for example: "image/png" or "image/jpeg").</param>
		/// <returns>Encoder or <c>null</c> if no encoder was found.</returns>
		public static ImageCodecInfo GetEncoderInfo(string mimeTypeArg)
		{
			if(TextUtil.IsEmpty(mimeTypeArg))
				throw new ArgumentNullException("mimeTypeArg");
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for(int i = 0; i < encoders.Length; i++)
			{
				// The MIME match is exact and case-sensitive.
				if(encoders[i].MimeType == mimeTypeArg)
					return encoders[i];
			}
			return null;
		}

		/// <summary>
		/// Saves picture to disk.
		/// </summary>
		/// <remarks>
		/// This method uses the JPEG encoder.
		/// </remarks>
		/// <param name="pictureArg">Picture.</param>
		/// <param name="fileNameArg">File name.</param>
		/// <param name="qualityArg">JPEG quality.</param>
		public static void SavePicture(Image pictureArg, string fileNameArg, int qualityArg)
		{
			try
			{
				//
				// Params.
				//
				ImageCodecInfo encoder = GetEncoderInfo("image/jpeg");
				// Quality is passed as a long, which the JPEG encoder expects, and usually lies in
				// the range 0 - 100. If no JPEG encoder is found, the null encoder makes Save
				// fail, and that failure is rethrown by the catch below.
				using(EncoderParameters encoderParams = new EncoderParameters(1))
				{
					using(EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)qualityArg))
					{
						encoderParams.Param[0] = encoderParam;
						//
						// Save.
						//
						pictureArg.Save(fileNameArg, encoder, encoderParams);
					}
				}
			}
			catch(Exception e)
			{
				// Every failure is wrapped with the file name, and the original exception is kept
				// as the inner exception.
				throw new ApplicationException(String.Format(@"Failed to save file ""{0}"".", fileNameArg), e);
			}
		}

		/// <summary>
		/// Saves picture to disk.
		/// </summary>
		/// <remarks>
		/// This method uses the PNG encoder.
		/// </remarks>
		/// <param name="pictureArg">Picture.</param>
		/// <param name="fileNameArg">File name.</param>
		public static void SavePngPicture(Image pictureArg, string fileNameArg)
		{
			try
			{
				pictureArg.Save(fileNameArg, ImageFormat.Png);
			}
			catch(Exception e)
			{
				throw new ApplicationException(String.Format(@"Failed to save file ""{0}"".", fileNameArg), e);
			}
		}

		/// <summary>
		/// Saves picture to a stream.
		/// </summary>
		/// <remarks>
		/// This method uses the PNG encoder.
		/// </remarks>
		/// <param name="pictureArg">Picture.</param>
		/// <returns>Picture in PNG format.</returns>
		public static MemoryStream SavePngStream(Image pictureArg)
		{
			// The stream is left positioned at its end; the caller owns it and must seek to 0
			// before reading.
			MemoryStream pngStream = new MemoryStream();
			pictureArg.Save(pngStream, ImageFormat.Png);
			return pngStream;
		}

		/// <summary>
		/// Clones a bitmap (<c>destPictureArg = sourcePictureArg.Clone()</c>).
		/// </summary>
		/// <param name="sourcePictureArg">Source picture.</param>
		/// <param name="destPictureArg">Destination picture.</param>
		public static void CopyPicture(Bitmap sourcePictureArg, ref Bitmap destPictureArg)
		{
			if(sourcePictureArg == null)
				return;
			// The old destination bitmap is disposed before it is replaced so its GDI+ handle is
			// not leaked. Passing the same bitmap as both source and destination would dispose the
			// source before it is cloned.
			if(destPictureArg != null)
				destPictureArg.Dispose();
			destPictureArg = (Bitmap)sourcePictureArg.Clone();
		}

		/// <summary>
		/// Tiles a picture.
		/// </summary>
		/// <param name="pictureArg">Picture to tile.</param>
		/// <param name="tileWidthArg">Width.</param>
		/// <param name="tileHeightArg">Height.</param>
		public unsafe static void TilePicture(Bitmap pictureArg, int tileWidthArg, int tileHeightArg)
		{
			if(pictureArg == null)
				throw new ArgumentNullException("pictureArg");
			// The sizes must be at least 2, even though the exception type suggests a null
			// argument.
			if(tileWidthArg <= 1)
				throw new ArgumentNullException("tileWidthArg");
			if(tileHeightArg <= 1)
				throw new ArgumentNullException("tileHeightArg");
			
			BitmapData pictureImgData = null;
			try
			{
				Rectangle pictureRect = new Rectangle(0, 0, pictureArg.Width, pictureArg.Height);
				// The bitmap is locked as 32bpp so each pixel is exactly one int. Pixels are then
				// addressed as y * width + x, which assumes the stride equals width * 4.
				pictureImgData = pictureArg.LockBits(pictureRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

				int width = pictureArg.Width;
				int height = pictureArg.Height;
				int* data0 = (int*)pictureImgData.Scan0;
				int* data = (int*)pictureImgData.Scan0;

				for(int y = 0; y < height; y++)
				{
					for(int x = 0; x < width; x++)
					{
						// Each pixel copies from the top-left tile_w x tile_h block, wrapped by
						// modulo. Rows are written in increasing order, and every source index is
						// at or before the pixel being written, so the sources are already final
						// when read.
						int dataIndex = ((y % tileHeightArg) * width) + x % tileWidthArg;
						*data = *(data0 + dataIndex);
						data++;
					}
				}
			}
			finally
			{
				if(pictureImgData != null)
					pictureArg.UnlockBits(pictureImgData);
			}
		}

		/// <summary>
		/// Copies EXIF properties from one bitmap to another.
		/// </summary>
		/// <param name="sourcePictureArg">Source picture.</param>
		/// <param name="destPictureArg">Destination picture.</param>
		public static void CopyPictureExif(Bitmap sourcePictureArg, Bitmap destPictureArg)
		{
			foreach(PropertyItem pi in sourcePictureArg.PropertyItems)
			{
				destPictureArg.SetPropertyItem(pi);
				if(WorkaroundPropertyItem == null)
					WorkaroundPropertyItem = pi;
			}
		}

		/// <summary>
		/// Gets a certain EXIF property.
		/// </summary>
		/// <param name="bitmapArg">Original picture.</param>
		/// <param name="propertyCode">EXIF property ID.</param>
		/// <param name="allowDivisionArg">True to divide EXIF values (used when parsing for example 5/2).</param>
		/// <returns>Property value or "NA" if fails.</returns>
		public static string GetPictureExifProperty(Bitmap bitmapArg, int propertyCode, bool allowDivisionArg)
		{
			if(bitmapArg == null)
				throw new ArgumentNullException("bitmapArg");
			if(propertyCode < 0)
				throw new ArgumentNullException("propertyCode");

			foreach(PropertyItem pi in bitmapArg.PropertyItems)
			{
				if(pi.Id == propertyCode)
				{
					byte[] value = pi.Value;
					if(value == null || value.Length == 0)
						return "NA";
					switch(pi.Type)
					{
						// Types 5 and 10 are EXIF RATIONAL and SRATIONAL values: two 32-bit
						// integers giving a numerator and a denominator. A denominator of 1 or
						// less prints only the numerator.
						case 5:
						case 10:
							int val1 = BitConverter.ToInt32(value, 0);
							int val2 = BitConverter.ToInt32(value, 4);
							if(val1 == Int32.MaxValue)
								return "Infinity";
							if(val1 == 0)
								return "0";
							if(allowDivisionArg)
								return val2 > 1 ? ((double)val1 / (double)val2).ToString() : val1.ToString();
							else
								return val2 > 1 ? val1.ToString() + "/" + val2.ToString() : val1.ToString();
						// Type 4 (LONG) is not formatted; it falls through to the next item and
						// may end with "NA".
						case 4:
							break;
						case 3:	 
							return BitConverter.ToInt16(value, 0).ToString();
						case 2:	 
							// EXIF ASCII values end in a NUL byte, so the last byte is dropped.
							if(value.Length != 0)
								return Encoding.ASCII.GetString(value, 0, value.Length - 1);
							else
								return "";
					}
				}
				// Any property, matching or not, can seed the template used by
				// SetPictureExifCopyright.
				if(WorkaroundPropertyItem == null)
					WorkaroundPropertyItem = pi;
			}
			return "NA";
		}

		/// <summary>
		/// API Workaround to set EXIF copyright.
		/// </summary>
		/// <param name="bitmapArg">Picture.</param>
		/// <param name="copyrightArg">Copyright.</param>
		public static void SetPictureExifCopyright(Bitmap bitmapArg, string copyrightArg)
		{
			if(bitmapArg == null)
				throw new ArgumentNullException("bitmapArg");
			if(TextUtil.IsEmpty(copyrightArg))
				return;

			// Values found in the TIFF info.
			// Bug: it seems the size has to be 8 bytes greater than the actual length.
			byte[] header = new byte[] { 0x41, 0x53, 0x43, 0x49, 0x49, 0x00, 0x00, 0x00};
			
			PropertyItem copyrightItem = null;

			// Get the EXIF copyright property item.
			foreach(PropertyItem pi in bitmapArg.PropertyItems)
			{
				if(pi.Id == 0x9286 && pi.Type == 7)
					copyrightItem = pi;
			}

			// If not present fetch it from a bitmap we have EXIF data for.
			if(copyrightItem == null)
			{
				if(WorkaroundPropertyItem == null)
					throw new ApplicationException("Can't set the picture copyright. Load a picture which has EXIF data.");
				copyrightItem = WorkaroundPropertyItem;
				copyrightItem.Id = 0x9286;
				copyrightItem.Type = 7;
				copyrightItem.Len = 256 + header.Length;
			}

			// Convert copyright string to a byte array.
			byte[] pCopyrightNoNull = Encoding.ASCII.GetBytes(copyrightArg);
			// The value is a fixed size, header plus 256 bytes. Longer text is cut at 256 bytes,
			// shorter text is padded with zeros, and characters outside ASCII become '?'.
			byte[] pCopyright = new byte[header.Length + 256];
			Buffer.BlockCopy(header, 0, pCopyright, 0, header.Length);
			Buffer.BlockCopy(pCopyrightNoNull, 0, pCopyright, header.Length, Math.Min(pCopyrightNoNull.Length, 256));
			copyrightItem.Value = pCopyright;
			copyrightItem.Len = pCopyright.Length;

			// Store it to the property item list.
			bitmapArg.SetPropertyItem(copyrightItem);
		}

		/// <summary>
		/// Gets EXIF properties formatted using a template.
		/// </summary>
		/// <param name="bitmapArg">Original picture.</param>
		/// <param name="exifTemplateArg">Template to use.</param>
		/// <returns>EXIF info.</returns>
		public static string GetPictureExif(Bitmap bitmapArg, string exifTemplateArg)
		{
			if(bitmapArg == null)
				throw new ArgumentNullException("bitmapArg");
			if(string.IsNullOrEmpty(exifTemplateArg))
				return "";
			
			// The order of these values fixes the template placeholders {0} to {6}. A placeholder
			// above {6} makes string.Format throw FormatException.
			string isoSpeed = GetPictureExifProperty(bitmapArg, 0x8827, false);
			string exposureTime = GetPictureExifProperty(bitmapArg, 0x829a, false);
			string fNumber = GetPictureExifProperty(bitmapArg, 0x829d, true);
			string focalLength = GetPictureExifProperty(bitmapArg, 0x920a, true);
			string exposureBias = GetPictureExifProperty(bitmapArg, 0x9204, false);
			string subjectDistance = GetPictureExifProperty(bitmapArg, 0x9206, true);
			string model = GetPictureExifProperty(bitmapArg, 0x0110, false);
			
			return string.Format(exifTemplateArg, 
				isoSpeed,
				exposureTime,
				fNumber,
				focalLength,
				exposureBias,
				subjectDistance,
				model);
		}

		/// <summary>
		/// Gets crop rectangle.
		/// </summary>
		/// <param name="imageArg">Image.</param>
		/// <param name="cropLeftArg">Crop left.</param>
		/// <param name="cropTopArg">Crop top.</param>
		/// <param name="cropRightArg">Crop right.</param>
		/// <param name="cropBottomArg">Crop bottom.</param>
		/// <returns>Crop rectangle or <c>Rectangle.Empty</c> if nothing is cropped.</returns>
		public static Rectangle GetCropRect(Bitmap imageArg, double cropLeftArg, double cropTopArg, double cropRightArg, double cropBottomArg)
		{
			if(imageArg == null)
				throw new ArgumentNullException("imageArg");
			// Crop edges are percentages of the image and may be given in either order; they are
			// normalized so that left <= right and top <= bottom.
			double left = Math.Min(cropLeftArg, cropRightArg);
			double top = Math.Min(cropTopArg, cropBottomArg);
			double right = Math.Max(cropLeftArg, cropRightArg);
			double bottom = Math.Max(cropTopArg, cropBottomArg);
			// A crop that covers 0 - 100 % on both axes means no crop and is reported as
			// Rectangle.Empty, which Crop treats as clone only.
			if(left <= 0 && top <= 0 && left <= right && top <= bottom && right >= 100 && bottom >= 100)
				return Rectangle.Empty;
			// Percentages map to pixels with truncation; for example, 25 % of 801 pixels gives
			// 200.
			int l = (int)(imageArg.Width * left / 100);
			int t = (int)(imageArg.Height * top / 100);
			int r = (int)(imageArg.Width * right / 100);
			int b = (int)(imageArg.Height * bottom / 100);
			return new Rectangle(l, t, r - l, b - t);
		}

		/// <summary>
		/// Gets crop percentage from point <c>xArg, yArg</c> (see <c>GetCropRect</c> method).
		/// </summary>
		/// <param name="imageArg">Image.</param>
		/// <param name="xArg">X.</param>
		/// <param name="yArg">Y.</param>
		/// <returns>Percentage.</returns>
		public static PointF GetCropPercentagePoint(Bitmap imageArg, int xArg, int yArg)
		{
			if(imageArg == null)
				throw new ArgumentNullException("imageArg");
			double x = 100.0 * xArg / imageArg.Width;
			double y = 100.0 * yArg / imageArg.Height;
			return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// Crops an image.
		/// </summary>
		/// <param name="imageArg">Image to crop.</param>
		/// <param name="doCropArg">True to crop, false to clone.</param>
		/// <param name="cropRectArg">Crop rectangle.</param>
		/// <returns>Cropped image.</returns>
		public static Bitmap Crop(Bitmap imageArg, bool doCropArg, Rectangle cropRectArg)
		{
			if(imageArg == null)
				throw new ArgumentNullException("imageArg");

			if(!doCropArg || cropRectArg == Rectangle.Empty)
				return (Bitmap)imageArg.Clone();

			// The new bitmap uses the default 32bpp ARGB format, and EXIF properties are not
			// carried over. A zero-width or zero-height rectangle makes the Bitmap constructor
			// throw.
			Bitmap cropImage = new Bitmap(cropRectArg.Width, cropRectArg.Height);
			using(Graphics graphics = Graphics.FromImage(cropImage))
			{
				Rectangle rectDest = new Rectangle(0, 0, cropRectArg.Width, cropRectArg.Height);
				graphics.DrawImage(imageArg, rectDest, cropRectArg, GraphicsUnit.Pixel);
			}
			return cropImage;
		}

		/// <summary>
		/// Draws a crop frame.
		/// </summary>
		/// <param name="imageArg">Image.</param>
		/// <param name="cropRectArg">Crop rectangle.</param>
		/// <param name="cropFrameColorArg">Crop frame color.</param>
		public static void DrawCropFrame(Bitmap imageArg, Rectangle cropRectArg, Color cropFrameColorArg)
		{
			if(imageArg == null)
				throw new ArgumentNullException("imageArg");
			if(cropRectArg == Rectangle.Empty)
				return;

			using(Graphics graphics = Graphics.FromImage(imageArg))
			{
				using(Pen frame = new Pen(cropFrameColorArg, GraphicUtil.CropFrameThickness))
				{
					// Inset alignment keeps the 2-pixel frame inside the rectangle, so it covers
					// the cropped pixels and is not clipped at the image edge.
					frame.Alignment = PenAlignment.Inset;
					Rectangle destRect = new Rectangle(cropRectArg.Left, cropRectArg.Top, cropRectArg.Width, cropRectArg.Height);
					graphics.DrawRectangle(frame, destRect);
				}
			}
		}

		/// <summary>
		/// Sets the desktop wallpaper. The change is saved to the user profile and broadcast to
		/// running windows, and the API's return value is ignored.
		/// </summary>
		public static void SetWallpaper(string fileNameArg)
		{ 
			if(fileNameArg == null || fileNameArg == "")
				throw new ArgumentNullException("fileNameArg");
			SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, fileNameArg, SPIF_UPDATEINIFILE | SPIF_SENDCHANGE); 
		}
	}
}
