using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Got.Libraries;

namespace Got.Mosaic
{
   /// <summary>
   /// The settings of this pictures mosaic application.
   /// </summary>
   public class MosaicSettings : SettingsFile, IEditableSettings
   {
      #region Constants

      // General

      /// <summary>
      /// The file extension of the file where to save and load the settings (without dot: "."), ".mos".
      /// </summary>
      public const string FileNameExt = ".mos";

      /// <summary>
      /// The file filter for the dialogs of saving and loading settings.
      /// </summary>
      public const string FileNameFilter = "Mosaics|*" + FileNameExt;

      /// <summary>
      /// The number of profiles of this pictures mosaic application. These are configurations for the columns and rows.
      /// </summary>
      public const int ProfilesCount = 4;

      /// <summary>
      /// The default index of the current profile: 3.
      /// </summary>
      public const int ProfileIndexDef = 3;

      /// <summary>
      /// The default and presumed settings for the profiles of the number of columns of the pictures mosaic.
      /// </summary>
      public static readonly int[] ProfilesColumnsDef = new int[] { 1, 3, 6, 12 };

      /// <summary>
      /// The default and presumed settings for the profiles of the number of rows of the pictures mosaic.
      /// </summary>
      public static readonly int[] ProfilesRowsDef = new int[] { 1, 3, 6, 12 };

      /// <summary>
      /// The default value for the setting whether the pictures drawn on the picture mosaic are stretched on their smaller axis and cropped on their bigger one
      /// (they also have their aspect ratio preserved). Has priority over "KeepAspectRatio": true.
      /// </summary>
      public const bool FitSmallerAxisDef = true;

      /// <summary>
      /// The default value for the setting whether the pictures drawn on the picture mosaic have their aspect ratio preserved: true.
      /// </summary>
      public const bool KeepAspectRatioDef = true;

      // Cell inner margin

      /// <summary>
      /// The maximum allowed value for the inner cell margins: 0.7. Their sum, horizontally and vertically, cannot be bigger.
      /// </summary>
      public const double InnerCellMarginFractionMax = 0.7;

      /// <summary>
      /// The default and presumed setting for the fraction size of the inner left margin of the mosaic cells, as fraction from the cell width: 0.
      /// </summary>
      public const double InnerCellLeftMarginFractionDef = 0;

      /// <summary>
      /// The default and presumed setting for the fraction size of the inner top margin of the mosaic cells, as fraction from the cell height: 0.
      /// </summary>
      public const double InnerCellTopMarginFractionDef = 0;

      /// <summary>
      /// The default and presumed setting for the fraction size of the inner right margin of the mosaic cells, as fraction from the cell width: 0.
      /// </summary>
      public const double InnerCellRightMarginFractionDef = 0;

      /// <summary>
      /// The default and presumed setting for the fraction size of the inner bottom margin of the mosaic cells, as fraction from the cell height: 0.
      /// </summary>
      public const double InnerCellBottomMarginFractionDef = 0;

      // Cell spacing

      /// <summary>
      /// The maximum allowed value for the space between the cells of the mosaic: 0.3.
      /// </summary>
      public const double CellSpacingFractionMax = 0.3;

      /// <summary>
      /// The default setting for the space between the cells of the mosaic: 0.04 from the width.
      /// </summary>
      public const double CellSpacingFractionDef = 0.04;

      // Mosaic

      /// <summary>
      /// The minimum allowed value for the sizes of the pictures mosaic. This is for both the number of columns and rows: 2.
      /// </summary>
      public const int MosaicSizeMin = 2;

      /// <summary>
      /// The maximum allowed value for the sizes of the pictures mosaic. This is for both the number of columns and rows: 30.
      /// </summary>
      public const int MosaicSizeMax = 30;

      /// <summary>
      /// The maximum allowed value for the translucencies in the pictures mosaic: 100.
      /// </summary>
      public const int ColorTranslucencyMax = 100;

      /// <summary>
      /// The default value for the setting of the visibility of the frame: true.
      /// </summary>
      public const bool ShowCellFrameDef = true;

      /// <summary>
      /// The default value for the setting of the visibility of the cell's text boxes: true.
      /// </summary>
      public const bool ShowTextBoxesDef = true;

      /// <summary>
      /// The default value for the setting of the template for the text of the "Identifier" text box: "{0}{1}{2:00}{3:00}".
      /// </summary>
      public const string CellIdentifierTemplateDef = "{0}{1}{2:00}{3:00}";

      /// <summary>
      /// The default value for the setting of the coordinates: ShowCellCoordinates.AlwaysIfTextBoxes.
      /// </summary>
      public const ShowCellCoordinates ShowCellCoordinatesDef = ShowCellCoordinates.AlwaysIfTextBoxes;

      /// <summary>
      /// The size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed. Minimum value: 10 pixels.
      /// </summary>
      public const int TooltipHotspotSizeMin = 10;

      /// <summary>
      /// The maximum value for the size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed: 50 pixels.
      /// </summary>
      public const int TooltipHotspotSizeMax = 50;

      /// <summary>
      /// The default value for the size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed: 25 pixels.
      /// </summary>
      public const int TooltipHotspotSizeDef = 25;

      /// <summary>
      /// The minimum value for the delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot: 1.
      /// </summary>
      public const int TooltipShowDelayMin = 1;

      /// <summary>
      /// The maximum value for the delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot: 10.
      /// </summary>
      public const int TooltipShowDelayMax = 10;

      /// <summary>
      /// The default value for the delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot: 3.
      /// </summary>
      public const int TooltipShowDelayDef = 3;

      /// <summary>
      /// The minimum value for the width of the tooltip: 100 pixels.
      /// </summary>
      public const int TooltipWidthMin = 100;

      /// <summary>
      /// The maximum value for the width of the tooltip: 800 pixels.
      /// </summary>
      public const int TooltipWidthMax = 800;

      /// <summary>
      /// The default value for the width of the tooltip: 300 pixels.
      /// </summary>
      public const int TooltipWidthDef = 300;

      /// <summary>
      /// The maximum allowed value for the thickness of the frame of the mosaic, as fraction from the width: 0.2.
      /// </summary>
      public const double CellFrameThicknessFractionMax = 0.2;

      /// <summary>
      /// The default setting for the thickness of the frame of the mosaic, as fraction from the width: 0.02 from the width.
      /// </summary>
      public const double CellFrameThicknessFractionDef = 0.02;

      /// <summary>
      /// The maximum allowed value for radius of the round corners of the frame of the mosaic, as fraction of two halves from the width: 4.0.
      /// </summary>
      public const double CellFrameRoundnessFractionMax = 4.0;

      /// <summary>
      /// The default value for radius of the round corners of the frame of the mosaic, as fraction of two halves from the width: 2.0.
      /// </summary>
      public const double CellFrameRoundnessFractionDef = 2.0;

      /// <summary>
      /// The default value for the translucency of the frame of the mosaic: 0.
      /// </summary>
      public const int CellFrameTranslucencyDef = 0;

      // Lengthy operation progress

      /// <summary>
      /// The default value for the setting whether the background controls are hidden when the lengthy operation progress bar is displayed: true.
      /// </summary>
      public const bool LopHideBackgroundDef = true;

      // Search filter

      /// <summary>
      /// The default width of the tree containing the search filters.
      /// </summary>
      public const int SearchFilterTreeWidthDef = 220;

      /// <summary>
      /// The default value for the setting whether kind of focusing is used by the tree of the search filters: false.
      /// </summary>
      public const bool SearchFilterFullWidthFocusDef = false;

      /// <summary>
      /// The default value for the setting of the attributes filter: true.
      /// </summary>
      public const bool SearchFilterIncludeAttributesDef = true;

      /// <summary>
      /// The default value for the setting of the scenarios filter: true.
      /// </summary>
      public const bool SearchFilterIncludeScenariosDef = true;

      /// <summary>
      /// The default value for the setting of the numerics filter: true.
      /// </summary>
      public const bool SearchFilterIncludeNumericsDef = true;

      /// <summary>
      /// The default value for the setting of the faction filter: true.
      /// </summary>
      public const bool SearchFilterIncludeFactionDef = true;

      /// <summary>
      /// The default value for the setting of the directive filter: true.
      /// </summary>
      public const bool SearchFilterIncludeDirectiveDef = true;

      /// <summary>
      /// The default value for the setting of the lore filter: true.
      /// </summary>
      public const bool SearchFilterIncludeLoreDef = true;

      /// <summary>
      /// The default value for the setting of the identifier filter: true.
      /// </summary>
      public const bool SearchFilterIncludeIdentifierDef = true;

      /// <summary>
      /// The default value for the setting of the comment filter: true.
      /// </summary>
      public const bool SearchFilterIncludeCommentDef = true;

      /// <summary>
      /// The default value for the setting of the file name filter: true.
      /// </summary>
      public const bool SearchFilterIncludeFileNameDef = true;

      /// <summary>
      /// The default value for the setting of the linked search filter: false.
      /// </summary>
      public const bool SearchFilterIncludeLinkedSearchFiltersDef = false;

      /// <summary>
      /// The default value for the translucency of the fade color of the cell search status: 25.
      /// </summary>
      public const int SearchResultTranslucencyDef = 25;

      // General text boxes

      /// <summary>
      /// The maximum allowed value for the text boxes box margins, as fraction from the cell size: 0.5.
      /// Their sum, horizontally and vertically, cannot be bigger.
      /// </summary>
      public const double TextBoxesBoxMarginFractionMax = 0.5;

      /// <summary>
      /// The default and presumed setting for the fraction size of the text boxes box margins, as fraction from the cell size: 0.01.
      /// </summary>
      public const double TextBoxesBoxMarginFractionDef = 0.01;

      /// <summary>
      /// The maximum allowed value for the text boxes padding, as fraction of two halves from the cell size: 0.2.
      /// Their sum, horizontally and vertically, can be both positive and negative.
      /// </summary>
      public const double TextBoxesBoxPaddingFractionMax = 0.2;

      /// <summary>
      /// The default and presumed setting for the setting for the fraction size of the box paddings for the text boxes, as fraction of two halves from the cell size: 0.
      /// </summary>
      public const double TextBoxesBoxPaddingFractionDef = 0;

      /// <summary>
      /// The minimum allowed size of the text boxes, as fraction from the width of the cell: 0.1.
      /// </summary>
      public const double TextBoxesMaxWidthFractionMin = 0.1;

      /// <summary>
      /// The maximum allowed size of the text boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double TextBoxesMaxWidthFractionMax = 1.0;

      /// <summary>
      /// The default value for the translucency of the text box background: 100.
      /// </summary>
      public const int TextBoxesBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the the text boxes: "Candara".
      /// </summary>
      public const string TextBoxesFontNameDef = "Candara";

      /// <summary>
      /// The minimum allowed value for the text boxes font size, as fraction from the cell height: 0.01.
      /// </summary>
      public const double TextBoxesFontSizeFractionMin = 0.01;

      /// <summary>
      /// The maximum allowed value for the text boxes font size, as fraction from the cell height: 0.2.
      /// </summary>
      public const double TextBoxesFontSizeFractionMax = 0.2;

      /// <summary>
      /// The default setting for the fraction size of the font used for the text boxes: 0.04 from the width.
      /// </summary>
      public const double TextBoxesFontSizeFractionDef = 0.04;

      /// <summary>
      /// The minimum allowed value for the text boxes font outline, as fraction from the font size: 0.0.
      /// </summary>
      public const double TextBoxesFontOutlineFractionMin = 0.0;

      /// <summary>
      /// The maximum allowed value for the text boxes font outline, as fraction from the font size: 0.3.
      /// </summary>
      public const double TextBoxesFontOutlineFractionMax = 0.3;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the text boxes: 0.15 from the width.
      /// </summary>
      public const double TextBoxesFontOutlineFractionDef = 0.15;

      /// <summary>
      /// The maximum allowed value for the text boxes font tab size, as fraction from the font height: 5.0.
      /// </summary>
      public const double TextBoxesTabSizeFractionMax = 5.0;

      /// <summary>
      /// The default setting for the fraction size of the font tab size used for the text boxes: 0.9 from the font height.
      /// </summary>
      public const double TextBoxesTabSizeFractionDef = 0.9;

      // Cell attributes text box

      /// <summary>
      /// The default value for the setting of the alignment for the attributes boxes: right top corner.
      /// </summary>
      public const CellTextBoxAlignment AttributesBoxAlignmentDef = CellTextBoxAlignment.TopRight;

      /// <summary>
      /// The default setting for the horizontal margin placed around the attributes boxes: 0.15 from the attributes box width.
      /// </summary>
      public const double AttributesBoxHorizontalMarginFractionDef = 0.15;

      /// <summary>
      /// The default setting for the vertical margin placed around the attributes boxes: 0.01 from the attributes box width.
      /// </summary>
      public const double AttributesBoxVerticalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the padding in the attributes boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double AttributesBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the attributes boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double AttributesBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the attributes boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double AttributesMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the attributes box background: 100.
      /// </summary>
      public const int AttributesBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the attributes boxes: "Candara".
      /// </summary>
      public const string AttributesFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the attributes text box: false.
      /// </summary>
      public const bool AttributesFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the attributes text box: false.
      /// </summary>
      public const bool AttributesFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the attributes boxes: 0.043 from the attributes cell height.
      /// </summary>
      public const double AttributesFontSizeFractionDef = 0.043;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the attributes boxes: 0.09 from the attributes box width.
      /// </summary>
      public const double AttributesFontOutlineFractionDef = 0.09;

      /// <summary>
      /// The default horizontal text alignment within the attributes boxes: to the right.
      /// </summary>
      public const StringAlignment AttributesTextHorizontalAlignmentDef = StringAlignment.Far;

      // Cell scenarios text box

      /// <summary>
      /// The default value for the setting of the alignment for the scenarios boxes: right top corner.
      /// </summary>
      public const CellTextBoxAlignment ScenariosBoxAlignmentDef = CellTextBoxAlignment.TopRight;

      /// <summary>
      /// The default setting for the horizontal margin placed around the scenarios boxes: 0.01 from the scenarios box width.
      /// </summary>
      public const double ScenariosBoxHorizontalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the vertical margin placed around the scenarios boxes: 0.09 from the scenarios box width.
      /// </summary>
      public const double ScenariosBoxVerticalMarginFractionDef = 0.09;

      /// <summary>
      /// The default setting for the padding in the scenarios boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double ScenariosBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the scenarios boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double ScenariosBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the scenarios boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double ScenariosMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the scenarios box background: 100.
      /// </summary>
      public const int ScenariosBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the scenarios boxes: "Candara".
      /// </summary>
      public const string ScenariosFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the scenarios text box: false.
      /// </summary>
      public const bool ScenariosFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the scenarios text box: false.
      /// </summary>
      public const bool ScenariosFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the scenarios boxes: 0.07 from the width.
      /// </summary>
      public const double ScenariosFontSizeFractionDef = 0.07;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the scenarios boxes: 0.06 from the width.
      /// </summary>
      public const double ScenariosFontOutlineFractionDef = 0.06;

      /// <summary>
      /// The default horizontal text alignment within the scenarios boxes: to the right.
      /// </summary>
      public const StringAlignment ScenariosTextHorizontalAlignmentDef = StringAlignment.Far;

      // Cell numerics text box

      /// <summary>
      /// The default value for the setting of the alignment for the numerics boxes: right top corner.
      /// </summary>
      public const CellTextBoxAlignment NumericsBoxAlignmentDef = CellTextBoxAlignment.TopRight;

      /// <summary>
      /// The default setting for the horizontal margin placed around the numerics boxes: 0.01 from the numerics box width.
      /// </summary>
      public const double NumericsBoxHorizontalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the vertical margin placed around the numerics boxes: 0.009 from the numerics box width.
      /// </summary>
      public const double NumericsBoxVerticalMarginFractionDef = 0.009;

      /// <summary>
      /// The default setting for the padding in the numerics boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double NumericsBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the numerics boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double NumericsBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the numerics boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double NumericsMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the numerics box background: 100.
      /// </summary>
      public const int NumericsBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the numerics boxes: "Candara".
      /// </summary>
      public const string NumericsFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the numerics text box: false.
      /// </summary>
      public const bool NumericsFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the numerics text box: false.
      /// </summary>
      public const bool NumericsFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the numerics boxes: 0.07 from the width.
      /// </summary>
      public const double NumericsFontSizeFractionDef = 0.07;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the numerics boxes: 0.06 from the width.
      /// </summary>
      public const double NumericsFontOutlineFractionDef = 0.06;

      /// <summary>
      /// The default horizontal text alignment within the numerics boxes: to the right.
      /// </summary>
      public const StringAlignment NumericsTextHorizontalAlignmentDef = StringAlignment.Far;

      // Cell faction text box

      /// <summary>
      /// The default value for the setting of the alignment for the faction boxes: right top corner.
      /// </summary>
      public const CellTextBoxAlignment FactionBoxAlignmentDef = CellTextBoxAlignment.TopRight;

      /// <summary>
      /// The default setting for the horizontal margin placed around the faction boxes: 0.45 from the faction box width.
      /// </summary>
      public const double FactionBoxHorizontalMarginFractionDef = 0.45;

      /// <summary>
      /// The default setting for the vertical margin placed around the faction boxes: 0.01 from the faction box width.
      /// </summary>
      public const double FactionBoxVerticalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the padding in the faction boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double FactionBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the faction boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double FactionBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the faction boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double FactionMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the faction box background: 100.
      /// </summary>
      public const int FactionBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the faction boxes: "Wingdings".
      /// </summary>
      public const string FactionFontNameDef = "Wingdings";

      /// <summary>
      /// The default value for the bold setting in the font of the faction text box: false.
      /// </summary>
      public const bool FactionFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the faction text box: false.
      /// </summary>
      public const bool FactionFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the faction boxes: 0.07 from the width.
      /// </summary>
      public const double FactionFontSizeFractionDef = 0.07;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the faction boxes: 0.06 from the width.
      /// </summary>
      public const double FactionFontOutlineFractionDef = 0.06;

      /// <summary>
      /// The default horizontal text alignment within the faction boxes: center.
      /// </summary>
      public const StringAlignment FactionTextHorizontalAlignmentDef = StringAlignment.Center;

      // Cell directive text box

      /// <summary>
      /// The default value for the setting of the alignment for the directive boxes: left top corner.
      /// </summary>
      public const CellTextBoxAlignment DirectiveBoxAlignmentDef = CellTextBoxAlignment.TopLeft;

      /// <summary>
      /// The default setting for the horizontal margin placed around the directive boxes: 0.01 from the directive box width.
      /// </summary>
      public const double DirectiveBoxHorizontalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the vertical margin placed around the directive boxes: 0.01 from the directive box width.
      /// </summary>
      public const double DirectiveBoxVerticalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the padding in the directive boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double DirectiveBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the directive boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double DirectiveBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the directive boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double DirectiveMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the directive box background: 100.
      /// </summary>
      public const int DirectiveBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the directive boxes: "Candara".
      /// </summary>
      public const string DirectiveFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the directive text box: false.
      /// </summary>
      public const bool DirectiveFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the directive text box: false.
      /// </summary>
      public const bool DirectiveFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the directive boxes: 0.043 from the width.
      /// </summary>
      public const double DirectiveFontSizeFractionDef = 0.043;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the directive boxes: 0.09 from the width.
      /// </summary>
      public const double DirectiveFontOutlineFractionDef = 0.09;
      
      /// <summary>
      /// The default horizontal text alignment within the directive boxes: to the left.
      /// </summary>
      public const StringAlignment DirectiveTextHorizontalAlignmentDef = StringAlignment.Near;

      // Cell lore text box

      /// <summary>
      /// The default value for the setting of the alignment for the lore boxes: docked at the bottom.
      /// </summary>
      public const CellTextBoxAlignment LoreBoxAlignmentDef = CellTextBoxAlignment.DockBottom;

      /// <summary>
      /// The default setting for the horizontal margin placed around the lore boxes: 0.01 from the lore box width.
      /// </summary>
      public const double LoreBoxHorizontalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the vertical margin placed around the lore boxes: 0.01 from the lore box width.
      /// </summary>
      public const double LoreBoxVerticalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the padding in the lore boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double LoreBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the lore boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double LoreBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the lore boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double LoreMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the lore box background: 100.
      /// </summary>
      public const int LoreBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the lore boxes: "Candara".
      /// </summary>
      public const string LoreFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the lore text box: false.
      /// </summary>
      public const bool LoreFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the lore text box: false.
      /// </summary>
      public const bool LoreFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the lore boxes: 0.035 from the width.
      /// </summary>
      public const double LoreFontSizeFractionDef = 0.035;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the lore boxes: 0.1 from the width.
      /// </summary>
      public const double LoreFontOutlineFractionDef = 0.1;

      /// <summary>
      /// The default horizontal text alignment within the lore boxes: to the left.
      /// </summary>
      public const StringAlignment LoreTextHorizontalAlignmentDef = StringAlignment.Near;

      // Cell identifier text box

      /// <summary>
      /// The default value for the setting of the alignment for the identifier boxes: left top corner.
      /// </summary>
      public const CellTextBoxAlignment IdentifierBoxAlignmentDef = CellTextBoxAlignment.TopLeft;

      /// <summary>
      /// The default setting for the horizontal margin placed around the identifier boxes: 0.01 from the identifier box width.
      /// </summary>
      public const double IdentifierBoxHorizontalMarginFractionDef = 0.01;

      /// <summary>
      /// The default setting for the vertical margin placed around the identifier boxes: 0.075 from the identifier box width.
      /// </summary>
      public const double IdentifierBoxVerticalMarginFractionDef = 0.075;

      /// <summary>
      /// The default setting for the padding in the identifier boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double IdentifierBoxHorizontalPaddingFractionDef = 0;

      /// <summary>
      /// The default setting for the padding in the identifier boxes: 0.
      /// Can be both positive and negative.
      /// </summary>
      public const double IdentifierBoxVerticalPaddingFractionDef = 0;

      /// <summary>
      /// The default value for the maximum allowed size of the identifier boxes, as fraction from the width of the cell: 1.0.
      /// </summary>
      public const double IdentifierMaxWidthFractionDef = 1.0;

      /// <summary>
      /// The default value for the translucency of the identifier box background: 100.
      /// </summary>
      public const int IdentifierBackTranslucencyDef = 100;

      /// <summary>
      /// The default value for the name of the font used for the text of the identifier boxes: "Candara".
      /// </summary>
      public const string IdentifierFontNameDef = "Candara";

      /// <summary>
      /// The default value for the bold setting in the font of the identifier text box: false.
      /// </summary>
      public const bool IdentifierFontBoldDef = false;

      /// <summary>
      /// The default value for the italic setting in the font of the identifier text box: false.
      /// </summary>
      public const bool IdentifierFontItalicDef = false;

      /// <summary>
      /// The default value for the setting for the fraction size of the font used for the text of the identifier boxes: 0.02 from the width.
      /// </summary>
      public const double IdentifierFontSizeFractionDef = 0.02;

      /// <summary>
      /// The default setting for the fraction outline of the font used for the identifier boxes: 0.1 from the width.
      /// </summary>
      public const double IdentifierFontOutlineFractionDef = 0.1;

      /// <summary>
      /// The default horizontal text alignment within the identifier boxes: to the left.
      /// </summary>
      public const StringAlignment IdentifierTextHorizontalAlignmentDef = StringAlignment.Near;

      // Export settings

      /// <summary>
      /// The minimum allowed value for the width or height of the pictures to be exported: 100 pixels.
      /// </summary>
      public const int ExportSizeMin = 100;

      /// <summary>
      /// The maximum allowed value for the width or height of the pictures to be exported: 6000 pixels.
      /// </summary>
      public const int ExportSizeMax = 6000;

      /// <summary>
      /// The default value for the width of the pictures to be exported: 2800 pixels.
      /// </summary>
      public const int ExportWidthDef = 2800;

      /// <summary>
      /// The default value for the height of the pictures to be exported: 2000 pixels.
      /// </summary>
      public const int ExportHeightDef = 2000;

      /// <summary>
      /// The minimum allowed value for the compression quality of the pictures to be exported: 50.
      /// </summary>
      public const int ExportQualityMin = 50;

      /// <summary>
      /// The maximum allowed value for the compression quality of the pictures to be exported: 100.
      /// </summary>
      public const int ExportQualityMax = 100;

      /// <summary>
      /// The default value for the compression quality of the pictures to be exported: 99.
      /// </summary>
      public const int ExportQualityDef = 99;

      /// <summary>
      /// The minimum allowed value for the width or height of the pictures to be exported, measured in numbers of the mosaic columns and rows: 1.
      /// </summary>
      public const int ExportColumnsRowsMin = 1;

      /// <summary>
      /// The maximum allowed value for the width or height of the pictures to be exported, measured in numbers of the mosaic columns and rows: 30.
      /// </summary>
      public const int ExportColumnsRowsMax = 30;

      /// <summary>
      /// The default value for the number of columns (from the mosaic) of exported pictures: 1.
      /// </summary>
      public const int ExportColumnsDef = 1;

      /// <summary>
      /// The default value for the number of rows (from the mosaic) of exported pictures: 1.
      /// </summary>
      public const int ExportRowsDef = 1;

      /// <summary>
      /// The default value for the visibility of the delimiter line between the cells of the mosaic  (if the width of these delimiter lines
      /// becomes less than one pixel they are not drawn): false.
      /// </summary>
      public const bool ExportShowCellDelimiterDef = false;

      /// <summary>
      /// The default value for the visibility of the lore of the mosaic: true.
      /// </summary>
      public const bool ExportShowLoreDef = true;

      #endregion

      #region Global and Default colors

      /// <summary>
      /// The default color of the background of the general app window and some dialogs: #000000 ("Black").
      /// </summary>
      public static readonly Color GeneralBackColorDef = ColorTranslator.FromHtml("#000000");

      /// <summary>
      /// The default color of the general fonts of the general app window and some dialogs: #FFFFFF ("White").
      /// </summary>
      public static readonly Color GeneralFontColorDef = Color.White;

      /// <summary>
      /// The default color of the mosaic background, for cells which have no picture: #201611 (dark brown-gray).
      /// </summary>
      public static readonly Color CellFrameColorDef = ColorTranslator.FromHtml("#201611");

      /// <summary>
      /// The default color for the background of the lengthy operation progress bar: #000000 ("Black").
      /// </summary>
      public static readonly Color LopBackColorDef = GeneralBackColorDef;

      /// <summary>
      /// The default color for the completed progress of the lengthy operation progress bar: #C04000.
      /// </summary>
      public static readonly Color LopCompletedColorDef = ColorTranslator.FromHtml("#C04000");

      /// <summary>
      /// The default color for the remaining progress of the lengthy operation progress bar: #682000.
      /// </summary>
      public static readonly Color LopRemainingColorDef = ColorTranslator.FromHtml("#682000");

      /// <summary>
      /// The default color for the lines of the search filters tree: #888888.
      /// </summary>
      public static readonly Color SearchFilterLineColorDef = ColorTranslator.FromHtml("#888888");

      /// <summary>
      /// The default color for the focus of the search filters tree: #C04000.
      /// </summary>
      public static readonly Color SearchFilterFocusColorDef = ColorTranslator.FromHtml("#C04000");

      /// <summary>
      /// The default color for the fade color for a cell which does NOT match a search filter and has no linked search filter: #907050.
      /// </summary>
      public static readonly Color CellSearchStatusColor1Def = ColorTranslator.FromHtml("#907050");

      /// <summary>
      /// The default color for the fade color for a cell which does NOT match a search filter but has a linked search filter other than the focused one (or a child of this): #682000.
      /// </summary>
      public static readonly Color CellSearchStatusColor2Def = ColorTranslator.FromHtml("#682000");
      /// <summary>
      /// The default color for the fade color for a cell which does match a search filter but has linked search filters other than the focused one (or a child of this): #C04000.
      /// </summary>
      public static readonly Color CellSearchStatusColor3Def = ColorTranslator.FromHtml("#C04000");

      /// <summary>
      /// The default color of the background of the general app window and some dialogs: #000000 ("Black").
      /// </summary>
      public static readonly Color TextBoxesBackColorDef = GeneralBackColorDef;

      /// <summary>
      /// The default color of the general fonts of the general app window and some dialogs: #FFFFFF ("White").
      /// </summary>
      public static readonly Color TextBoxesFontColorDef = Color.White;

      /// <summary>
      /// The default setting for the color of the text outline of the font used for the text boxes, even if the text is not displayed: #000000 ("Black").
      /// </summary>
      public static readonly Color TextBoxesFontOutlineColorDef = GeneralBackColorDef;

      // The default mosaic settings

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color AttributesBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the attributes: #FFFFFF ("White").
      /// </summary>
      public static readonly Color AttributesFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the attributes: #000000 ("Black").
      /// </summary>
      public static readonly Color AttributesFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color ScenariosBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the scenarios: #FFFFFF ("White").
      /// </summary>
      public static readonly Color ScenariosFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the scenarios: #000000 ("Black").
      /// </summary>
      public static readonly Color ScenariosFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color NumericsBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the numerics: #FFFFFF ("White").
      /// </summary>
      public static readonly Color NumericsFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the numerics: #000000 ("Black").
      /// </summary>
      public static readonly Color NumericsFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color FactionBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the faction: #FFFFFF ("White").
      /// </summary>
      public static readonly Color FactionFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the faction: #000000 ("Black").
      /// </summary>
      public static readonly Color FactionFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color DirectiveBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the directive: #FD9733 ("Fulvous").
      /// </summary>
      public static readonly Color DirectiveFontColorDef = ColorTranslator.FromHtml("#FD9733");

      /// <summary>
      /// The default color of the text outline of the directive: #000000 ("Black").
      /// </summary>
      public static readonly Color DirectiveFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color LoreBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the lore: #FFFFFF ("White").
      /// </summary>
      public static readonly Color LoreFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the lore: #000000 ("Black").
      /// </summary>
      public static readonly Color LoreFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the background of the text boxes: #000000 ("Black").
      /// </summary>
      public static readonly Color IdentifierBackColorDef = TextBoxesBackColorDef;

      /// <summary>
      /// The default color of the fonts of the identifier: #FFFFFF ("White").
      /// </summary>
      public static readonly Color IdentifierFontColorDef = Color.White;

      /// <summary>
      /// The default color of the text outline of the identifier: #000000 ("Black").
      /// </summary>
      public static readonly Color IdentifierFontOutlineColorDef = TextBoxesFontOutlineColorDef;

      /// <summary>
      /// The default color of the delimiter line between the cells of the mosaic: #FFFFFF ("White").
      /// </summary>
      public static readonly Color ExportCellDelimiterColorDef = GeneralFontColorDef;

      #endregion

      #region Fields
      #region Internal

      // User settings

      /// <summary>
      /// If this field is true then the pictures mosaic must be completely reset, like if the mosaic is reloaded.
      /// This must be done if a setting is changed which influences the appearance of the pictures mosaic.
      /// </summary>
      private bool ResetMosaicField;

      // Export mosaic:

      /// <summary>
      /// Read-write.
      /// If this field is true then the image mosaic must be exported to picture file(s).
      /// </summary>
      private bool DoExportField;

      /// <summary>
      /// Read-write.
      /// The mode in which the export of the image mosaic to picture file(s) must be done.
      /// This is applied if the value of the "DoExport" field is true.
      /// </summary>
      private ExportMosaicMode ExportMosaicModeField;

      // Mosaic:

      /// <summary>
      /// The current profile index: 3.
      /// </summary>
      private int ProfileIndexField = ProfileIndexDef;

      /// <summary>
      /// If this is true then the pictures drawn on the picture mosaic are stretched on their smaller axis and cropped on their bigger one
      /// (they also have their aspect ratio preserved). Has priority over "KeepAspectRatio": true.
      /// </summary>
      private bool FitSmallerAxisField = FitSmallerAxisDef;

      /// <summary>
      /// If this is true then the pictures drawn on the picture mosaic have their aspect ratio preserved: true.
      /// </summary>
      private bool KeepAspectRatioField = KeepAspectRatioDef;

      /// <summary>
      /// The language of the text from the text boxes of cells.
      /// </summary>
      private string LanguageField;

      /// <summary>
      /// The inner left margin of the cells of the mosaic: 0.
      /// </summary>
      private double InnerCellLeftMarginFractionField = InnerCellLeftMarginFractionDef;

      /// <summary>
      /// The inner top margin of the cells of the mosaic: 0.
      /// </summary>
      private double InnerCellTopMarginFractionField = InnerCellTopMarginFractionDef;

      /// <summary>
      /// The inner right margin of the cells of the mosaic: 0.
      /// </summary>
      private double InnerCellRightMarginFractionField = InnerCellRightMarginFractionDef;

      /// <summary>
      /// The inner bottom margin of the cells of the mosaic: 0.
      /// </summary>
      private double InnerCellBottomMarginFractionField = InnerCellBottomMarginFractionDef;

      /// <summary>
      /// The space between the cells of the mosaic: 0.04 from the width.
      /// </summary>
      private double CellSpacingFractionField = CellSpacingFractionDef;

      /// <summary>
      /// The number of columns of the pictures mosaic for each profile.
      /// </summary>
      private int[] ProfilesColumnsField;

      /// <summary>
      /// The number of rows of the pictures mosaic for each profile.
      /// </summary>
      private int[] ProfilesRowsField;

      /// <summary>
      /// If this is true then the mosaic frame is displayed: true.
      /// </summary>
      private bool ShowCellFrameField = ShowCellFrameDef;

      /// <summary>
      /// If this is true then the cell text boxes are displayed: true.
      /// </summary>
      private bool ShowTextBoxesField = ShowTextBoxesDef;

      /// <summary>
      /// The text of the "Identifier" text box. This (and the cell's position) is automatically added at the end.
      /// </summary>
      private string EditionField;

      /// <summary>
      /// The thickness of the frame of the mosaic, as fraction from the width: 0.02 from the width.
      /// </summary>
      private double CellFrameThicknessFractionField = CellFrameThicknessFractionDef;

      /// <summary>
      /// The radius of the round corners of the frame of the mosaic, as fraction of two halves from the width: 2.0.
      /// </summary>
      private double CellFrameRoundnessFractionField = CellFrameRoundnessFractionDef;

      /// <summary>
      /// The color of the frame of the mosaic: #201611 (dark brown-gray).
      /// </summary>
      private SerializableColor CellFrameColorField = new SerializableColor(CellFrameColorDef);

      /// <summary>
      /// The translucency of the frame of the mosaic: 0.
      /// </summary>
      private int CellFrameTranslucencyField = CellFrameTranslucencyDef;

      /// <summary>
      /// The template for the text of the "Identifier" text box: "{0}{1}{2:00}{3:00}".
      /// </summary>
      private string CellIdentifierTemplateField = CellIdentifierTemplateDef;

      /// <summary>
      /// The case when the coordinates of mosaic cells are displayed in the "Identifier" text box: ShowCellCoordinates.AlwaysIfTextBoxes.
      /// </summary>
      private ShowCellCoordinates ShowCellCoordinatesField = ShowCellCoordinatesDef;

      /// <summary>
      /// The size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed: 25 pixels.
      /// </summary>
      private int TooltipHotspotSizeField = TooltipHotspotSizeDef;

      /// <summary>
      /// The delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot: 3.
      /// </summary>
      private int TooltipShowDelayField = TooltipShowDelayDef;

      /// <summary>
      /// The width of the tooltip: 300 pixels.
      /// </summary>
      private int TooltipWidthField = TooltipWidthDef;

      /// <summary>
      /// The tab size, as fraction from the font height, for the text used for the text boxes: 0.9.
      /// </summary>
      private double TextBoxesTabSizeFractionField = TextBoxesTabSizeFractionDef;

      /// <summary>
      /// The background color of the pictures mosaic: #000000 ("Black").
      /// </summary>
      private SerializableColor GeneralBackColorField = new SerializableColor(GeneralBackColorDef);

      /// <summary>
      /// The color of the general text: #FFFFFF ("White").
      /// </summary>
      private SerializableColor GeneralFontColorField = new SerializableColor(GeneralFontColorDef);

      /// <summary>
      /// If this is true then the background controls are hidden when the lengthy operation progress bar is displayed: true.
      /// </summary>
      private bool LopHideBackgroundField = LopHideBackgroundDef;

      /// <summary>
      /// The background color of the lengthy operation progress bar: #000000.
      /// </summary>
      private SerializableColor LopBackColorField = new SerializableColor(LopBackColorDef);

      /// <summary>
      /// The color for the completed progress of the lengthy operation progress bar: #C04000.
      /// </summary>
      private SerializableColor LopCompletedColorField = new SerializableColor(LopCompletedColorDef);

      /// <summary>
      /// The color for the remaining progress of the lengthy operation progress bar: #682000.
      /// </summary>
      private SerializableColor LopRemainingColorField = new SerializableColor(LopRemainingColorDef);

      /// <summary>
      /// The width of the tree containing the search filters: 220 pixels.
      /// This is a field so that I can know when it is modified.
      /// </summary>
      private int SearchFilterTreeWidthField = SearchFilterTreeWidthDef;

      /// <summary>
      /// If this is true then the focus rectangle from the search filters tree takes the whole width of the tree: false.
      /// </summary>
      private bool SearchFilterFullWidthFocusField = SearchFilterFullWidthFocusDef;

      /// <summary>
      /// The color of the search filter tree lines: #888888.
      /// </summary>
      private SerializableColor SearchFilterLineColorField = new SerializableColor(SearchFilterLineColorDef);

      /// <summary>
      /// The color of the search filter tree focus: #C04000.
      /// </summary>
      private SerializableColor SearchFilterFocusColorField = new SerializableColor(SearchFilterFocusColorDef);

      /// <summary>
      /// If this is true then the a search is performed in the attributes of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeAttributesField = SearchFilterIncludeAttributesDef;

      /// <summary>
      /// If this is true then the a search is performed in the Scenarios of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeScenariosField = SearchFilterIncludeScenariosDef;

      /// <summary>
      /// If this is true then the a search is performed in the Numerics of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeNumericsField = SearchFilterIncludeNumericsDef;

      /// <summary>
      /// If this is true then the a search is performed in the Faction of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeFactionField = SearchFilterIncludeFactionDef;

      /// <summary>
      /// If this is true then the a search is performed in the directive of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeDirectiveField = SearchFilterIncludeDirectiveDef;

      /// <summary>
      /// If this is true then the a search is performed in the lore of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeLoreField = SearchFilterIncludeLoreDef;

      /// <summary>
      /// If this is true then the a search is performed in the identifiers of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeIdentifierField = SearchFilterIncludeIdentifierDef;

      /// <summary>
      /// If this is true then the a search is performed in the comments of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeCommentField = SearchFilterIncludeCommentDef;

      /// <summary>
      /// If this is true then the a search is performed in the file names of the mosaic cells: true.
      /// </summary>
      private bool SearchFilterIncludeFileNameField = SearchFilterIncludeFileNameDef;

      /// <summary>
      /// If this is true then the a search is performed in the linked search filters of the mosaic cells: false.
      /// </summary>
      private bool SearchFilterIncludeLinkedSearchFiltersField = SearchFilterIncludeLinkedSearchFiltersDef;

      /// <summary>
      /// The fade color for a cell which does NOT match a search filter and has no linked search filter: #907050.
      /// </summary>
      private SerializableColor CellSearchStatusColor1Field = new SerializableColor(CellSearchStatusColor1Def);

      /// <summary>
      /// The fade color for a cell which does NOT match a search filter but has a linked search filter other than the focused one (or a child of this): #682000.
      /// </summary>
      private SerializableColor CellSearchStatusColor2Field = new SerializableColor(CellSearchStatusColor2Def);

      /// <summary>
      /// The fade color for a cell which does match a search filter but has linked search filters other than the focused one (or a child of this): #C04000.
      /// </summary>
      private SerializableColor CellSearchStatusColor3Field = new SerializableColor(CellSearchStatusColor3Def);

      /// <summary>
      /// The translucency of the fade color for a cell search status: 25.
      /// </summary>
      private int SearchResultTranslucencyField = SearchResultTranslucencyDef;

      // Attributes text box:

      /// <summary>The alignment of the attributes boxes.</summary>
      private CellTextBoxAlignment AttributesBoxAlignmentField = AttributesBoxAlignmentDef;
      /// <summary>The horizontal margin for the attributes boxes.</summary>
      private double AttributesBoxHorizontalMarginFractionField = AttributesBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the attributes boxes.</summary>
      private double AttributesBoxVerticalMarginFractionField = AttributesBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the attributes boxes.</summary>
      private double AttributesBoxHorizontalPaddingFractionField = AttributesBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the attributes boxes.</summary>
      private double AttributesBoxVerticalPaddingFractionField = AttributesBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the attributes boxes can have.</summary>
      private double AttributesMaxWidthFractionField = AttributesMaxWidthFractionDef;
      /// <summary>The background color of the attributes boxes.</summary>
      private SerializableColor AttributesBackColorField = new SerializableColor(AttributesBackColorDef);
      /// <summary>The translucency of the attributes box background.</summary>
      private int AttributesBackTranslucencyField = AttributesBackTranslucencyDef;
      /// <summary>The text color of the attributes boxes.</summary>
      private SerializableColor AttributesFontColorField = new SerializableColor(AttributesFontColorDef);
      /// <summary>The text outline color of the attributes boxes.</summary>
      private SerializableColor AttributesFontOutlineColorField = new SerializableColor(AttributesFontOutlineColorDef);
      /// <summary>The name of the font used for the attributes boxes.</summary>
      private string AttributesFontNameField = AttributesFontNameDef;
      /// <summary>True if the font used for the attributes boxes is bold.</summary>
      private bool AttributesFontBoldField = AttributesFontBoldDef;
      /// <summary>True if the font used for the attributes boxes is italic.</summary>
      private bool AttributesFontItalicField = AttributesFontItalicDef;
      /// <summary>The fraction size of the font used for the attributes boxes.</summary>
      private double AttributesFontSizeFractionField = AttributesFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the attributes boxes.</summary>
      private double AttributesFontOutlineFractionField = AttributesFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the attributes boxes.</summary>
      private StringAlignment AttributesTextHorizontalAlignmentField = AttributesTextHorizontalAlignmentDef;

      // Scenarios text box:

      /// <summary>The alignment of the scenarios boxes.</summary>
      private CellTextBoxAlignment ScenariosBoxAlignmentField = ScenariosBoxAlignmentDef;
      /// <summary>The horizontal margin for the scenarios boxes.</summary>
      private double ScenariosBoxHorizontalMarginFractionField = ScenariosBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the scenarios boxes.</summary>
      private double ScenariosBoxVerticalMarginFractionField = ScenariosBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the scenarios boxes.</summary>
      private double ScenariosBoxHorizontalPaddingFractionField = ScenariosBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the scenarios boxes.</summary>
      private double ScenariosBoxVerticalPaddingFractionField = ScenariosBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the scenarios boxes can have.</summary>
      private double ScenariosMaxWidthFractionField = ScenariosMaxWidthFractionDef;
      /// <summary>The background color of the scenarios boxes.</summary>
      private SerializableColor ScenariosBackColorField = new SerializableColor(ScenariosBackColorDef);
      /// <summary>The translucency of the scenarios box background.</summary>
      private int ScenariosBackTranslucencyField = ScenariosBackTranslucencyDef;
      /// <summary>The text color of the scenarios boxes.</summary>
      private SerializableColor ScenariosFontColorField = new SerializableColor(ScenariosFontColorDef);
      /// <summary>The text outline color of the scenarios boxes.</summary>
      private SerializableColor ScenariosFontOutlineColorField = new SerializableColor(ScenariosFontOutlineColorDef);
      /// <summary>The name of the font used for the scenarios boxes.</summary>
      private string ScenariosFontNameField = ScenariosFontNameDef;
      /// <summary>True if the font used for the scenarios boxes is bold.</summary>
      private bool ScenariosFontBoldField = ScenariosFontBoldDef;
      /// <summary>True if the font used for the scenarios boxes is italic.</summary>
      private bool ScenariosFontItalicField = ScenariosFontItalicDef;
      /// <summary>The fraction size of the font used for the scenarios boxes.</summary>
      private double ScenariosFontSizeFractionField = ScenariosFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the scenarios boxes.</summary>
      private double ScenariosFontOutlineFractionField = ScenariosFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the scenarios boxes.</summary>
      private StringAlignment ScenariosTextHorizontalAlignmentField = ScenariosTextHorizontalAlignmentDef;

      // Numerics text box:

      /// <summary>The alignment of the numerics boxes.</summary>
      private CellTextBoxAlignment NumericsBoxAlignmentField = NumericsBoxAlignmentDef;
      /// <summary>The horizontal margin for the numerics boxes.</summary>
      private double NumericsBoxHorizontalMarginFractionField = NumericsBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the numerics boxes.</summary>
      private double NumericsBoxVerticalMarginFractionField = NumericsBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the numerics boxes.</summary>
      private double NumericsBoxHorizontalPaddingFractionField = NumericsBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the numerics boxes.</summary>
      private double NumericsBoxVerticalPaddingFractionField = NumericsBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the numerics boxes can have.</summary>
      private double NumericsMaxWidthFractionField = NumericsMaxWidthFractionDef;
      /// <summary>The background color of the numerics boxes.</summary>
      private SerializableColor NumericsBackColorField = new SerializableColor(NumericsBackColorDef);
      /// <summary>The translucency of the numerics box background.</summary>
      private int NumericsBackTranslucencyField = NumericsBackTranslucencyDef;
      /// <summary>The text color of the numerics boxes.</summary>
      private SerializableColor NumericsFontColorField = new SerializableColor(NumericsFontColorDef);
      /// <summary>The text outline color of the numerics boxes.</summary>
      private SerializableColor NumericsFontOutlineColorField = new SerializableColor(NumericsFontOutlineColorDef);
      /// <summary>The name of the font used for the numerics boxes.</summary>
      private string NumericsFontNameField = NumericsFontNameDef;
      /// <summary>True if the font used for the numerics boxes is bold.</summary>
      private bool NumericsFontBoldField = NumericsFontBoldDef;
      /// <summary>True if the font used for the numerics boxes is italic.</summary>
      private bool NumericsFontItalicField = NumericsFontItalicDef;
      /// <summary>The fraction size of the font used for the numerics boxes.</summary>
      private double NumericsFontSizeFractionField = NumericsFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the numerics boxes.</summary>
      private double NumericsFontOutlineFractionField = NumericsFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the numerics boxes.</summary>
      private StringAlignment NumericsTextHorizontalAlignmentField = NumericsTextHorizontalAlignmentDef;

      // Faction text box:

      /// <summary>The alignment of the faction boxes.</summary>
      private CellTextBoxAlignment FactionBoxAlignmentField = FactionBoxAlignmentDef;
      /// <summary>The horizontal margin for the faction boxes.</summary>
      private double FactionBoxHorizontalMarginFractionField = FactionBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the faction boxes.</summary>
      private double FactionBoxVerticalMarginFractionField = FactionBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the faction boxes.</summary>
      private double FactionBoxHorizontalPaddingFractionField = FactionBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the faction boxes.</summary>
      private double FactionBoxVerticalPaddingFractionField = FactionBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the faction boxes can have.</summary>
      private double FactionMaxWidthFractionField = FactionMaxWidthFractionDef;
      /// <summary>The background color of the faction boxes.</summary>
      private SerializableColor FactionBackColorField = new SerializableColor(FactionBackColorDef);
      /// <summary>The translucency of the faction box background.</summary>
      private int FactionBackTranslucencyField = FactionBackTranslucencyDef;
      /// <summary>The text color of the faction boxes.</summary>
      private SerializableColor FactionFontColorField = new SerializableColor(FactionFontColorDef);
      /// <summary>The text outline color of the faction boxes.</summary>
      private SerializableColor FactionFontOutlineColorField = new SerializableColor(FactionFontOutlineColorDef);
      /// <summary>The name of the font used for the faction boxes.</summary>
      private string FactionFontNameField = FactionFontNameDef;
      /// <summary>True if the font used for the faction boxes is bold.</summary>
      private bool FactionFontBoldField = FactionFontBoldDef;
      /// <summary>True if the font used for the faction boxes is italic.</summary>
      private bool FactionFontItalicField = FactionFontItalicDef;
      /// <summary>The fraction size of the font used for the faction boxes.</summary>
      private double FactionFontSizeFractionField = FactionFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the faction boxes.</summary>
      private double FactionFontOutlineFractionField = FactionFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the faction boxes.</summary>
      private StringAlignment FactionTextHorizontalAlignmentField = FactionTextHorizontalAlignmentDef;

      // Directive text box:

      /// <summary>The alignment of the directive boxes.</summary>
      private CellTextBoxAlignment DirectiveBoxAlignmentField = DirectiveBoxAlignmentDef;
      /// <summary>The horizontal margin for the directive boxes.</summary>
      private double DirectiveBoxHorizontalMarginFractionField = DirectiveBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the directive boxes.</summary>
      private double DirectiveBoxVerticalMarginFractionField = DirectiveBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the directive boxes.</summary>
      private double DirectiveBoxHorizontalPaddingFractionField = DirectiveBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the directive boxes.</summary>
      private double DirectiveBoxVerticalPaddingFractionField = DirectiveBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the directive boxes can have.</summary>
      private double DirectiveMaxWidthFractionField = DirectiveMaxWidthFractionDef;
      /// <summary>The background color of the directive boxes.</summary>
      private SerializableColor DirectiveBackColorField = new SerializableColor(DirectiveBackColorDef);
      /// <summary>The translucency of the directive box background.</summary>
      private int DirectiveBackTranslucencyField = DirectiveBackTranslucencyDef;
      /// <summary>The text color of the directive boxes.</summary>
      private SerializableColor DirectiveFontColorField = new SerializableColor(DirectiveFontColorDef);
      /// <summary>The text outline color of the directive boxes.</summary>
      private SerializableColor DirectiveFontOutlineColorField = new SerializableColor(DirectiveFontOutlineColorDef);
      /// <summary>The name of the font used for the directive boxes.</summary>
      private string DirectiveFontNameField = DirectiveFontNameDef;
      /// <summary>True if the font used for the directive boxes is bold.</summary>
      private bool DirectiveFontBoldField = DirectiveFontBoldDef;
      /// <summary>True if the font used for the directive boxes is italic.</summary>
      private bool DirectiveFontItalicField = DirectiveFontItalicDef;
      /// <summary>The fraction size of the font used for the directive boxes.</summary>
      private double DirectiveFontSizeFractionField = DirectiveFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the directive boxes.</summary>
      private double DirectiveFontOutlineFractionField = DirectiveFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the directive boxes.</summary>
      private StringAlignment DirectiveTextHorizontalAlignmentField = DirectiveTextHorizontalAlignmentDef;

      // Lore text box:

      /// <summary>The alignment of the lore boxes.</summary>
      private CellTextBoxAlignment LoreBoxAlignmentField = LoreBoxAlignmentDef;
      /// <summary>The horizontal margin for the lore boxes.</summary>
      private double LoreBoxHorizontalMarginFractionField = LoreBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the lore boxes.</summary>
      private double LoreBoxVerticalMarginFractionField = LoreBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the lore boxes.</summary>
      private double LoreBoxHorizontalPaddingFractionField = LoreBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the lore boxes.</summary>
      private double LoreBoxVerticalPaddingFractionField = LoreBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the lore boxes can have.</summary>
      private double LoreMaxWidthFractionField = LoreMaxWidthFractionDef;
      /// <summary>The background color of the lore boxes.</summary>
      private SerializableColor LoreBackColorField = new SerializableColor(LoreBackColorDef);
      /// <summary>The translucency of the lore box background.</summary>
      private int LoreBackTranslucencyField = LoreBackTranslucencyDef;
      /// <summary>The text color of the lore boxes.</summary>
      private SerializableColor LoreFontColorField = new SerializableColor(LoreFontColorDef);
      /// <summary>The text outline color of the lore boxes.</summary>
      private SerializableColor LoreFontOutlineColorField = new SerializableColor(LoreFontOutlineColorDef);
      /// <summary>The name of the font used for the lore boxes.</summary>
      private string LoreFontNameField = LoreFontNameDef;
      /// <summary>True if the font used for the lore boxes is bold.</summary>
      private bool LoreFontBoldField = LoreFontBoldDef;
      /// <summary>True if the font used for the lore boxes is italic.</summary>
      private bool LoreFontItalicField = LoreFontItalicDef;
      /// <summary>The fraction size of the font used for the lore boxes.</summary>
      private double LoreFontSizeFractionField = LoreFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the lore boxes.</summary>
      private double LoreFontOutlineFractionField = LoreFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the lore boxes.</summary>
      private StringAlignment LoreTextHorizontalAlignmentField = LoreTextHorizontalAlignmentDef;

      // Identifier text box:

      /// <summary>The alignment of the identifier boxes.</summary>
      private CellTextBoxAlignment IdentifierBoxAlignmentField = IdentifierBoxAlignmentDef;
      /// <summary>The horizontal margin for the identifier boxes.</summary>
      private double IdentifierBoxHorizontalMarginFractionField = IdentifierBoxHorizontalMarginFractionDef;
      /// <summary>The vertical margin for the identifier boxes.</summary>
      private double IdentifierBoxVerticalMarginFractionField = IdentifierBoxVerticalMarginFractionDef;
      /// <summary>The horizontal padding for the identifier boxes.</summary>
      private double IdentifierBoxHorizontalPaddingFractionField = IdentifierBoxHorizontalPaddingFractionDef;
      /// <summary>The vertical padding for the identifier boxes.</summary>
      private double IdentifierBoxVerticalPaddingFractionField = IdentifierBoxVerticalPaddingFractionDef;
      /// <summary>The maximum fraction width which the identifier boxes can have.</summary>
      private double IdentifierMaxWidthFractionField = IdentifierMaxWidthFractionDef;
      /// <summary>The background color of the identifier boxes.</summary>
      private SerializableColor IdentifierBackColorField = new SerializableColor(IdentifierBackColorDef);
      /// <summary>The translucency of the identifier box background.</summary>
      private int IdentifierBackTranslucencyField = IdentifierBackTranslucencyDef;
      /// <summary>The text color of the identifier boxes.</summary>
      private SerializableColor IdentifierFontColorField = new SerializableColor(IdentifierFontColorDef);
      /// <summary>The text outline color of the identifier boxes.</summary>
      private SerializableColor IdentifierFontOutlineColorField = new SerializableColor(IdentifierFontOutlineColorDef);
      /// <summary>The name of the font used for the identifier boxes.</summary>
      private string IdentifierFontNameField = IdentifierFontNameDef;
      /// <summary>True if the font used for the identifier boxes is bold.</summary>
      private bool IdentifierFontBoldField = IdentifierFontBoldDef;
      /// <summary>True if the font used for the identifier boxes is italic.</summary>
      private bool IdentifierFontItalicField = IdentifierFontItalicDef;
      /// <summary>The fraction size of the font used for the identifier boxes.</summary>
      private double IdentifierFontSizeFractionField = IdentifierFontSizeFractionDef;
      /// <summary>The fraction outline of the font used for the identifier boxes.</summary>
      private double IdentifierFontOutlineFractionField = IdentifierFontOutlineFractionDef;
      /// <summary>The horizontal text alignment within the identifier boxes.</summary>
      private StringAlignment IdentifierTextHorizontalAlignmentField = IdentifierTextHorizontalAlignmentDef;

      // Export:

      /// <summary>
      /// The width of the exported pictures: 2800 pixels.
      /// </summary>
      private int ExportWidthField = ExportWidthDef;

      /// <summary>
      /// The height of the exported pictures: 2000 pixels.
      /// </summary>
      private int ExportHeightField = ExportHeightDef;

      /// <summary>
      /// The compression quality of the exported pictures: 99.
      /// </summary>
      private int ExportQualityField = ExportQualityDef;

      /// <summary>
      /// The number of columns (from the mosaic) of exported pictures: 1.
      /// </summary>
      private int ExportColumnsField = ExportColumnsDef;

      /// <summary>
      /// The number of rows (from the mosaic) of exported pictures: 1.
      /// </summary>
      private int ExportRowsField = ExportRowsDef;

      /// <summary>
      /// If this is true then the delimiter line between the cells of the mosaic is shown (if the width of these lines after resizing
      /// becomes less than one pixel they are not drawn): false.
      /// </summary>
      private bool ExportShowCellDelimiterField = ExportShowCellDelimiterDef;

      /// <summary>
      /// The color of the delimiter line between the cells of the mosaic: #FFFFFF ("White").
      /// </summary>
      private SerializableColor ExportCellDelimiterColorField = new SerializableColor(ExportCellDelimiterColorDef);

      /// <summary>
      /// If this is true then the lore of the mosaic is shown: true.
      /// </summary>
      private bool ExportShowLoreField = ExportShowLoreDef;

      /// <summary>
      /// The descriptors of the picture mosaic cells.
      /// </summary>
      private CellDescriptorCollection CellDescriptorsField = new CellDescriptorCollection();

      /// <summary>
      /// The item is the stored search filters.
      /// </summary>
      private StoredSearchFilterCollection SearchFiltersField;

      #endregion
      #region Public

      // Default constructor:

      /// <summary>
      /// Default constructor: Creates and sets up the new settings.
      /// </summary>
      public MosaicSettings()
      {
         // Each profile array is cloned from the static defaults because MosaicColumns and
         // MosaicRows write into the array element in place. Without the copy, editing one
         // settings object would change ProfilesColumnsDef itself. Every later instance would then
         // start from the edited values.
         ProfilesColumns = (int[])ProfilesColumnsDef.Clone();
         // The rows array is cloned for the same reason as the columns array. A write through
         // MosaicRows must never reach the shared static ProfilesRowsDef.
         ProfilesRows = (int[])ProfilesRowsDef.Clone();
         // The two assignments above go through the property setters, which set ResetMosaic and,
         // through it, IsModified. This line clears the reset request so that a freshly built
         // object does not ask for a rebuild.
         ResetMosaic = false;
         // This must stay after the line above. Setting ResetMosaic to false does not clear
         // IsModified, so this line is what makes a new object count as unmodified.
         IsModified = false;
      }
      #endregion
      #endregion

      #region Properties
      #region Internal

      /// <summary>
      /// If this is true then the pictures mosaic must be completely reset, like if the mosaic is reloaded.
      /// </summary>
      [Browsable(false), XmlIgnore]
      public bool ResetMosaic { get { return ResetMosaicField; } set { ResetMosaicField = value; if (ResetMosaicField) { IsModified = true; } } }

      /// <summary>
      /// If this field is true then the image mosaic must be exported to picture file(s).
      /// </summary>
      [Browsable(false), XmlIgnore]
      public bool DoExport { get { return this.DoExportField; } set { this.DoExportField = value; } }

      // Export mosaic:

      /// <summary>
      /// Read-write.
      /// The mode in which the export of the image mosaic to picture file(s) must be done.
      /// This is applied if the value of the "DoExport" field is true.
      /// </summary>
      [Browsable(false), XmlIgnore]
      public ExportMosaicMode ExportMosaicMode { get { return ExportMosaicModeField; } set { ExportMosaicModeField = value; } }

      /// <summary>
      /// Read-only property.
      /// Returns true if the "DoExport" property is true and the value of the "ExportMosaicMode" property is equal to the "ExportMosaicMode.PrintText" value.
      /// </summary>
      [Browsable(false), XmlIgnore]
      public bool DoPlainExport { get { return DoExport && ExportMosaicMode == ExportMosaicMode.PrintText; } }

      /// <summary>
      /// Read-only property.
      /// Returns true if the "ShowTextBoxes" field is true or if the value of the "ShowCellCoordinates" field is equal to the "ShowCellCoordinates.Always" value.
      /// If this property returns false then the text in general, not just in the text boxes, is invisible - not just the identifier text box is invisible.
      /// </summary>
      [Browsable(false), XmlIgnore]
      public bool IsTextDisplayed { get { return ShowTextBoxes || ShowCellCoordinates == ShowCellCoordinates.Always; } }

      #endregion
      #region Public

      /// <summary>
      /// The number of columns of the pictures mosaic for each profile.
      /// </summary>
      [Browsable(false), XmlArrayItem("ProfilesColumn")]
      public int[] ProfilesColumns
      {
         // The array is returned by reference. Writes into its elements bypass the setter, so they
         // do not set ResetMosaic or IsModified.
         get { return ProfilesColumnsField; }
         set
         {
            // A null array or one with more than ProfilesCount (4) elements is rejected. Element
            // values are not range-checked here. Only MosaicColumns checks a value, and only when
            // it writes one element.
            if (value == null || value.Length > ProfilesCount)
            {
               throw new ArgumentNullException("ProfilesColumns");
            }
            // The array is stored as given, not copied, so later writes by the caller into the
            // same array show through here.
            ProfilesColumnsField = value;
            // Any assignment sets ResetMosaic, including the one made while the settings file is
            // being loaded. For that reason Load clears ResetMosaic afterwards.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The number of rows of the pictures mosaic for each profile.
      /// </summary>
      [Browsable(false), XmlArrayItem("ProfilesRow")]
      public int[] ProfilesRows
      {
         // This returns the same shared array instance as the columns getter does for columns.
         // MosaicRows writes into it directly.
         get { return ProfilesRowsField; }
         set
         {
            // This applies the same rule as ProfilesColumns: null or more than 4 elements throws,
            // and the values themselves are not checked.
            if (value == null || value.Length > ProfilesCount)
            {
               throw new ArgumentNullException("ProfilesRows");
            }
            // The rows array is kept by reference, so the caller and this object share it.
            ProfilesRowsField = value;
            // Changing the row profiles changes the grid layout, so the mosaic must be rebuilt.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The current profile index: 3.
      /// </summary>
      [Browsable(false)]
      public int ProfileIndex
      {
         // The index selects which element of ProfilesColumns and ProfilesRows is used by
         // MosaicColumns and MosaicRows.
         get { return ProfileIndexField; }
         set
         {
            // Valid indices run from 0 to ProfilesCount - 1, that is 0 to 3. Both 4 and -1 throw.
            if (value < 0 || value >= ProfilesCount)
            {
               throw new ArgumentException("ProfileIndex");
            }
            // The index is stored without checking that the profile arrays are long enough to have
            // this element. The MosaicColumns and MosaicRows getters rely on that length.
            ProfileIndexField = value;
            // Switching profile changes the grid size, so the mosaic must be rebuilt even though
            // no stored profile value changed.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The language of the text from the text boxes of cells.
      /// </summary>
      [Category("Mosaic"), Description("The language of the text from the text boxes of cells.")]
      public string Language
      {
         // The value may be null; there is no default for the language.
         get { return LanguageField; }
         set
         {
            // Any value, including null or empty, is accepted and stored.
            LanguageField = value;
            // A rebuild is requested only when some cell text can appear. That means either text
            // boxes are on or coordinates are not set to Never. With text boxes off and
            // coordinates set to Never, the language change is stored and IsModified stays as it
            // was.
            if (ShowTextBoxes || ShowCellCoordinates != ShowCellCoordinates.Never)
            {
               // ResetMosaic = true also marks the settings as modified.
               ResetMosaic = true;
            }
         }
      }

      /// <summary>
      /// If this is true then the pictures drawn on the picture mosaic are stretched on their smaller axis and cropped on their bigger one
      /// (they also have their aspect ratio preserved). Has priority over "KeepAspectRatio": true.
      /// </summary>
      [Category("Mosaic"), Description("If this is true then the pictures drawn on the picture mosaic are stretched on their smaller axis and cropped on their bigger one " +
                                       "(they also have their aspect ratio preserved). Has priority over \"KeepAspectRatio\".")]
      [DefaultValue(FitSmallerAxisDef)]
      public bool FitSmallerAxis { get { return FitSmallerAxisField; } set { FitSmallerAxisField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the pictures drawn on the picture mosaic have their aspect ratio preserved: true.
      /// </summary>
      [Category("Mosaic"), Description("If this is true then the pictures drawn on the picture mosaic have their aspect ratio preserved.")]
      [DefaultValue(KeepAspectRatioDef)]
      public bool KeepAspectRatio { get { return KeepAspectRatioField; } set { KeepAspectRatioField = value; ResetMosaic = true; } }

      /// <summary>
      /// The inner left margin for the cells.
      /// </summary>
      [Category("Mosaic cell inner margin"), Description("The inner left margin for the cells.")]
      [DefaultValue(InnerCellLeftMarginFractionDef)]
      public double InnerCellLeftMarginFraction
      {
         // The value is a fraction of the cell width, not a pixel count.
         get { return InnerCellLeftMarginFractionField; }
         set
         {
            // The left and right margins together may not exceed InnerCellMarginFractionMax (0.7).
            // Example: with the right margin at 0.5, a left margin of 0.2 is accepted (0.7), but
            // 0.25 throws (0.75). Negative values always throw.
            if (value < 0 || value + InnerCellRightMarginFraction > InnerCellMarginFractionMax)
            {
               // Because each side is checked against the current value of the opposite side, the
               // order of assignment matters when both change. Example: to go from left 0.5 /
               // right 0.1 to left 0.1 / right 0.5, set the left side first. Setting the right
               // side first gives 0.5 + 0.5 = 1.0, which throws.
               throw new ArgumentException("InnerCellLeftMargin");
            }
            // The field is written only after the check, so a rejected value leaves the previous
            // margin untouched.
            InnerCellLeftMarginFractionField = value;
            // Margins change where pictures are drawn inside each cell, so the mosaic must be
            // rebuilt.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The inner top margin for the cells.
      /// </summary>
      [Category("Mosaic cell inner margin"), Description("The inner top margin for the cells.")]
      [DefaultValue(InnerCellTopMarginFractionDef)]
      public double InnerCellTopMarginFraction
      {
         // The value is a fraction of the cell height.
         get { return InnerCellTopMarginFractionField; }
         set
         {
            // The top and bottom margins together may not exceed 0.7. Example: with the bottom
            // margin at 0.3, a top margin of 0.4 is accepted and 0.41 throws.
            if (value < 0 || value + InnerCellBottomMarginFraction > InnerCellMarginFractionMax)
            {
               // As with left and right, the order matters when both vertical margins change.
               // Shrink the side that will get smaller first, so that no intermediate sum goes
               // above 0.7.
               throw new ArgumentException("InnerCellTopMargin");
            }
            // A rejected value never reaches the field.
            InnerCellTopMarginFractionField = value;
            // Changing the vertical margin changes the picture area, so the mosaic must be
            // rebuilt.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The inner right margin for the cells.
      /// </summary>
      [Category("Mosaic cell inner margin"), Description("The inner right margin for the cells.")]
      [DefaultValue(InnerCellRightMarginFractionDef)]
      public double InnerCellRightMarginFraction
      {
         // The value is a fraction of the cell width, paired with the left margin.
         get { return InnerCellRightMarginFractionField; }
         set
         {
            // The right margin is checked against the current left margin. Example: with the left
            // margin at 0.6, at most 0.1 is accepted here.
            if (value < 0 || value + InnerCellLeftMarginFraction > InnerCellMarginFractionMax)
            {
               // This is the same exception type as the other margins, with the side named in the
               // message.
               throw new ArgumentException("InnerCellRightMargin");
            }
            // The field is written only after the pair check has passed.
            InnerCellRightMarginFractionField = value;
            // Changing the picture area requires a full rebuild.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The inner bottom margin for the cells.
      /// </summary>
      [Category("Mosaic cell inner margin"), Description("The inner bottom margin for the cells.")]
      [DefaultValue(InnerCellBottomMarginFractionDef)]
      public double InnerCellBottomMarginFraction
      {
         // The value is a fraction of the cell height, paired with the top margin.
         get { return InnerCellBottomMarginFractionField; }
         set
         {
            // The bottom margin is checked against the current top margin. Example: with the top
            // margin at 0.7, only 0 is accepted here.
            if (value < 0 || value + InnerCellTopMarginFraction > InnerCellMarginFractionMax)
            {
               // Negative values and sums above 0.7 both end here.
               throw new ArgumentException("InnerCellBottomMargin");
            }
            // A rejected value leaves the previous one in place.
            InnerCellBottomMarginFractionField = value;
            // A rebuild is needed because the drawable area changed.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The space between the cells of the mosaic: 0.04 from the width.
      /// </summary>
      [Category("Mosaic"), Description("The space between the cells of the mosaic.")]
      [DefaultValue(CellSpacingFractionDef)]
      public double CellSpacingFraction
      {
         // The value is a fraction, not pixels; the default is 0.04.
         get { return CellSpacingFractionField; }
         set
         {
            // The accepted range is 0 to CellSpacingFractionMax (0.3), both ends included. For
            // example, 0.3 is accepted and 0.31 throws.
            if (value < 0 || value > CellSpacingFractionMax)
            {
               throw new ArgumentException("CellSpacingFraction");
            }
            // The field is written only after the range check.
            CellSpacingFractionField = value;
            // Spacing changes every cell position, so the mosaic must be rebuilt.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// If this is true then the mosaic frame is displayed: true.
      /// </summary>
      [Category("Mosaic"), Description("If this is true then the mosaic frame is displayed.")]
      [DefaultValue(ShowCellFrameDef)]
      public bool ShowCellFrame { get { return ShowCellFrameField; } set { ShowCellFrameField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the cell text boxes are displayed: true.
      /// </summary>
      [Category("Mosaic"), Description("If this is true then the cell text boxes are displayed.")]
      [DefaultValue(ShowTextBoxesDef)]
      public bool ShowTextBoxes { get { return ShowTextBoxesField; } set {ShowTextBoxesField = value; ResetMosaic = true; } }

      /// <summary>
      /// The text of the "Identifier" text box. This (and the cell's position) is automatically added at the end.
      /// </summary>
      [Category("Mosaic"), Description("The edition of the mosaic. This (and the cell's position) is automatically added at the end of the \"Identifier\" text box.")]
      public string Edition { get { return EditionField; } set { EditionField = value; if (IsTextDisplayed) { ResetMosaic = true; } } }

      /// <summary>
      /// The template for the text of the "Identifier" text box: "{0}{1}{2:00}{3:00}".
      /// </summary>
      [Category("Mosaic"), Description("The format of the text displayed in the \"Identifier\" text box. Placeholders: \"{0}\" - identifier, " +
                                       "\"{1}\" - mosaic edition, \"{2}\" - cell row, \"{3}\" - cell column.")]
      [DefaultValue(CellIdentifierTemplateDef)]
      public string CellIdentifierTemplate { get { return CellIdentifierTemplateField; } set { CellIdentifierTemplateField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The case when the coordinates of mosaic cells are displayed in the "Identifier" text box.
      /// </summary>
      [Category("Mosaic"), Description("The case when the coordinates of mosaic cells are displayed in the \"Identifier\" text box.")]
      [DefaultValue(ShowCellCoordinatesDef)]
      public ShowCellCoordinates ShowCellCoordinates { get { return ShowCellCoordinatesField; } set { ShowCellCoordinatesField = value; ResetMosaic = true; } }

      /// <summary>
      /// The size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed. Minimum value: 10 pixels.
      /// </summary>
      [Category("Mosaic"), Description("The size (in pixels) of the hotspot of a mosaic cell within which if the mouse is moved the tooltip is displayed.")]
      [DefaultValue(TooltipHotspotSizeDef)]
      public int TooltipHotspotSize { get { return TooltipHotspotSizeField; } set { if (value < TooltipHotspotSizeMin || value > TooltipHotspotSizeMax) { throw new ArgumentException("TooltipHotspotSize"); } TooltipHotspotSizeField = value; IsModified = true; } }

      /// <summary>
      /// The delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot.
      /// </summary>
      [Category("Mosaic"), Description("The delay (in 1 / 10 seconds) after which the tooltip is displayed for a mosaic cell, if the mouse is moved in its hotspot.")]
      [DefaultValue(TooltipShowDelayDef)]
      public int TooltipShowDelay { get { return TooltipShowDelayField; } set { if (value < TooltipShowDelayMin || value > TooltipShowDelayMax) { throw new ArgumentException("TooltipShowDelay"); } TooltipShowDelayField = value; IsModified = true; } }

      /// <summary>
      /// The width of the tooltip.
      /// </summary>
      [Category("Mosaic"), Description("The width of the tooltip.")]
      [DefaultValue(TooltipWidthDef)]
      public int TooltipWidth { get { return TooltipWidthField; } set { if (value < TooltipWidthMin || value > TooltipWidthMax) { throw new ArgumentException("TooltipWidth"); } TooltipWidthField = value; IsModified = true; } }

      /// <summary>
      /// The tab size, as fraction from the font height, for the text used for the text boxes: 0.9.
      /// </summary>
      [Category("Mosaic"), Description("The tab size, as fraction from the font height, for the text used for the text boxes.")]
      [DefaultValue(TextBoxesTabSizeFractionDef)]
      public double TextBoxesTabSizeFraction { get { return TextBoxesTabSizeFractionField; } set { if (value < 0 || value > TextBoxesTabSizeFractionMax) { throw new ArgumentException("TextBoxesTabSizeFraction"); } TextBoxesTabSizeFractionField = value; if (IsTextDisplayed) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the pictures mosaic: #000000 ("Black").
      /// </summary>
      [Category("Mosaic"), Description("The background color of the pictures mosaic.")]
      public SerializableColor GeneralBackColor { get { return DoPlainExport ? SerializableColor.White : GeneralBackColorField; } set { GeneralBackColorField = value; ResetMosaic = true; } }

      /// <summary>
      /// The color of the general text: #FFFFFF ("White").
      /// </summary>
      [Category("Mosaic"), Description("The color of the general text.")]
      public SerializableColor GeneralFontColor { get { return DoPlainExport ? SerializableColor.Black : GeneralFontColorField; } set { GeneralFontColorField = value; IsModified = true; } }

      /// <summary>
      /// The thickness of the frame of the mosaic, as fraction from the width: 0.02 from the width.
      /// </summary>
      [Category("Mosaic"), Description("The thickness of the frame of the mosaic. Use 0 for a single pixel.")]
      [DefaultValue(CellFrameThicknessFractionDef )]
      public double CellFrameThicknessFraction { get { return DoPlainExport ? 0 : CellFrameThicknessFractionField; } set { if (value < 0 || value > CellFrameThicknessFractionMax) { throw new ArgumentException("CellFrameThicknessFraction"); } CellFrameThicknessFractionField = value; if (ShowCellFrame) { ResetMosaic = true; } } }

      /// <summary>
      /// The radius of the round corners of the frame of the mosaic, as fraction of two halves from the width: 2.0.
      /// </summary>
      [Category("Mosaic"), Description("The radius of the round corners of the frame of the mosaic.")]
      [DefaultValue(CellFrameRoundnessFractionDef)]
      public double CellFrameRoundnessFraction { get { return DoPlainExport ? 0 : CellFrameRoundnessFractionField; } set { if (value < 0 || value > CellFrameRoundnessFractionMax) { throw new ArgumentException("CellFrameRoundnessFraction"); } CellFrameRoundnessFractionField = value; if (ShowCellFrame) { ResetMosaic = true; } } }

      /// <summary>
      /// The color of the frame of the mosaic: #201611 (dark brown-gray).
      /// </summary>
      [Category("Mosaic"), Description("The color of the mosaic frame.")]
      public SerializableColor CellFrameColor { get { return DoPlainExport ? SerializableColor.Black : CellFrameColorField; } set { CellFrameColorField = value; if (ShowCellFrame) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the frame of the mosaic: 0.
      /// </summary>
      [Category("Mosaic"), Description("The translucency of the frame of the mosaic.")]
      [DefaultValue(CellFrameTranslucencyDef)]
      public int CellFrameTranslucency { get { return DoPlainExport ? 0 : CellFrameTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("CellFrameTranslucency"); } CellFrameTranslucencyField = value; if (ShowCellFrame) { ResetMosaic = true; } } }

      /// <summary>
      /// If this is true then the background controls are hidden when the lengthy operation progress bar is displayed: true.
      /// </summary>
      [Category("Lengthy operation progress"), Description("If this is true then the background controls are hidden when the lengthy operation progress bar is displayed.")]
      [DefaultValue(LopHideBackgroundDef)]
      public bool LopHideBackground { get { return LopHideBackgroundField; } set { LopHideBackgroundField = value; IsModified = true; } }

      /// <summary>
      /// The background color of the lengthy operation progress bar: #000000.
      /// </summary>
      [Category("Lengthy operation progress"), Description("The background color of the lengthy operation progress bar.")]
      public SerializableColor LopBackColor { get { return DoPlainExport ? SerializableColor.White : LopBackColorField; } set { LopBackColorField = value; IsModified = true; } }

      /// <summary>
      /// The color for the completed progress of the lengthy operation progress bar: #C04000.
      /// </summary>
      [Category("Lengthy operation progress"), Description("The color for the completed progress of the lengthy operation progress bar.")]
      public SerializableColor LopCompletedColor { get { return DoPlainExport ? SerializableColor.White : LopCompletedColorField; } set { LopCompletedColorField = value; IsModified = true; } }

      /// <summary>
      /// The color for the remaining progress of the lengthy operation progress bar: #682000.
      /// </summary>
      [Category("Lengthy operation progress"), Description("The color for the remaining progress of the lengthy operation progress bar.")]
      public SerializableColor LopRemainingColor { get { return DoPlainExport ? SerializableColor.White : LopRemainingColorField; } set { LopRemainingColorField = value; IsModified = true; } }

      /// <summary>
      /// The width of the tree containing the search filters: 220 pixels.
      /// </summary>
      [Browsable(false)]
      public int SearchFilterTreeWidth
      {
         // This is the width in pixels of the search filter tree. It is hidden from the property
         // grid but still saved with the settings.
         get { return SearchFilterTreeWidthField; }
         set
         {
            // Only positive widths are accepted; 0 throws. There is no upper bound.
            if (value <= 0)
            {
               throw new ArgumentException("SearchFilterTreeWidth");
            }
            // The value is stored only when positive.
            SearchFilterTreeWidthField = value;
            // A width change asks for a full rebuild, which also marks the settings as modified.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// If this is true then the focus rectangle from the search filters tree takes the whole width of the tree: false.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the focus rectangle from the search filters tree takes the whole width of the tree.")]
      [DefaultValue(SearchFilterFullWidthFocusDef)]
      public bool SearchFilterFullWidthFocus { get { return SearchFilterFullWidthFocusField; } set { SearchFilterFullWidthFocusField = value; IsModified = true; } }

      /// <summary>
      /// The color of the search filter tree lines: #888888.
      /// </summary>
      [Category("Search filter"), Description("The color of the search filter tree lines.")]
      public SerializableColor SearchFilterLineColor { get { return DoPlainExport ? SerializableColor.Black : SearchFilterLineColorField; } set { SearchFilterLineColorField = value; IsModified = true; } }

      /// <summary>
      /// The color of the search filter tree focus: #C04000.
      /// </summary>
      [Category("Search filter"), Description("The color of the search filter tree focus.")]
      public SerializableColor SearchFilterFocusColor { get { return DoPlainExport ? SerializableColor.Black : SearchFilterFocusColorField; } set { SearchFilterFocusColorField = value; IsModified = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the attributes of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the attributes of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeAttributesDef)]
      public bool SearchFilterIncludeAttributes { get { return SearchFilterIncludeAttributesField; } set { SearchFilterIncludeAttributesField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the Scenarios of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the Scenarios of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeScenariosDef)]
      public bool SearchFilterIncludeScenarios { get { return SearchFilterIncludeScenariosField; } set { SearchFilterIncludeScenariosField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the Numerics of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the Numerics of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeNumericsDef)]
      public bool SearchFilterIncludeNumerics { get { return SearchFilterIncludeNumericsField; } set { SearchFilterIncludeNumericsField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the Faction of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the Faction of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeFactionDef)]
      public bool SearchFilterIncludeFaction { get { return SearchFilterIncludeFactionField; } set { SearchFilterIncludeFactionField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the directive of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the directive of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeDirectiveDef)]
      public bool SearchFilterIncludeDirective { get { return SearchFilterIncludeDirectiveField; } set { SearchFilterIncludeDirectiveField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the lore of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the lore of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeLoreDef)]
      public bool SearchFilterIncludeLore { get { return SearchFilterIncludeLoreField; } set { SearchFilterIncludeLoreField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the identifiers of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the identifiers of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeIdentifierDef)]
      public bool SearchFilterIncludeIdentifier { get { return SearchFilterIncludeIdentifierField; } set { SearchFilterIncludeIdentifierField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the comments of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the comments of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeCommentDef)]
      public bool SearchFilterIncludeComment { get { return SearchFilterIncludeCommentField; } set { SearchFilterIncludeCommentField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the file names of the mosaic cells: true.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the file names of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeFileNameDef)]
      public bool SearchFilterIncludeFileName { get { return SearchFilterIncludeFileNameField; } set { SearchFilterIncludeFileNameField = value; ResetMosaic = true; } }

      /// <summary>
      /// If this is true then the a search is performed in the linked search filters of the mosaic cells: false.
      /// </summary>
      [Category("Search filter"), Description("If this is true then the a search is performed in the linked search filters of the mosaic cells.")]
      [DefaultValue(SearchFilterIncludeLinkedSearchFiltersDef)]
      public bool SearchFilterIncludeLinkedSearchFilters { get { return SearchFilterIncludeLinkedSearchFiltersField; } set { SearchFilterIncludeLinkedSearchFiltersField = value; ResetMosaic = true; } }

      /// <summary>
      /// The fade color for a cell which does NOT match a search filter and has no linked search filter: #907050.
      /// </summary>
      [Category("Search status"), Description("The fade color for a cell which does NOT match a search filter and has no linked search filter.")]
      public SerializableColor CellSearchStatusColor1 { get { return DoPlainExport ? SerializableColor.White : CellSearchStatusColor1Field; } set { CellSearchStatusColor1Field = value; ResetMosaic = true; } }

      /// <summary>
      /// The fade color for a cell which does NOT match a search filter but has a linked search filter other than the focused one (or a child of this): #682000.
      /// </summary>
      [Category("Search status"), Description("The fade color for a cell which does NOT match a search filter but has a linked search filter other than the " +
                                            "focused one (or a child of this).")]
      public SerializableColor CellSearchStatusColor2 { get { return DoPlainExport ? SerializableColor.White : CellSearchStatusColor2Field; } set { CellSearchStatusColor2Field = value; ResetMosaic = true; } }

      /// <summary>
      /// The fade color for a cell which does match a search filter but has linked search filters other than the focused one (or a child of this): #C04000.
      /// </summary>
      [Category("Search status"), Description("The fade color for a cell which does match a search filter but has linked search filters " +
                                            "other than the focused one (or a child of this).")]
      public SerializableColor CellSearchStatusColor3 { get { return DoPlainExport ? SerializableColor.White : CellSearchStatusColor3Field; } set { CellSearchStatusColor3Field = value; ResetMosaic = true; } }

      /// <summary>
      /// The translucency of the fade color for a cell search status: 25.
      /// </summary>
      [Category("Search status"), Description("The translucency of the fade color for a cell search status.")]
      [DefaultValue(SearchResultTranslucencyDef)]
      public int SearchResultTranslucency { get { return DoPlainExport ? 100 : SearchResultTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("SearchResultTranslucency"); } SearchResultTranslucencyField = value; ResetMosaic = true; } }

      // General text box settings for each category: attributes, scenarios, numerics, faction, directive, lore and identifier.

      #region Attributes text box

      /// <summary>
      /// The alignment of the attributes boxes: right top corner.
      /// </summary>
      [Category("Cell attributes"), Description("The alignment of the attributes boxes.")]
      [DefaultValue(AttributesBoxAlignmentDef)]
      public CellTextBoxAlignment AttributesBoxAlignment { get { return AttributesBoxAlignmentField; } set { AttributesBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the attributes boxes: 0.15.
      /// </summary>
      [Category("Cell attributes"), Description("The horizontal margin for the attributes boxes.")]
      [DefaultValue(AttributesBoxHorizontalMarginFractionDef)]
      public double AttributesBoxHorizontalMarginFraction { get { return AttributesBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("AttributesBoxHorizontalMargin"); } AttributesBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the attributes boxes: 0.01.
      /// </summary>
      [Category("Cell attributes"), Description("The vertical margin for the attributes boxes.")]
      [DefaultValue(AttributesBoxVerticalMarginFractionDef)]
      public double AttributesBoxVerticalMarginFraction { get { return AttributesBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("AttributesBoxVerticalMargin"); } AttributesBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the attributes boxes: 0.
      /// </summary>
      [Category("Cell attributes"), Description("The horizontal padding for the attributes boxes.")]
      [DefaultValue(AttributesBoxHorizontalPaddingFractionDef)]
      public double AttributesBoxHorizontalPaddingFraction { get { return AttributesBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("AttributesBoxHorizontalPadding"); } AttributesBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the attributes boxes: 0.
      /// </summary>
      [Category("Cell attributes"), Description("The vertical padding for the attributes boxes.")]
      [DefaultValue(AttributesBoxVerticalPaddingFractionDef)]
      public double AttributesBoxVerticalPaddingFraction { get { return AttributesBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("AttributesBoxVerticalPadding"); } AttributesBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the attributes boxes can have: 1.0.
      /// This has priority over the setting of the "AttributesBoxAlignment" field.
      /// </summary>
      [Category("Cell attributes"), Description("The maximum fraction width which the attributes boxes can have. Has priority over \"AttributesBoxAlignment\".")]
      [DefaultValue(AttributesMaxWidthFractionDef)]
      public double AttributesMaxWidthFraction { get { return AttributesMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("AttributesMaxWidthFraction"); } AttributesMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the attributes boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell attributes"), Description("The background color of the attributes boxes.")]
      public SerializableColor AttributesBackColor { get { return DoPlainExport ? SerializableColor.White : AttributesBackColorField; } set { AttributesBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the attributes box background: 100.
      /// </summary>
      [Category("Cell attributes"), Description("The translucency of the background of the attributes boxes.")]
      [DefaultValue(AttributesBackTranslucencyDef)]
      public int AttributesBackTranslucency { get { return DoPlainExport ? 100 : AttributesBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("AttributesBackTranslucency"); } AttributesBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the attributes boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell attributes"), Description("The text color of the attributes boxes.")]
      public SerializableColor AttributesFontColor { get { return DoPlainExport ? SerializableColor.Black : AttributesFontColorField; } set { AttributesFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the attributes: #000000 ("Black").
      /// </summary>
      [Category("Cell attributes"), Description("The text outline color of the attributes.")]
      public SerializableColor AttributesFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : AttributesFontOutlineColorField; } set { AttributesFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the attributes boxes: "Candara".
      /// </summary>
      [Category("Cell attributes"), Description("The name of the font used for the attributes.")]
      [DefaultValue(AttributesFontNameDef)]
      public string AttributesFontName { get { return AttributesFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("AttributesFontName"); } AttributesFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the attributes boxes is bold.
      /// </summary>
      [Category("Cell attributes"), Description("If this is true then the font used for the attributes boxes is bold.")]
      [DefaultValue(AttributesFontBoldDef)]
      public bool AttributesFontBold { get { return AttributesFontBoldField; } set { AttributesFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the attributes boxes is italic.
      /// </summary>
      [Category("Cell attributes"), Description("If this is true then the font used for the attributes boxes is italic.")]
      [DefaultValue(AttributesFontItalicDef)]
      public bool AttributesFontItalic { get { return AttributesFontItalicField; } set { AttributesFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the attributes boxes: 0.043 from the attributes cell height.
      /// </summary>
      [Category("Cell attributes"), Description("The fraction size of the font used for the attributes boxes.")]
      [DefaultValue(AttributesFontSizeFractionDef)]
      public double AttributesFontSizeFraction { get { return AttributesFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("AttributesFontSizeFraction"); } AttributesFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the attributes boxes: 0.09 from the attributes box width.
      /// </summary>
      [Category("Cell attributes"), Description("The fraction outline of the font used for the attributes boxes.")]
      [DefaultValue(AttributesFontOutlineFractionDef)]
      public double AttributesFontOutlineFraction { get { return DoPlainExport ? 0 : AttributesFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("AttributesFontOutlineFraction"); } AttributesFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The attributes texts are centered in the attributes boxes: to the right.
      /// </summary>
      [Category("Cell attributes"), Description("The attributes texts are centered in the attributes boxes.")]
      [DefaultValue(AttributesTextHorizontalAlignmentDef)]
      public StringAlignment AttributesTextHorizontalAlignment { get { return AttributesTextHorizontalAlignmentField; } set { AttributesTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Scenarios text box

      /// <summary>
      /// The alignment of the Scenarios boxes: right top corner.
      /// </summary>
      [Category("Cell scenarios"), Description("The alignment of the scenarios boxes.")]
      [DefaultValue(ScenariosBoxAlignmentDef)]
      public CellTextBoxAlignment ScenariosBoxAlignment { get { return ScenariosBoxAlignmentField; } set { ScenariosBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the scenarios boxes: 0.01.
      /// </summary>
      [Category("Cell scenarios"), Description("The horizontal margin for the scenarios boxes.")]
      [DefaultValue(ScenariosBoxHorizontalMarginFractionDef)]
      public double ScenariosBoxHorizontalMarginFraction { get { return ScenariosBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("ScenariosBoxHorizontalMargin"); } ScenariosBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the Scenarios boxes: 0.09.
      /// </summary>
      [Category("Cell scenarios"), Description("The vertical margin for the scenarios boxes.")]
      [DefaultValue(ScenariosBoxVerticalMarginFractionDef)]
      public double ScenariosBoxVerticalMarginFraction { get { return ScenariosBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("ScenariosBoxVerticalMargin"); } ScenariosBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the scenarios boxes: 0.
      /// </summary>
      [Category("Cell scenarios"), Description("The horizontal padding for the scenarios boxes.")]
      [DefaultValue(ScenariosBoxHorizontalPaddingFractionDef)]
      public double ScenariosBoxHorizontalPaddingFraction { get { return ScenariosBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("ScenariosBoxHorizontalPadding"); } ScenariosBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the Scenarios boxes: 0.
      /// </summary>
      [Category("Cell scenarios"), Description("The vertical padding for the scenarios boxes.")]
      [DefaultValue(ScenariosBoxVerticalPaddingFractionDef)]
      public double ScenariosBoxVerticalPaddingFraction { get { return ScenariosBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("ScenariosBoxVerticalPadding"); } ScenariosBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the Scenarios boxes can have: 1.0.
      /// This has priority over the setting of the "ScenariosBoxAlignment" field.
      /// </summary>
      [Category("Cell scenarios"), Description("The maximum fraction width which the scenarios boxes can have. Has priority over \"ScenariosBoxAlignment\".")]
      [DefaultValue(ScenariosMaxWidthFractionDef)]
      public double ScenariosMaxWidthFraction { get { return ScenariosMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("ScenariosMaxWidthFraction"); } ScenariosMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the Scenarios boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell scenarios"), Description("The background color of the scenarios boxes.")]
      public SerializableColor ScenariosBackColor { get { return DoPlainExport ? SerializableColor.White : ScenariosBackColorField; } set { ScenariosBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the Scenarios box background: 100.
      /// </summary>
      [Category("Cell scenarios"), Description("The translucency of the background of the scenarios boxes.")]
      [DefaultValue(ScenariosBackTranslucencyDef)]
      public int ScenariosBackTranslucency { get { return DoPlainExport ? 100 : ScenariosBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("ScenariosBackTranslucency"); } ScenariosBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the Scenarios boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell scenarios"), Description("The text color of the scenarios boxes.")]
      public SerializableColor ScenariosFontColor { get { return DoPlainExport ? SerializableColor.Black : ScenariosFontColorField; } set { ScenariosFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the Scenarios boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell scenarios"), Description("The text outline color of the scenarios boxes.")]
      public SerializableColor ScenariosFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : ScenariosFontOutlineColorField; } set { ScenariosFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the Scenarios boxes: "Candara".
      /// </summary>
      [Category("Cell scenarios"), Description("The name of the font used for the scenarios boxes.")]
      [DefaultValue(ScenariosFontNameDef)]
      public string ScenariosFontName { get { return ScenariosFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("ScenariosFontName"); } ScenariosFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Scenarios boxes is bold.
      /// </summary>
      [Category("Cell scenarios"), Description("If this is true then the font used for the scenarios boxes is bold.")]
      [DefaultValue(ScenariosFontBoldDef)]
      public bool ScenariosFontBold { get { return ScenariosFontBoldField; } set { ScenariosFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Scenarios boxes is italic.
      /// </summary>
      [Category("Cell scenarios"), Description("If this is true then the font used for the scenarios boxes is italic.")]
      [DefaultValue(ScenariosFontItalicDef)]
      public bool ScenariosFontItalic { get { return ScenariosFontItalicField; } set { ScenariosFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the Scenarios boxes: 0.07 from the width.
      /// </summary>
      [Category("Cell scenarios"), Description("The fraction size of the font used for the scenarios boxes.")]
      [DefaultValue(ScenariosFontSizeFractionDef)]
      public double ScenariosFontSizeFraction { get { return ScenariosFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("ScenariosFontSizeFraction"); } ScenariosFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the Scenarios boxes: 0.06 from the width.
      /// </summary>
      [Category("Cell scenarios"), Description("The fraction outline of the font used for the scenarios boxes.")]
      [DefaultValue(ScenariosFontOutlineFractionDef)]
      public double ScenariosFontOutlineFraction { get { return DoPlainExport ? 0 : ScenariosFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("ScenariosFontOutlineFraction"); } ScenariosFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The Scenarios texts are centered in the Scenarios boxes: to the right.
      /// </summary>
      [Category("Cell scenarios"), Description("The Scenarios texts are centered in the scenarios boxes.")]
      [DefaultValue(ScenariosTextHorizontalAlignmentDef)]
      public StringAlignment ScenariosTextHorizontalAlignment { get { return ScenariosTextHorizontalAlignmentField; } set { ScenariosTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Numerics text box

      /// <summary>
      /// The alignment of the Numerics boxes: right top corner.
      /// </summary>
      [Category("Cell numerics"), Description("The alignment of the numerics boxes.")]
      [DefaultValue(NumericsBoxAlignmentDef)]
      public CellTextBoxAlignment NumericsBoxAlignment { get { return NumericsBoxAlignmentField; } set { NumericsBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the numerics boxes: 0.01.
      /// </summary>
      [Category("Cell numerics"), Description("The horizontal margin for the numerics boxes.")]
      [DefaultValue(NumericsBoxHorizontalMarginFractionDef)]
      public double NumericsBoxHorizontalMarginFraction { get { return NumericsBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("NumericsBoxHorizontalMargin"); } NumericsBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the Numerics boxes: 0.009.
      /// </summary>
      [Category("Cell numerics"), Description("The vertical margin for the numerics boxes.")]
      [DefaultValue(NumericsBoxVerticalMarginFractionDef)]
      public double NumericsBoxVerticalMarginFraction { get { return NumericsBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("NumericsBoxVerticalMargin"); } NumericsBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the numerics boxes: 0.
      /// </summary>
      [Category("Cell numerics"), Description("The horizontal padding for the numerics boxes.")]
      [DefaultValue(NumericsBoxHorizontalPaddingFractionDef)]
      public double NumericsBoxHorizontalPaddingFraction { get { return NumericsBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("NumericsBoxHorizontalPadding"); } NumericsBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the Numerics boxes: 0.
      /// </summary>
      [Category("Cell numerics"), Description("The vertical padding for the numerics boxes.")]
      [DefaultValue(NumericsBoxVerticalPaddingFractionDef)]
      public double NumericsBoxVerticalPaddingFraction { get { return NumericsBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("NumericsBoxVerticalPadding"); } NumericsBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the Numerics boxes can have: 1.0.
      /// This has priority over the setting of the "NumericsBoxAlignment" field.
      /// </summary>
      [Category("Cell numerics"), Description("The maximum fraction width which the numerics boxes can have. Has priority over \"NumericsBoxAlignment\".")]
      [DefaultValue(NumericsMaxWidthFractionDef)]
      public double NumericsMaxWidthFraction { get { return NumericsMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("NumericsMaxWidthFraction"); } NumericsMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the Numerics boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell numerics"), Description("The background color of the numerics boxes.")]
      public SerializableColor NumericsBackColor { get { return DoPlainExport ? SerializableColor.White : NumericsBackColorField; } set { NumericsBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the Numerics box background: 100.
      /// </summary>
      [Category("Cell numerics"), Description("The translucency of the background of the numerics boxes.")]
      [DefaultValue(NumericsBackTranslucencyDef)]
      public int NumericsBackTranslucency { get { return DoPlainExport ? 100 : NumericsBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("NumericsBackTranslucency"); } NumericsBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the Numerics boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell numerics"), Description("The text color of the numerics boxes.")]
      public SerializableColor NumericsFontColor { get { return DoPlainExport ? SerializableColor.Black : NumericsFontColorField; } set { NumericsFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the Numerics boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell numerics"), Description("The text outline color of the numerics boxes.")]
      public SerializableColor NumericsFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : NumericsFontOutlineColorField; } set { NumericsFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the Numerics boxes: "Candara".
      /// </summary>
      [Category("Cell numerics"), Description("The name of the font used for the numerics boxes.")]
      [DefaultValue(NumericsFontNameDef)]
      public string NumericsFontName { get { return NumericsFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("NumericsFontName"); } NumericsFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Numerics boxes is bold.
      /// </summary>
      [Category("Cell numerics"), Description("If this is true then the font used for the numerics boxes is bold.")]
      [DefaultValue(NumericsFontBoldDef)]
      public bool NumericsFontBold { get { return NumericsFontBoldField; } set { NumericsFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Numerics boxes is italic.
      /// </summary>
      [Category("Cell numerics"), Description("If this is true then the font used for the numerics boxes is italic.")]
      [DefaultValue(NumericsFontItalicDef)]
      public bool NumericsFontItalic { get { return NumericsFontItalicField; } set { NumericsFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the Numerics boxes: 0.07 from the width.
      /// </summary>
      [Category("Cell numerics"), Description("The fraction size of the font used for the numerics boxes.")]
      [DefaultValue(NumericsFontSizeFractionDef)]
      public double NumericsFontSizeFraction { get { return NumericsFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("NumericsFontSizeFraction"); } NumericsFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the Numerics boxes: 0.06 from the width.
      /// </summary>
      [Category("Cell numerics"), Description("The fraction outline of the font used for the numerics boxes.")]
      [DefaultValue(NumericsFontOutlineFractionDef)]
      public double NumericsFontOutlineFraction { get { return DoPlainExport ? 0 : NumericsFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("NumericsFontOutlineFraction"); } NumericsFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The Numerics texts are centered in the Numerics boxes: to the right.
      /// </summary>
      [Category("Cell numerics"), Description("The numerics texts are centered in the numerics boxes.")]
      [DefaultValue(NumericsTextHorizontalAlignmentDef)]
      public StringAlignment NumericsTextHorizontalAlignment { get { return NumericsTextHorizontalAlignmentField; } set { NumericsTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Faction text box

      /// <summary>
      /// The alignment of the Faction boxes: right top corner.
      /// </summary>
      [Category("Cell faction"), Description("The alignment of the faction boxes.")]
      [DefaultValue(FactionBoxAlignmentDef)]
      public CellTextBoxAlignment FactionBoxAlignment { get { return FactionBoxAlignmentField; } set { FactionBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the Faction boxes: 0.45.
      /// </summary>
      [Category("Cell faction"), Description("The horizontal margin for the faction boxes.")]
      [DefaultValue(FactionBoxHorizontalMarginFractionDef)]
      public double FactionBoxHorizontalMarginFraction { get { return FactionBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("FactionBoxHorizontalMargin"); } FactionBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the Faction boxes: 0.01.
      /// </summary>
      [Category("Cell faction"), Description("The vertical margin for the faction boxes.")]
      [DefaultValue(FactionBoxVerticalMarginFractionDef)]
      public double FactionBoxVerticalMarginFraction { get { return FactionBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("FactionBoxVerticalMargin"); } FactionBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the Faction boxes: 0.
      /// </summary>
      [Category("Cell faction"), Description("The horizontal padding for the faction boxes.")]
      [DefaultValue(FactionBoxHorizontalPaddingFractionDef)]
      public double FactionBoxHorizontalPaddingFraction { get { return FactionBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("FactionBoxHorizontalPadding"); } FactionBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the Faction boxes: 0.
      /// </summary>
      [Category("Cell faction"), Description("The vertical padding for the faction boxes.")]
      [DefaultValue(FactionBoxVerticalPaddingFractionDef)]
      public double FactionBoxVerticalPaddingFraction { get { return FactionBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("FactionBoxVerticalPadding"); } FactionBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the Faction boxes can have: 1.0.
      /// This has priority over the setting of the "FactionBoxAlignment" field.
      /// </summary>
      [Category("Cell faction"), Description("The maximum fraction width which the faction boxes can have. Has priority over \"FactionBoxAlignment\".")]
      [DefaultValue(FactionMaxWidthFractionDef)]
      public double FactionMaxWidthFraction { get { return FactionMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("FactionMaxWidthFraction"); } FactionMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the Faction boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell faction"), Description("The background color of the faction boxes.")]
      public SerializableColor FactionBackColor { get { return DoPlainExport ? SerializableColor.White : FactionBackColorField; } set { FactionBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the Faction box background: 100.
      /// </summary>
      [Category("Cell faction"), Description("The translucency of the background of the faction boxes.")]
      [DefaultValue(FactionBackTranslucencyDef)]
      public int FactionBackTranslucency { get { return DoPlainExport ? 100 : FactionBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("FactionBackTranslucency"); } FactionBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the Faction boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell faction"), Description("The text color of the faction boxes.")]
      public SerializableColor FactionFontColor { get { return DoPlainExport ? SerializableColor.Black : FactionFontColorField; } set { FactionFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the Faction boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell faction"), Description("The text outline color of the faction boxes.")]
      public SerializableColor FactionFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : FactionFontOutlineColorField; } set { FactionFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the Faction boxes: "Wingdings".
      /// </summary>
      [Category("Cell faction"), Description("The name of the font used for the faction boxes.")]
      [DefaultValue(FactionFontNameDef)]
      public string FactionFontName { get { return FactionFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("FactionFontName"); } FactionFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Faction boxes is bold.
      /// </summary>
      [Category("Cell faction"), Description("If this is true then the font used for the faction boxes is bold.")]
      [DefaultValue(FactionFontBoldDef)]
      public bool FactionFontBold { get { return FactionFontBoldField; } set { FactionFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the Faction boxes is italic.
      /// </summary>
      [Category("Cell faction"), Description("If this is true then the font used for the faction boxes is italic.")]
      [DefaultValue(FactionFontItalicDef)]
      public bool FactionFontItalic { get { return FactionFontItalicField; } set { FactionFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the Faction boxes: 0.07 from the width.
      /// </summary>
      [Category("Cell faction"), Description("The fraction size of the font used for the faction boxes.")]
      [DefaultValue(FactionFontSizeFractionDef)]
      public double FactionFontSizeFraction { get { return FactionFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("FactionFontSizeFraction"); } FactionFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the Faction boxes: 0.06 from the width.
      /// </summary>
      [Category("Cell faction"), Description("The fraction outline of the font used for the faction boxes.")]
      [DefaultValue(FactionFontOutlineFractionDef)]
      public double FactionFontOutlineFraction { get { return DoPlainExport ? 0 : FactionFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("FactionFontOutlineFraction"); } FactionFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The Faction texts are centered in the Faction boxes: center.
      /// </summary>
      [Category("Cell faction"), Description("The faction texts are centered in the faction boxes.")]
      [DefaultValue(FactionTextHorizontalAlignmentDef)]
      public StringAlignment FactionTextHorizontalAlignment { get { return FactionTextHorizontalAlignmentField; } set { FactionTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Directive text box

      /// <summary>
      /// The alignment of the directive boxes: left top corner.
      /// </summary>
      [Category("Cell directive"), Description("The alignment of the directive boxes.")]
      [DefaultValue(DirectiveBoxAlignmentDef)]
      public CellTextBoxAlignment DirectiveBoxAlignment { get { return DirectiveBoxAlignmentField; } set { DirectiveBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the directive boxes: 0.01.
      /// </summary>
      [Category("Cell directive"), Description("The horizontal margin for the directive boxes.")]
      [DefaultValue(DirectiveBoxHorizontalMarginFractionDef)]
      public double DirectiveBoxHorizontalMarginFraction { get { return DirectiveBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("DirectiveBoxHorizontalMargin"); } DirectiveBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the directive boxes: 0.01.
      /// </summary>
      [Category("Cell directive"), Description("The vertical margin for the directive boxes.")]
      [DefaultValue(DirectiveBoxVerticalMarginFractionDef)]
      public double DirectiveBoxVerticalMarginFraction { get { return DirectiveBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("DirectiveBoxVerticalMargin"); } DirectiveBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the directive boxes: 0.
      /// </summary>
      [Category("Cell directive"), Description("The horizontal padding for the directive boxes.")]
      [DefaultValue(DirectiveBoxHorizontalPaddingFractionDef)]
      public double DirectiveBoxHorizontalPaddingFraction { get { return DirectiveBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("DirectiveBoxHorizontalPadding"); } DirectiveBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the directive boxes: 0.
      /// </summary>
      [Category("Cell directive"), Description("The vertical padding for the directive boxes.")]
      [DefaultValue(DirectiveBoxVerticalPaddingFractionDef)]
      public double DirectiveBoxVerticalPaddingFraction { get { return DirectiveBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("DirectiveBoxVerticalPadding"); } DirectiveBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the directive boxes can have: 1.0.
      /// This has priority over the setting of the "DirectiveBoxAlignment" field.
      /// </summary>
      [Category("Cell directive"), Description("The maximum fraction width which the directive boxes can have. Has priority over \"DirectiveBoxAlignment\".")]
      [DefaultValue(DirectiveMaxWidthFractionDef)]
      public double DirectiveMaxWidthFraction { get { return DirectiveMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("DirectiveMaxWidthFraction"); } DirectiveMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the directive boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell directive"), Description("The background color of the directive boxes.")]
      public SerializableColor DirectiveBackColor { get { return DoPlainExport ? SerializableColor.White : DirectiveBackColorField; } set { DirectiveBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the directive box background: 100.
      /// </summary>
      [Category("Cell directive"), Description("The translucency of the background of the directive boxes.")]
      [DefaultValue(DirectiveBackTranslucencyDef)]
      public int DirectiveBackTranslucency { get { return DoPlainExport ? 100 : DirectiveBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("DirectiveBackTranslucency"); } DirectiveBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the directive boxes: #FD9733 ("Fulvous").
      /// </summary>
      [Category("Cell directive"), Description("The text color of the directive boxes.")]
      public SerializableColor DirectiveFontColor { get { return DoPlainExport ? SerializableColor.Black : DirectiveFontColorField; } set { DirectiveFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the directive boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell directive"), Description("The text outline color of the directive boxes.")]
      public SerializableColor DirectiveFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : DirectiveFontOutlineColorField; } set { DirectiveFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the directive boxes: "Candara".
      /// </summary>
      [Category("Cell directive"), Description("The name of the font used for the directive boxes.")]
      [DefaultValue(DirectiveFontNameDef)]
      public string DirectiveFontName { get { return DirectiveFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("DirectiveFontName"); } DirectiveFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the directive boxes is bold.
      /// </summary>
      [Category("Cell directive"), Description("If this is true then the font used for the directive boxes is bold.")]
      [DefaultValue(DirectiveFontBoldDef)]
      public bool DirectiveFontBold { get { return DirectiveFontBoldField; } set { DirectiveFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the directive boxes is italic.
      /// </summary>
      [Category("Cell directive"), Description("If this is true then the font used for the directive boxes is italic.")]
      [DefaultValue(DirectiveFontItalicDef)]
      public bool DirectiveFontItalic { get { return DirectiveFontItalicField; } set { DirectiveFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the directive boxes: 0.043 from the width.
      /// </summary>
      [Category("Cell directive"), Description("The fraction size of the font used for the directive boxes.")]
      [DefaultValue(DirectiveFontSizeFractionDef)]
      public double DirectiveFontSizeFraction { get { return DirectiveFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("DirectiveFontSizeFraction"); } DirectiveFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the directive boxes: 0.09 from the width.
      /// </summary>
      [Category("Cell directive"), Description("The fraction outline of the font used for the directive boxes.")]
      [DefaultValue(DirectiveFontOutlineFractionDef)]
      public double DirectiveFontOutlineFraction { get { return DoPlainExport ? 0 : DirectiveFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("DirectiveFontOutlineFraction"); } DirectiveFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The directive texts are centered in the directive boxes: to the left.
      /// </summary>
      [Category("Cell directive"), Description("The directive texts are centered in the directive boxes.")]
      [DefaultValue(DirectiveTextHorizontalAlignmentDef)]
      public StringAlignment DirectiveTextHorizontalAlignment { get { return DirectiveTextHorizontalAlignmentField; } set { DirectiveTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Lore text box

      /// <summary>
      /// The alignment of the lore boxes: docked at the bottom.
      /// </summary>
      [Category("Cell lore"), Description("The alignment of the lore boxes.")]
      [DefaultValue(LoreBoxAlignmentDef)]
      public CellTextBoxAlignment LoreBoxAlignment { get { return LoreBoxAlignmentField; } set { LoreBoxAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the lore boxes: 0.01.
      /// </summary>
      [Category("Cell lore"), Description("The horizontal margin for the lore boxes.")]
      [DefaultValue(LoreBoxHorizontalMarginFractionDef)]
      public double LoreBoxHorizontalMarginFraction { get { return LoreBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("LoreBoxHorizontalMargin"); } LoreBoxHorizontalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the lore boxes: 0.01.
      /// </summary>
      [Category("Cell lore"), Description("The vertical margin for the lore boxes.")]
      [DefaultValue(LoreBoxVerticalMarginFractionDef)]
      public double LoreBoxVerticalMarginFraction { get { return LoreBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("LoreBoxVerticalMargin"); } LoreBoxVerticalMarginFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the lore boxes: 0.
      /// </summary>
      [Category("Cell lore"), Description("The horizontal padding for the lore boxes.")]
      [DefaultValue(LoreBoxHorizontalPaddingFractionDef)]
      public double LoreBoxHorizontalPaddingFraction { get { return LoreBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("LoreBoxHorizontalPadding"); } LoreBoxHorizontalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the lore boxes: 0.
      /// </summary>
      [Category("Cell lore"), Description("The vertical padding for the lore boxes.")]
      [DefaultValue(LoreBoxVerticalPaddingFractionDef)]
      public double LoreBoxVerticalPaddingFraction { get { return LoreBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("LoreBoxVerticalPadding"); } LoreBoxVerticalPaddingFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the lore boxes can have: 1.0.
      /// This has priority over the setting of the "LoreBoxAlignment" field.
      /// </summary>
      [Category("Cell lore"), Description("The maximum fraction width which the lore boxes can have. Has priority over \"LoreBoxAlignment\".")]
      [DefaultValue(LoreMaxWidthFractionDef)]
      public double LoreMaxWidthFraction { get { return LoreMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("LoreMaxWidthFraction"); } LoreMaxWidthFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the lore boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell lore"), Description("The background color of the lore boxes.")]
      public SerializableColor LoreBackColor { get { return DoPlainExport ? SerializableColor.White : LoreBackColorField; } set { LoreBackColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the lore box background: 100.
      /// </summary>
      [Category("Cell lore"), Description("The translucency of the background of the lore boxes.")]
      [DefaultValue(LoreBackTranslucencyDef)]
      public int LoreBackTranslucency { get { return DoPlainExport ? 100 : LoreBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("LoreBackTranslucency"); } LoreBackTranslucencyField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the lore boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell lore"), Description("The text color of the lore boxes.")]
      public SerializableColor LoreFontColor { get { return DoPlainExport ? SerializableColor.Black : LoreFontColorField; } set { LoreFontColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the lore boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell lore"), Description("The text outline color of the lore boxes.")]
      public SerializableColor LoreFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : LoreFontOutlineColorField; } set { LoreFontOutlineColorField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the lore boxes: "Candara".
      /// </summary>
      [Category("Cell lore"), Description("The name of the font used for the lore boxes.")]
      [DefaultValue(LoreFontNameDef)]
      public string LoreFontName { get { return LoreFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("LoreFontName"); } LoreFontNameField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the lore boxes is bold.
      /// </summary>
      [Category("Cell lore"), Description("If this is true then the font used for the lore boxes is bold.")]
      [DefaultValue(LoreFontBoldDef)]
      public bool LoreFontBold { get { return LoreFontBoldField; } set { LoreFontBoldField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the lore boxes is italic.
      /// </summary>
      [Category("Cell lore"), Description("If this is true then the font used for the lore boxes is italic.")]
      [DefaultValue(LoreFontItalicDef)]
      public bool LoreFontItalic { get { return LoreFontItalicField; } set { LoreFontItalicField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the lore boxes: 0.035 from the lore box height.
      /// </summary>
      [Category("Cell lore"), Description("The fraction size of the font used for the lore boxes.")]
      [DefaultValue(LoreFontSizeFractionDef)]
      public double LoreFontSizeFraction { get { return LoreFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("LoreFontSizeFraction"); } LoreFontSizeFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the lore boxes: 0.1 from the width.
      /// </summary>
      [Category("Cell lore"), Description("The fraction outline of the font used for the lore boxes.")]
      [DefaultValue(LoreFontOutlineFractionDef)]
      public double LoreFontOutlineFraction { get { return DoPlainExport ? 0 : LoreFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("LoreFontOutlineFraction"); } LoreFontOutlineFractionField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      /// <summary>
      /// The lore texts are centered in the lore boxes: to the left.
      /// </summary>
      [Category("Cell lore"), Description("The lore texts are centered in the lore boxes.")]
      [DefaultValue(LoreTextHorizontalAlignmentDef)]
      public StringAlignment LoreTextHorizontalAlignment { get { return LoreTextHorizontalAlignmentField; } set { LoreTextHorizontalAlignmentField = value; if (ShowTextBoxes) { ResetMosaic = true; } } }

      #endregion
      #region Identifier text box

      /// <summary>
      /// The alignment of the identifier boxes: left top corner.
      /// </summary>
      [Category("Cell identifier"), Description("The alignment of the identifier boxes.")]
      [DefaultValue(IdentifierBoxAlignmentDef)]
      public CellTextBoxAlignment IdentifierBoxAlignment { get { return IdentifierBoxAlignmentField; } set { IdentifierBoxAlignmentField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal margin for the identifier boxes: 0.01.
      /// </summary>
      [Category("Cell identifier"), Description("The horizontal margin for the identifier boxes.")]
      [DefaultValue(IdentifierBoxHorizontalMarginFractionDef)]
      public double IdentifierBoxHorizontalMarginFraction { get { return IdentifierBoxHorizontalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("IdentifierBoxHorizontalMargin"); } IdentifierBoxHorizontalMarginFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical margin for the identifier boxes: 0.075.
      /// </summary>
      [Category("Cell identifier"), Description("The vertical margin for the identifier boxes.")]
      [DefaultValue(IdentifierBoxVerticalMarginFractionDef)]
      public double IdentifierBoxVerticalMarginFraction { get { return IdentifierBoxVerticalMarginFractionField; } set { if (value < -TextBoxesBoxMarginFractionMax || value > TextBoxesBoxMarginFractionMax) { throw new ArgumentException("IdentifierBoxVerticalMargin"); } IdentifierBoxVerticalMarginFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The horizontal padding for the identifier boxes: 0.
      /// </summary>
      [Category("Cell identifier"), Description("The horizontal padding for the identifier boxes.")]
      [DefaultValue(IdentifierBoxHorizontalPaddingFractionDef)]
      public double IdentifierBoxHorizontalPaddingFraction { get { return IdentifierBoxHorizontalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("IdentifierBoxHorizontalPadding"); } IdentifierBoxHorizontalPaddingFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The vertical padding for the identifier boxes: 0.
      /// </summary>
      [Category("Cell identifier"), Description("The vertical padding for the identifier boxes.")]
      [DefaultValue(IdentifierBoxVerticalPaddingFractionDef)]
      public double IdentifierBoxVerticalPaddingFraction { get { return IdentifierBoxVerticalPaddingFractionField; } set { if (value < -TextBoxesBoxPaddingFractionMax || value > TextBoxesBoxPaddingFractionMax) { throw new ArgumentException("IdentifierBoxVerticalPadding"); } IdentifierBoxVerticalPaddingFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The maximum fraction width which the identifier boxes can have: 1.0.
      /// This has priority over the setting of the "IdentifierBoxAlignment" field.
      /// </summary>
      [Category("Cell identifier"), Description("The maximum fraction width which the identifier boxes can have. Has priority over \"IdentifierBoxAlignment\".")]
      [DefaultValue(IdentifierMaxWidthFractionDef)]
      public double IdentifierMaxWidthFraction { get { return IdentifierMaxWidthFractionField; } set { if (value < TextBoxesMaxWidthFractionMin || value > TextBoxesMaxWidthFractionMax) { throw new ArgumentException("IdentifierMaxWidthFraction"); } IdentifierMaxWidthFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The background color of the identifier boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell identifier"), Description("The background color of the identifier boxes.")]
      public SerializableColor IdentifierBackColor { get { return DoPlainExport ? SerializableColor.White : IdentifierBackColorField; } set { IdentifierBackColorField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The translucency of the identifier box background: 100.
      /// </summary>
      [Category("Cell identifier"), Description("The translucency of the background of the identifier boxes.")]
      [DefaultValue(IdentifierBackTranslucencyDef)]
      public int IdentifierBackTranslucency { get { return DoPlainExport ? 100 : IdentifierBackTranslucencyField; } set { if (value < 0 || value > ColorTranslucencyMax) { throw new ArgumentException("IdentifierBackTranslucency"); } IdentifierBackTranslucencyField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The text color of the identifier boxes: #FFFFFF ("White").
      /// </summary>
      [Category("Cell identifier"), Description("The text color of the identifier boxes.")]
      public SerializableColor IdentifierFontColor { get { return DoPlainExport ? SerializableColor.Black : IdentifierFontColorField; } set { IdentifierFontColorField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The text outline color of the identifier boxes: #000000 ("Black").
      /// </summary>
      [Category("Cell identifier"), Description("The text outline color of the identifier boxes.")]
      public SerializableColor IdentifierFontOutlineColor { get { return DoPlainExport ? SerializableColor.Black : IdentifierFontOutlineColorField; } set { IdentifierFontOutlineColorField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The name of the font used for the text of the identifier boxes: "Candara".
      /// </summary>
      [Category("Cell identifier"), Description("The name of the font used for the identifier boxes.")]
      [DefaultValue(IdentifierFontNameDef)]
      public string IdentifierFontName { get { return IdentifierFontNameField; } set { if (TextUtil.IsEmpty(value)) { throw new ArgumentNullException("IdentifierFontName"); } IdentifierFontNameField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the identifier boxes is bold.
      /// </summary>
      [Category("Cell identifier"), Description("If this is true then the font used for the identifier boxes is bold.")]
      [DefaultValue(IdentifierFontBoldDef)]
      public bool IdentifierFontBold { get { return IdentifierFontBoldField; } set { IdentifierFontBoldField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// True if the font used for the identifier boxes is italic.
      /// </summary>
      [Category("Cell identifier"), Description("If this is true then the font used for the identifier boxes is italic.")]
      [DefaultValue(IdentifierFontItalicDef)]
      public bool IdentifierFontItalic { get { return IdentifierFontItalicField; } set { IdentifierFontItalicField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction size of the font used for the identifier boxes: 0.02 from the identifier box height.
      /// </summary>
      [Category("Cell identifier"), Description("The fraction size of the font used for the identifier boxes.")]
      [DefaultValue(IdentifierFontSizeFractionDef)]
      public double IdentifierFontSizeFraction { get { return IdentifierFontSizeFractionField; } set { if (value < TextBoxesFontSizeFractionMin || value > TextBoxesFontSizeFractionMax) { throw new ArgumentException("IdentifierFontSizeFraction"); } IdentifierFontSizeFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The fraction outline of the font used for the identifier boxes: 0.1 from the width.
      /// </summary>
      [Category("Cell identifier"), Description("The fraction outline of the font used for the identifier boxes.")]
      [DefaultValue(IdentifierFontOutlineFractionDef)]
      public double IdentifierFontOutlineFraction { get { return DoPlainExport ? 0 : IdentifierFontOutlineFractionField; } set { if (value < TextBoxesFontOutlineFractionMin || value > TextBoxesFontOutlineFractionMax) { throw new ArgumentException("IdentifierFontOutlineFraction"); } IdentifierFontOutlineFractionField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      /// <summary>
      /// The identifier texts are centered in the identifier boxes: to the left.
      /// </summary>
      [Category("Cell identifier"), Description("The identifier texts are centered in the identifier boxes.")]
      [DefaultValue(IdentifierTextHorizontalAlignmentDef)]
      public StringAlignment IdentifierTextHorizontalAlignment { get { return IdentifierTextHorizontalAlignmentField; } set { IdentifierTextHorizontalAlignmentField = value; if (IsTextDisplayed || ShowCellCoordinates != ShowCellCoordinates.Never) { ResetMosaic = true; } } }

      #endregion
      // Export properties

      /// <summary>
      /// The width of the exported pictures: 2800 pixels.
      /// </summary>
      [Category("Export"), Description("The width of the exported pictures.")]
      [DefaultValue(ExportWidthDef)]
      public int ExportWidth
      {
         // The stored width is returned as is. The plain export look does not override it.
         get { return ExportWidthField; }
         set
         {
            // The range is ExportSizeMin to ExportSizeMax, 100 to 6000 pixels, both ends included.
            // For example, 99 and 6001 throw.
            if (value < ExportSizeMin || value > ExportSizeMax)
            {
               // This uses the same exception type as the other range checks in this class.
               throw new ArgumentException("ExportWidth");
            }
            // The field is written only after the range check.
            ExportWidthField = value;
            // The export size does not affect the on-screen mosaic, so only IsModified is set and
            // no rebuild is requested.
            IsModified = true;
         }
      }

      /// <summary>
      /// The height of the exported pictures: 2000 pixels.
      /// </summary>
      [Category("Export"), Description("The height of the exported pictures.")]
      [DefaultValue(ExportHeightDef)]
      public int ExportHeight
      {
         // The stored height is returned unchanged in every mode.
         get { return ExportHeightField; }
         set
         {
            // The height is held to the same 100 to 6000 pixel range as the width. The two are
            // checked independently, so any aspect ratio within those bounds is allowed.
            if (value < ExportSizeMin || value > ExportSizeMax)
            {
               // A value outside the range throws before anything is stored.
               throw new ArgumentException("ExportHeight");
            }
            // The field is written only after the range check.
            ExportHeightField = value;
            // Only the modified flag is set; the mosaic on screen is unaffected.
            IsModified = true;
         }
      }

      /// <summary>
      /// The compression quality of the exported pictures: 99.
      /// </summary>
      [Category("Export"), Description("The compression quality of the exported pictures.")]
      [DefaultValue(ExportQualityDef)]
      public int ExportQuality
      {
         // During a plain export the quality is always reported as 100, whatever is stored.
         // Outside that mode the stored value is returned.
         get { return DoPlainExport ? 100 : ExportQualityField; }
         set
         {
            // The accepted range is 50 to 100, both ends included. For example, 49 throws.
            if (value < ExportQualityMin || value > ExportQualityMax)
            {
               // The stored quality is not changed on failure.
               throw new ArgumentException("ExportQuality");
            }
            // The stored value is kept even though plain export ignores it, so it applies again
            // afterwards.
            ExportQualityField = value;
            // This is an export-only setting, so no rebuild is requested.
            IsModified = true;
         }
      }

      /// <summary>
      /// The number of columns (from the mosaic) of exported pictures: 1.
      /// </summary>
      [Category("Export"), Description("The number of columns (from the mosaic) of exported pictures.")]
      [DefaultValue(ExportColumnsDef)]
      public int ExportColumns
      {
         // This is the number of mosaic columns that go into one exported picture.
         get => ExportColumnsField;
         set
         {
            // The accepted range is 1 to 30 (ExportColumnsRowsMin to ExportColumnsRowsMax).
            if (value < ExportColumnsRowsMin || value > ExportColumnsRowsMax)
            {
               // A value outside 1 to 30 throws and the field keeps its old value.
               throw new ArgumentException("ExportColumns");
            }
            // The field is written only after the range check.
            ExportColumnsField = value;
            // Only the modified flag is set, because the on-screen grid does not change.
            IsModified = true;
         }
      }

      /// <summary>
      /// The number of rows (from the mosaic) of exported pictures: 1.
      /// </summary>
      [Category("Export"), Description("The number of rows (from the mosaic) of exported pictures.")]
      [DefaultValue(ExportRowsDef)]
      public int ExportRows
      {
         // This is the number of mosaic rows that go into one exported picture.
         get => ExportRowsField;
         set
         {
            // Rows share the same 1 to 30 bounds as columns.
            if (value < ExportColumnsRowsMin || value > ExportColumnsRowsMax)
            {
               // A value outside 1 to 30 throws and the field keeps its old value.
               throw new ArgumentException("ExportRows");
            }
            // The field is written only after the range check.
            ExportRowsField = value;
            // Only the modified flag is set, with no rebuild.
            IsModified = true;
         }
      }

      /// <summary>
      /// If this is true then the delimiter line between the cells of the mosaic is shown (if the width of the delimiter line
      /// after resizing becomes less than one pixel it is not drawn): false.
      /// </summary>
      [Category("Export"), Description("If this is true then the delimiter line between the cells of the mosaic is shown.")]
      [DefaultValue(ExportShowCellDelimiterDef)]
      public bool ExportShowCellDelimiter { get { return ExportShowCellDelimiterField; } set { ExportShowCellDelimiterField = value; IsModified = true; } }

      /// <summary>
      /// The color of the delimiter line between the cells of the mosaic: #FFFFFF ("White").
      /// </summary>
      [Category("Export"), Description("The color of the delimiter line between the cells of the mosaic.")]
      public SerializableColor ExportCellDelimiterColor { get { return DoPlainExport ? SerializableColor.Black : ExportCellDelimiterColorField; } set { ExportCellDelimiterColorField = value; IsModified = true; } }

      /// <summary>
      /// If this is true then the lore of the mosaic is shown: true.
      /// </summary>
      [Category("Export"), Description("If this is true then the lore of the mosaic is shown.")]
      [DefaultValue(ExportShowLoreDef)]
      public bool ExportShowLore { get { return (!DoExport || IsTextDisplayed) && ExportShowLoreField; } set { ExportShowLoreField = value; IsModified = true; } }

      /// <summary>
      /// The descriptors of the picture mosaic cells.
      /// </summary>
      [Browsable(false)]
      [XmlArrayItem(typeof(CellDescriptor))]
      public CellDescriptorCollection CellDescriptors { get { return CellDescriptorsField; } set { if (value == null) { throw new ArgumentNullException("CellDescriptors"); } CellDescriptorsField = value; ResetMosaic = true; } }

      /// <summary>
      /// The item is the stored search filters.
      /// </summary>
      [Browsable(false)]
      [XmlArrayItem("SearchFilter", typeof(StoredSearchFilter))]
      public StoredSearchFilterCollection SearchFilters { get { return SearchFiltersField; } set { SearchFiltersField = value; ResetMosaic = true; } }

      /// <summary>
      /// The number of columns for the pictures mosaic.
      /// </summary>
      [Category("Mosaic"), Description("The number of columns for the pictures mosaic, for the current profile."), XmlIgnore]
     
      public int MosaicColumns
      {
         // The getter reads the column count of the current profile.
         get
         {
            // This indexes the profile array with ProfileIndex. The array must have more than
            // ProfileIndex elements, or the array access throws. With the defaults, profile 3
            // gives 12 columns.
            return ProfilesColumns[ProfileIndex];
         }
         // The setter writes into the shared array element rather than replacing the array.
         set
         {
            // Values from 1 up to MosaicSizeMax (30) are accepted; 0 and negative values throw.
            if (value <= 0 || value > MosaicSizeMax)
            {
               // The element is left unchanged when the value is rejected.
               throw new ArgumentException("MosaicColumns");
            }
            // The write goes into the current profile's slot only. Because the array is written in
            // place, the ProfilesColumns setter and its own checks are not invoked.
            ProfilesColumns[ProfileIndex] = value;
            // ResetMosaic is set explicitly here, since writing the element does not pass through
            // the ProfilesColumns setter.
            ResetMosaic = true;
         }
      }

      /// <summary>
      /// The number of rows for the pictures mosaic.
      /// </summary>
      [Category("Mosaic"), Description("The number of rows for the pictures mosaic, for the current profile."), XmlIgnore]
      public int MosaicRows
      {
         // The getter reads the row count of the current profile.
         get
         {
            // The same length requirement as for columns applies. With the defaults, profile 3
            // gives 12 rows.
            return ProfilesRows[ProfileIndex];
         }
         // The setter writes into the shared rows array in place.
         set
         {
            // Values from 1 to 30 are accepted.
            if (value <= 0 || value > MosaicSizeMax)
            {
               // The element is not touched when the value is rejected.
               throw new ArgumentException("MosaicRows");
            }
            // Only the current profile's row count changes; the other three profiles keep theirs.
            ProfilesRows[ProfileIndex] = value;
            // The explicit reset is needed because the in-place write bypasses the ProfilesRows
            // setter.
            ResetMosaic = true;
         }
      }

      #endregion
      #endregion

      #region Methods
      #region Static

      /// <summary>
      /// Loads and returns the settings objects from the XML file with the specified name (the specified path to this file).
      /// The file must exist.
      /// </summary>
      /// <param name="fileNameArg">The name of the XML file to load (the path to it).</param>
      public static MosaicSettings Load(                         // throws
         string fileNameArg)
      {
         // The file must exist; failures while reading or deserializing come from
         // SettingsFile.Load and are not caught here.
         MosaicSettings Result = (MosaicSettings)SettingsFile.Load(fileNameArg, typeof(MosaicSettings), true);
         // Deserializing assigns the properties through their setters, which sets ResetMosaic to
         // true. Clearing it here means a freshly loaded object does not report a pending rebuild.
         Result.ResetMosaic = false;
         // The loaded object is returned with ResetMosaic false. IsModified is left as loading set
         // it.
         return Result;
      }
      #endregion
      #region Public

      // IEditableSettings interface methods:

      /// <summary>
      /// Performs a member-wise-clone of this object and returns it.
      /// </summary>
      public IEditableSettings Clone()
      {
         // MemberwiseClone copies the fields shallowly. Arrays and other reference fields, such as
         // CellDescriptors and SearchFilters, are shared with the original until replaced.
         MosaicSettings Result = (MosaicSettings)MemberwiseClone();
         // The columns array is replaced with its own copy, so edits on the clone through
         // MosaicColumns do not change the original. Assigning through the setter also sets
         // ResetMosaic and IsModified on the clone.
         Result.ProfilesColumns = (int[])ProfilesColumns.Clone();
         // The rows array gets the same treatment as the columns array. After these two lines only
         // the profile arrays are independent between the two objects.
         Result.ProfilesRows = (int[])ProfilesRows.Clone();
         // The clone comes back with ResetMosaic and IsModified set by the two setter calls above.
         return Result;
      }

      /// <summary>
      /// Clones this IEditableSettings object - performs a deep copy and returns the result.
      /// </summary>
      public IEditableSettings CloneEditableSettings()
      {
         // This delegates to Clone, so only the profile arrays are copied. The other
         // reference-typed members stay shared.
         return (Clone());
      }

      /// <summary>
      /// Checks the user settings for incorrect states. If the object is not in a valid state then an exception object is thrown.
      /// </summary>
      public void Validate()
      {
      }

      /// <summary>
      /// Called when the "ResetMosaic" field is about to be initialized in order to edit the settings.
      /// </summary>
      public void OnBeginEdit()
      {
         // The reset request is cleared before editing starts. After the edit, ResetMosaic is true
         // only if a setter called during the edit asked for a rebuild. IsModified is not cleared
         // here.
         ResetMosaic = false;
      }

      /// <summary>
      /// Called when the "ResetMosaic" field has been initialized after the user has finished editing the settings.
      /// </summary>
      public void OnEndEdit()
      {
      }

      // Visual settings methods:

      /// <summary>
      /// Sets the colors of the given control and, recursively, of its sub-controls according the settings in the class fields.
      /// </summary>
      /// <param name="controlArg">The control to setup the colors for itself and recursively of its sub-controls.</param>
      public void SetupColors(Control controlArg)
      {
         // A null control throws an ArgumentException, naming the parameter, rather than an
         // ArgumentNullException.
         if (controlArg == null)
         {
            throw new ArgumentException("controlArg");
         }

         // Type-specific styling is applied first, then the common back and fore colors below
         // apply to every control, whatever its type.
         if (controlArg is TextBoxBase)
         {
            (controlArg as TextBoxBase).BorderStyle = BorderStyle.FixedSingle;
         }
         else if (controlArg is ComboBox)
         {
            (controlArg as ComboBox).FlatStyle = FlatStyle.Flat;
         }
         else if (controlArg is ListBox)
         {
            (controlArg as ListBox).BorderStyle = BorderStyle.FixedSingle;
         }
         else if (controlArg is PropertyGrid)
         {
            (controlArg as PropertyGrid).LineColor = GraphicUtil.FadeColor(GeneralBackColor.Color, GeneralFontColor.Color, 0.25);
            (controlArg as PropertyGrid).CategoryForeColor = GeneralFontColor.Color;
            (controlArg as PropertyGrid).HelpBackColor = GeneralBackColor.Color;
            (controlArg as PropertyGrid).HelpForeColor = GeneralFontColor.Color;
            (controlArg as PropertyGrid).ViewBackColor = GeneralBackColor.Color;
            (controlArg as PropertyGrid).ViewForeColor = GeneralFontColor.Color;
         }
         // GeneralBackColor returns white while a plain export is in progress. Calling this then
         // gives the export colors rather than the theme colors.
         controlArg.BackColor = GeneralBackColor.Color;
         // GeneralFontColor likewise returns black during a plain export.
         controlArg.ForeColor = GeneralFontColor.Color;
         // The method recurses into every child control. The recursion depth equals the nesting
         // depth of the control tree, and controls added later are not covered.
         foreach (Control control in controlArg.Controls)
         {
            // Each child gets the same type-specific styling and colors as its parent.
            SetupColors(control);
         }
      }
      #endregion
      #endregion
   }
}
