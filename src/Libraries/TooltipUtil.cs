/*
 * Shows balloon-style messages through one shared ToolTip anchored to the application's first open
 * form. Show picks a title from the icon when none is given, hides any visible tip, then places
 * the new one inside the form's border and caption plus the given offsets. The tip stays for a
 * duration given in seconds. With no form open, Show and Hide both do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Got.Libraries
{


	// ********************************************************************
	public static class TooltipUtil
	{
		/// <summary>
		/// One shared instance, so each Show replaces the previous tip instead of stacking another.
		/// </summary>
		private static ToolTip TooltipField = new ToolTip();
		
		
		
		// -------------------------------------------------------------------
		private static Control GetParent()
		{
			if( Application.OpenForms.Count <= 0 )
			{
				return null;
			}
			// The first open form is the anchor; with no forms open, Show shows nothing.
			return Application.OpenForms[0];
		}



		// ----------------------------------------------------------------
		public static void Show( string titleArg, string textArg, ToolTipIcon iconArg, double showDurationArg, int xOffsetArg, int yOffsetArg )
		{
			if( TextUtil.IsEmpty(titleArg) )
			{
				if( iconArg == ToolTipIcon.Error )
				{
					titleArg = "Error";
				}
				else if( iconArg == ToolTipIcon.Warning )
				{
					titleArg = "Warning";
				}
				else
				{
					titleArg = "Information";
				}
			}

			// Zero or negative durations fall back to 5 seconds.
			if( showDurationArg <= 0 )
			{
				showDurationArg = 5;
			}


			// Ensure tooltip is not visible.
			Hide();
			
			Control parent = GetParent();
			if( parent == null )
			{
				return;
			}

			// Border and title bar size
			int borderWidth  = SystemInformation.BorderSize.Width  + SystemInformation.Border3DSize.Width;
			// The caption height is added only vertically; caller offsets are added on top of
			// these frame sizes.
			int borderHeight = SystemInformation.BorderSize.Height + SystemInformation.Border3DSize.Height + SystemInformation.CaptionHeight;
			
			Point p = new Point( borderWidth+xOffsetArg, borderHeight+yOffsetArg );
			
			TooltipField.ToolTipTitle  = titleArg;
			TooltipField.ToolTipIcon   = iconArg;
			TooltipField.ShowAlways    = true;
			
			// Seconds become milliseconds for ToolTip.Show: 2.5 gives 2500.
			TooltipField.Show(textArg, parent, p, (int)(showDurationArg*1000));
		}
		
		
		
		// ----------------------------------------------------------------
		public static void Show( string titleArg, string textArg, ToolTipIcon iconArg, double showDurationArg = 0 )
		{
			Show( titleArg, textArg, iconArg, showDurationArg, 0, 0 );
		}
		
		
		
		// ------------------------------------------------------------
		public static void Hide()
		{
			Control parent = GetParent();
			if( parent != null )
			{
				TooltipField.Hide( parent );
			}
		}
	}
}
