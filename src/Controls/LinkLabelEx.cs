/*
 * Makes a link label whose link colors and hover-underline behavior are fixed at construction from
 * Palette. Init writes them through base, and the public properties are hidden by versions whose
 * setters discard values, so designer or caller assignments have no effect.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.SoftwareManager.DataProvider.IRC.Controls
{
  public class LinkLabelEx : LinkLabel
  {
    //========================================================================
    #region Constructor
    //========================================================================
    public LinkLabelEx()
      : base()
    {
      Init();
    }

    //------------------------------------------------------------------------
    public LinkLabelEx(IContainer container)
      : base()
    {
      // The container owns the label for disposal.
      container.Add(this);
      Init();
    }

    //------------------------------------------------------------------------
    private void Init()
    {
      // Layout is suspended around the five assignments and resumed without an immediate layout
      // pass.
      SuspendLayout();

      base.ActiveLinkColor = Color.Red;
      base.DisabledLinkColor = Palette.DisabledColor;
      base.LinkBehavior = LinkBehavior.HoverUnderline;
      base.LinkColor = Palette.LinkColor;
      base.VisitedLinkColor = Palette.LinkColor;

      ResumeLayout(false);
    }
    #endregion Constructor


    //========================================================================
    #region Public Properties
    //========================================================================
    public new Color ActiveLinkColor { get{return base.ActiveLinkColor;}  set{} }
    /// <summary>
    /// Hiding with new applies only when the label is referenced as LinkLabelEx; through a
    /// LinkLabel reference the base setter still runs.
    /// </summary>
    public new Color DisabledLinkColor { get { return base.DisabledLinkColor; } set { } }
    public new LinkBehavior LinkBehavior { get { return base.LinkBehavior; } set { } }
    public new Color LinkColor { get { return base.LinkColor; } set { } }
    public new Color VisitedLinkColor { get { return base.VisitedLinkColor; } set { } }
    #endregion Public Properties
  }
}
