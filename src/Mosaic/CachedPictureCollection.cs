/*
 * Caches scaled copies of picture files, so a file drawn at the same cell size with the same
 * fitting flags is decoded and scaled only once. Load asks Find for a match. On a miss it decodes
 * the file, lets GraphicUtil choose source and destination rectangles, draws a scaled copy with a
 * few pixels of overflow past each edge, and adds it to the cache when asked. The collection owns
 * its entries' bitmaps and disposes them in Clear and Delete, so a Picture must not be used after
 * its entry is removed.
 */
namespace Got.Mosaic
{

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using Got.Libraries;

public class CachedPictureCollection: IEnumerable
{
    //--------------------------------------------------------------------------
    //
    // Public constants
    //
    //--------------------------------------------------------------------------

    public const int PictureOverflow = 4;

    //--------------------------------------------------------------------------
    //
    // Private fields
    //
    //--------------------------------------------------------------------------

    private ArrayList Items = new ArrayList();

    //--------------------------------------------------------------------------
    //
    // Public constructors
    //
    //--------------------------------------------------------------------------

    public CachedPictureCollection()
    {
    }

    //--------------------------------------------------------------------------
    //
    // Public properties
    //
    //--------------------------------------------------------------------------

    public CachedPicture this[int indexArg]
    {
        get {return((CachedPicture)Items[indexArg]);}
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

    public IEnumerator GetEnumerator()
    {
        return(Items.GetEnumerator());
    }

    public void Add(CachedPicture itemArg)
    {
        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        Items.Add(itemArg);
    }

    /// <summary>
    /// Casts the argument, so anything other than a CachedPicture throws InvalidCastException and
    /// nothing is added.
    /// </summary>
    public void Add(object itemArg)
    {
        if (itemArg == null)
            throw new ArgumentNullException("itemArg");

        Items.Add((CachedPicture)itemArg);
    }

    public void Clear()
    {
        // Bitmaps are disposed before the list is emptied, so CachedPicture objects handed out
        // earlier keep only disposed pictures.
        foreach (CachedPicture cachedPicture in Items)
            cachedPicture.Picture.Dispose();

        Items.Clear();
    }

    public void Delete(string fileNameArg)
    {
        // Removes every entry for the file, whatever cell size or flags it was scaled with; names
        // match ignoring case.
        for (int i = 0; i < Count; ++i)
        {
            CachedPicture cachedPicture = this[i];
            if (String.Compare(cachedPicture.FileName, fileNameArg,
                StringComparison.OrdinalIgnoreCase) == 0)
            {
                Items.RemoveAt(i);
                cachedPicture.Picture.Dispose();
                // Stepping back revisits slot i, which now holds the next item. With matches at
                // indexes 2 and 3, removing 2 shifts the other match into 2, and --i followed by
                // ++i checks it.
                --i;
            }
        }
    }

    public CachedPicture Find(string fileNameArg, int cellWidthArg,
        int cellHeightArg, bool fitSmallerAxisArg, bool keepAspectRatioArg)
    {
        // Returns the first entry whose name matches ignoring case and whose cell size and both
        // flags match exactly, or null.
        foreach (CachedPicture cachedPicture in Items)
        {
            if (String.Compare(cachedPicture.FileName, fileNameArg,
                StringComparison.OrdinalIgnoreCase) == 0 &&
                cachedPicture.PictureWidth == cellWidthArg &&
                cachedPicture.PictureHeight == cellHeightArg &&
                cachedPicture.FitSmallerAxis == fitSmallerAxisArg &&
                cachedPicture.KeepAspectRatio == keepAspectRatioArg)
                return(cachedPicture);
        }

        return(null);
    }

    public CachedPicture Load(string fileNameArg, int cellWidthArg,
        int cellHeightArg, bool fitSmallerAxisArg, bool keepAspectRatioArg,
        bool doCachePictureArg, out bool fromPictureCacheArg)
    {
        if (TextUtil.IsEmpty(fileNameArg))
            throw new ArgumentNullException("fileNameArg");

        CachedPicture cachedPicture = Find(
            fileNameArg, cellWidthArg, cellHeightArg, fitSmallerAxisArg,
            keepAspectRatioArg);

        // A hit returns the shared cached instance, whose bitmap the cache still owns.
        if (cachedPicture != null)
        {
            fromPictureCacheArg = true;
            return(cachedPicture);
        }

        fromPictureCacheArg = false;
        if (!File.Exists(fileNameArg))
            return(null);

        // Declared outside the try so the catch can dispose a half-made copy.
        Bitmap pictureDest = null;
        try
        {
            using (Bitmap picture = new Bitmap(fileNameArg))
            {
                // These defaults apply when neither flag is set: the whole picture is stretched
                // over the whole cell.
                Rectangle pictureDestRect = new Rectangle(0, 0, cellWidthArg,
                    cellHeightArg);

                Rectangle pictureSourceRect = new Rectangle(0, 0,
                    picture.Width, picture.Height);

                // FitSmallerAxis takes precedence over KeepAspectRatio; here GraphicUtil replaces
                // both the source and destination rectangles through its out parameters.
                if (fitSmallerAxisArg)
                {
                    bool isStretched, isTiled;
                    double skew;
                    GraphicUtil.GetNewPictureSize(picture.Width,
                        picture.Height, cellWidthArg, cellHeightArg,
                        fitSmallerAxisArg, false, 0, true, false, 0,
                        out isStretched, out isTiled, out pictureSourceRect,
                        out pictureDestRect, out skew);
                }
                else if (keepAspectRatioArg)
                {
                    int width, height;
                    double skew;
                    GraphicUtil.GetNewPictureSize(picture.Width, picture.Height,
                        cellWidthArg, cellHeightArg, false, 0,
                        true, 0, out width, out height, out skew);

                    // Centres the scaled size in the cell. A 60-pixel-high picture in an 80-pixel
                    // cell gets top (80-60)/2 = 10; an odd leftover rounds down, e.g. 5/2 = 2.
                    int pictureLeft = (cellWidthArg - width)/2;
                    int pictureTop = (cellHeightArg - height)/2;
                    pictureDestRect = new Rectangle(pictureLeft, pictureTop,
                        width, height);
                }

                // Sized to the destination rectangle, not the cell; its offset is kept only in
                // PictureRect.
                pictureDest = new Bitmap(pictureDestRect.Width,
                    pictureDestRect.Height);

                using (Graphics graphicsDest = Graphics.FromImage(pictureDest))
                {
                    Drawing.SetupGraphics(graphicsDest);

                    // Draws PictureOverflow pixels beyond every edge. A 100x60 bitmap receives the
                    // image in (-4, -4, 108, 68), and the part outside the bitmap is clipped, so
                    // its border pixels are covered by picture content.
                    Rectangle overflowPictureDestRect = new Rectangle(
                        -PictureOverflow, -PictureOverflow,
                        pictureDestRect.Width + 2*PictureOverflow,
                        pictureDestRect.Height + 2*PictureOverflow);

                    graphicsDest.DrawImage(picture, overflowPictureDestRect,
                        pictureSourceRect, GraphicsUnit.Pixel);

                    cachedPicture = new CachedPicture(fileNameArg,
                        cellWidthArg, cellHeightArg, fitSmallerAxisArg,
                        keepAspectRatioArg, pictureDest, pictureDestRect);

                    // When not cached, the returned entry and its bitmap belong to the caller.
                    if (doCachePictureArg)
                        Add(cachedPicture);

                    return(cachedPicture);
                }
            }
        }
        catch
        {
            // A scaled copy made before the failure is released.
            if (pictureDest != null)
                pictureDest.Dispose();
            // Any failure while decoding or drawing returns the same null as a missing file, with
            // fromPictureCacheArg false.
            return(null);
        }
    }
}
} // namespace Got.Mosaic
