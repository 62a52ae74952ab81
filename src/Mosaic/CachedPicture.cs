/*
 * Records one scaled bitmap together with the file name, cell size and two fitting flags it was
 * made for. CachedPictureCollection.Find compares exactly these five values to decide whether an
 * entry can be reused, and PictureRect tells where the bitmap sits inside the cell.
 */
namespace Got.Mosaic
{
using System;
using System.Drawing;
using Got.Libraries;

public class CachedPicture
{
    //--------------------------------------------------------------------------
    //
    // Private fields
    //
    //--------------------------------------------------------------------------

    private string FileNameField;
    /// <summary>
    /// The requested cell width and height, which can differ from the bitmap's own size when the
    /// picture is fitted or centred.
    /// </summary>
    private int PictureWidthField;
    private int PictureHeightField;
    private bool FitSmallerAxisField;
    private bool KeepAspectRatioField;
    /// <summary>
    /// Once the entry is added to the cache, CachedPictureCollection.Clear and Delete dispose this
    /// bitmap.
    /// </summary>
    private Bitmap PictureField;
    /// <summary>
    /// Same size as Picture; its offset places the bitmap inside the cell, e.g. (0, 10, 100, 60)
    /// for a picture centred in a 100x80 cell.
    /// </summary>
    private Rectangle PictureRectField;

    //--------------------------------------------------------------------------
    //
    // Public constructors
    //
    //--------------------------------------------------------------------------

    public CachedPicture(string fileNameArg, int pictureWidthArg,
        int pictureHeightArg, bool fitSmallerAxisArg, bool keepAspectRatioArg,
        Bitmap pictureArg, Rectangle pictureRectArg)
    {
        // File name and bitmap are both required; the lookup in CachedPictureCollection matches
        // entries on the name.
        if (TextUtil.IsEmpty(fileNameArg))
            throw new ArgumentNullException("fileNameArg");

        if (pictureArg == null)
            throw new ArgumentNullException("pictureArg");

        this.FileNameField = fileNameArg;
        this.PictureWidth = pictureWidthArg;
        this.PictureHeight = pictureHeightArg;
        this.FitSmallerAxis = fitSmallerAxisArg;
        this.KeepAspectRatio = keepAspectRatioArg;
        this.PictureField = pictureArg;
        this.PictureRectField = pictureRectArg;
    }

    //--------------------------------------------------------------------------
    //
    // Public properties
    //
    //--------------------------------------------------------------------------

    public string FileName
    {
        get {return(FileNameField);}
    }

    public int PictureWidth
    {
        get {return(PictureWidthField);}
        set {PictureWidthField = value;}
    }

    public int PictureHeight
    {
        get {return(PictureHeightField);}
        set {PictureHeightField = value;}
    }

    public bool FitSmallerAxis
    {
        get {return(FitSmallerAxisField);}
        set {FitSmallerAxisField = value;}
    }

    public bool KeepAspectRatio
    {
        get {return(KeepAspectRatioField);}
        set {KeepAspectRatioField = value;}
    }

    public Bitmap Picture
    {
        get {return(PictureField);}
    }

    public Rectangle PictureRect
    {
        get {return(PictureRectField);}
    }
}
} // namespace Got.Mosaic
