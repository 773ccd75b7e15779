/*
 * Restyles a flat WinForms button from two inputs, the ActiveButton flag and Enabled, with colors
 * taken from Palette. Setting ActiveButton and every EnabledChanged event both run the same
 * recolor routine, so the look follows the latest state. The handler is attached during
 * construction and detached in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.SoftwareManager.DataProvider.IRC.Controls
{
  public class ButtonEx : Button
  {
    //========================================================================
    #region Constructor
    //========================================================================
    public ButtonEx() : base()
    {
      Init();
    }

    //------------------------------------------------------------------------
    public ButtonEx(IContainer container) : base()
    {
      // The container takes the button so it is disposed along with it; a null container throws
      // here before Init runs.
      container.Add(this);
      Init();
    }

    //------------------------------------------------------------------------
    private void Init()
    {
      // Subscribed before the assignments below so that any later Enabled change restyles the
      // button.
      EnabledChanged += ButtonExEnabledChanged;

      // A flat style with the visual-style back color turned off is what makes BackColor and the
      // FlatAppearance colors take effect.
      FlatStyle = FlatStyle.Flat;
      UseVisualStyleBackColor = false;

      // Assigning the flag, even to its current false value, runs the first recolor.
      ActiveButton = false;

      // If Enabled is already true, no EnabledChanged fires, so the style set by the line above
      // stands.
      Enabled = true;
    }

    //------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      EnabledChanged -= ButtonExEnabledChanged;
      base.Dispose(disposing);
    }
    #endregion Constructor


    //========================================================================
    #region Private Variables
    //========================================================================
    private bool _activeButton;
    #endregion Private Variables


    //========================================================================
    #region Public Properties
    //========================================================================
    public bool ActiveButton
    {
      get { return _activeButton; }
      set { _activeButton = value; UpdateViewMode(); }
    }

    //------------------------------------------------------------------------
    private void UpdateViewMode()
    {
      // For example, active and disabled gives light gray text on white with a one-pixel light
      // gray border, while enabled buttons get no border; the branches differ only in back, hover,
      // pressed and disabled border colors.
      if (_activeButton)
      {
        ForeColor = (Enabled) ? Palette.ControlTextColor : Palette.ControlDisabledColor;

        BackColor = (Enabled) ? Palette.ControlActiveNormalColor : Color.White;

        FlatAppearance.BorderColor = (Enabled) ? Color.Black : Palette.ControlActiveDisabledColor;
        FlatAppearance.BorderSize = (Enabled) ? 0 : 1;
        FlatAppearance.MouseOverBackColor = Palette.ControlActiveHoverColor;
        FlatAppearance.MouseDownBackColor = Palette.ControlActivePressedColor;
      }
      else
      {
        ForeColor = (Enabled) ? Palette.ControlTextColor : Palette.ControlDisabledColor;

        BackColor = (Enabled) ? Palette.ControlNormalColor : Color.White;

        FlatAppearance.BorderColor = (Enabled) ? Color.Black : Palette.ControlDisabledColor;
        FlatAppearance.BorderSize = (Enabled) ? 0 : 1;
        FlatAppearance.MouseOverBackColor = Palette.ControlHoverColor;
        FlatAppearance.MouseDownBackColor = Palette.ControlPressedColor;
      }
    }
    #endregion Public Properties


    //========================================================================
    #region Events
    //========================================================================
    //------------------------------------------------------------------------
    private void ButtonExEnabledChanged(object sender, EventArgs e)
    {
      UpdateViewMode();
    }
    #endregion Events
  }
}
