/*
 * Maps named colors for the custom controls onto a few fixed private colors, so several names
 * share one value. LinkLabelEx reads the link and disabled entries, and ButtonEx reads the Control
 * entries for its normal and active states. Each getter returns the stored struct by value, so
 * callers cannot alter the palette.
 */
using System.Drawing;

namespace Intel.SoftwareManager.DataProvider.IRC.Controls
{
  public class Palette
  {
    private static readonly Color ColorLightLightGray   = Color.FromArgb(240, 240, 240);
    private static readonly Color ColorLightGray        = Color.FromArgb(205, 205, 205);
    private static readonly Color ColorDarkGray         = Color.FromArgb(103, 103, 103);
    private static readonly Color ColorSkyBlue          = Color.FromArgb(  0, 128, 237);
    private static readonly Color ColorLightSkyBlue     = Color.FromArgb(138, 201, 255);
    
    /// <summary>
    /// The four-argument FromArgb takes alpha first, so 125 of 255 leaves white about half
    /// transparent.
    /// </summary>
    private static readonly Color ColorWhiteOpacity50   = Color.FromArgb(125, 255, 255, 255);
    //========================================================================
    #region General Color Definition
    //========================================================================
    public static Color NormalColor { get { return ColorLightGray; } }
    /// <summary>
    /// Normal, disabled and border colors all resolve to the same light gray.
    /// </summary>
    public static Color DisabledColor { get { return ColorLightGray; } }
    public static Color SelectedColor { get { return ColorDarkGray; } }
    public static Color HoverColor { get { return ColorSkyBlue; } }
    public static Color WhiteOpacity50Color { get { return ColorWhiteOpacity50; } }

    public static Color LinkColor { get { return ColorSkyBlue; } }

    public static Color BackgroundColor { get { return Color.White; } }
    public static Color BackgroundLightColor { get { return ColorLightLightGray; } }

    public static Color BorderColor { get { return ColorLightGray; } }
    #endregion General Color Definition


    //========================================================================
    #region Control Color Definition
    //========================================================================
    public static Color ControlTextColor { get { return Color.White; } }
    /// <summary>
    /// Text is white in every enabled state, so it sits on dark gray normally and on sky blue when
    /// active.
    /// </summary>
    public static Color ControlNormalColor { get { return ColorDarkGray; } }
    public static Color ControlDisabledColor { get { return ColorLightGray; } }
    public static Color ControlHoverColor { get { return ColorSkyBlue; } }
    /// <summary>
    /// Pressed colors for both states are light gray, matching the disabled colors.
    /// </summary>
    public static Color ControlPressedColor { get { return ColorLightGray; } }
    public static Color ControlActiveNormalColor { get { return ColorSkyBlue; } }
    public static Color ControlActiveDisabledColor { get { return ColorLightGray; } }
    /// <summary>
    /// Only the active hover uses the lighter sky blue.
    /// </summary>
    public static Color ControlActiveHoverColor { get { return ColorLightSkyBlue; } }
    public static Color ControlActivePressedColor { get { return ColorLightGray; } }
    #endregion Control Color Definition
  }
}
