/*
 * Draws a bold caption, then one 24x24 icon with a short name for each agent state of one media
 * type, and shows the state's full name as a tooltip when the mouse is over an item. Each subclass
 * supplies the caption, the media type, a start size, and a state list taken from the static
 * GetMultiMediaAgentStatesByMediaType. The items are built by createLegend each time the control
 * is shown and again when ImageStateProvider raises OnDisplayNewClassicChanged. arrangeIcons lays
 * them out again on every size change. The orientation flag set on resize decides the layout, the
 * painting, and how setTooltip maps mouse positions back to items.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.Realtime;

namespace jaltaRen.Winforms.Monitors
{
  /// <summary>
  /// Draws a legend of the agent state icons for one media type.
  /// </summary>
  public abstract class Legend : System.Windows.Forms.Control
  {
    private System.Windows.Forms.ToolTip toolTip1;
    private System.ComponentModel.IContainer components;

    private const int IMAGE_HEIGHT = 24;
    private const int IMAGE_WIDTH = 24;
    /// <summary>
    /// Gap between icons in arrangeIcons; together with IMAGE_WIDTH it gives the 47 px per-item
    /// stride that setTooltip divides by.
    /// </summary>
    private const int ICON_SPACING = 23;
    /// <summary>
    /// In horizontal painting this is how far the name box is pushed down; in vertical painting it
    /// is the height of the caption band.
    /// </summary>
    private const int TEXT_HEIGHT = 30;
    /// <summary>
    /// Left margin before the first icon in horizontal layout and the value subtracted from mouse X
    /// in setTooltip; in vertical layout it is the width of each name box.
    /// </summary>
    private const int CAPTION_WIDTH = 60;

    /// <summary>
    /// LegendItem objects in display order; each owns its Picture, which clearLegendItems disposes.
    /// </summary>
    private readonly ArrayList  m_legendItems;
    private Point               m_mousePoint;
    private bool                m_displayTooltip;
    private readonly string             m_caption;
    /// <summary>
    /// Set the first time the control is shown; until then OnDisplayNewClassicChanged does not
    /// build items.
    /// </summary>
    private bool                m_visibleOnce;
    protected eMediaType        mMediaType;

    protected abstract eAGENT_STATES[] getAgentStates();

    /// <summary>
    /// True when the control is wider than tall; set on resize and read by painting, layout and
    /// tooltip hit testing.
    /// </summary>
    private bool m_isHorizontal = true;

    protected Legend(string caption, eMediaType mediaType)
    {
      m_caption = caption;
      mMediaType = mediaType;
      InitializeComponent();
      m_visibleOnce = false;
      m_legendItems = new ArrayList();
      toolTip1.InitialDelay = 0;
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      BackColor = Color.Transparent;

      // Subscribes to a static event; Dispose(bool) removes this handler.
      ImageStateProvider.OnDisplayNewClassicChanged += new EventHandler(Legend_OnDisplayNewClassicChanged);
    }

    /// <summary>
    /// Gets the multimedia agent states by the specified the media type.  It filters out the not used media types
    /// All media types share common agent states like ready, talking, ect...
    /// </summary>
    /// <param name="mediaType">The media type.</param>
    /// <returns></returns>
    public static eAGENT_STATES[] GetMultiMediaAgentStatesByMediaType(eMediaType mediaType)
    {
      // Voice gets its own list of 18 states. Every other type starts from 8 common states, and
      // only Email, Chat, OpenMedia and Sms add monitoring and the two outgoing states, giving 11.
      // Any other media type gets just the 8. List order becomes the icon order.
      List<eAGENT_STATES> agentStates = new List<eAGENT_STATES>();

      // voice
      if (mediaType == eMediaType.Voice)
      {
        agentStates.AddRange(new eAGENT_STATES[]
          {
          eAGENT_STATES.eAGENT_STATE_READY,                     //0
          eAGENT_STATES.eAGENT_STATE_WORK,                      //1
          eAGENT_STATES.eAGENT_STATE_NOT_READY,                 //2
          eAGENT_STATES.eAGENT_STATE_MONITORING,                 //17

          eAGENT_STATES.eAGENT_STATE_HOLD_ACD,                  //3
          eAGENT_STATES.eAGENT_STATE_SUP_HOLD_ACD,              //4
          eAGENT_STATES.eAGENT_STATE_RESERVED_1,                //5
          eAGENT_STATES.eAGENT_STATE_RESERVED_2,                //6

          eAGENT_STATES.eAGENT_STATE_TALKING_INBOUND,           //7
          eAGENT_STATES.eAGENT_STATE_OUTBOUND,                  //8
          eAGENT_STATES.eAGENT_STATE_OUTGOING_TIMED,            //9
          eAGENT_STATES.eAGENT_STATE_OUTGOING_UNTIMED,          //10
          eAGENT_STATES.eAGENT_STATE_PRIVATE_WORK,              //11
          eAGENT_STATES.eAGENT_STATE_TIMED_WORK,                //12
          eAGENT_STATES.eAGENT_STATE_ACW,                       //13
          eAGENT_STATES.eAGENT_STATE_FORCED,                    //14
          eAGENT_STATES.eAGENT_STATE_ACTIVE,                    //15
          eAGENT_STATES.eAGENT_STATE_INTERRUPTED,               //16
          });
      }
      // email, chat, open media and sms also get the monitoring and outgoing states
      else
      {
        agentStates.AddRange(new eAGENT_STATES[]
          {
          eAGENT_STATES.eAGENT_STATE_READY,                 //0
          eAGENT_STATES.eAGENT_STATE_WORK,                  //1
          eAGENT_STATES.eAGENT_STATE_NOT_READY,             //2

          eAGENT_STATES.eAGENT_STATE_HOLD_ACD,              //3
          eAGENT_STATES.eAGENT_STATE_SUP_HOLD_ACD,          //4

          eAGENT_STATES.eAGENT_STATE_PRIVATE_WORK,          //11
          eAGENT_STATES.eAGENT_STATE_TIMED_WORK,            //12
          eAGENT_STATES.eAGENT_STATE_ACW                    //13
          });

        switch (mediaType)
        {
          case eMediaType.Email:
          case eMediaType.Chat:
          case eMediaType.OpenMedia:
          case eMediaType.Sms:
            agentStates.AddRange(new eAGENT_STATES[] 
            { 
              eAGENT_STATES.eAGENT_STATE_MONITORING,          //17
              eAGENT_STATES.eAGENT_STATE_OUTGOING_TIMED,      //9
              eAGENT_STATES.eAGENT_STATE_OUTGOING_UNTIMED     //10
            });
            break;         
        }
      }      

      return agentStates.ToArray();
    }
     
    /// <summary>
    /// Clears any existing legend items, creates the required legend items for the derived class, 
    /// arranges them using the current value of the m_isHorizontal flag and calls Invalidate(true) 
    /// to invoke repaint
    /// </summary>
    protected void createLegend()
    {
      try
      {
        // Clearing first, which also disposes the old pictures, keeps repeated calls from piling
        // up icons.
        clearLegendItems();
        eAGENT_STATES[] stateArray = getAgentStates();

        // These x positions are provisional, because arrangeIcons overwrites every location; only
        // the SetSize call here lasts.
        int xLoc = 83;
        foreach (eAGENT_STATES state in stateArray)
        {
          LegendItem legendItem = CreateToolBarItem(state, this.mMediaType);
          legendItem.SetLocation(xLoc, 0);
          Size size = legendItem.Picture.Size;
          xLoc += size.Width;
          legendItem.SetSize(size);
          m_legendItems.Add(legendItem);
        }  
            
        // With an empty state list arrangeIcons does nothing, so no repaint is requested.
        arrangeIcons();
      }
      catch (Exception)
      {
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // The legend is rebuilt every time the control becomes visible, not only the first time.
      if (Visible)
      {
        m_visibleOnce = true;
        createLegend();
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);            
      e.Graphics.FillRectangle(Brushes.Transparent, e.ClipRectangle);
            
      if (m_isHorizontal)
      {
        //
        // in horizontal form, draw the text to the left of the icons
        //
        Rectangle rect = new Rectangle(ClientRectangle.Location, e.ClipRectangle.Size);
        // In horizontal form the caption gets a fixed 50x58 box at the top left, vertically
        // centred.
        rect.Width = 50;
        rect.Height = 58;
        Rectangle captionRectangle = rect;
        // The copy of StringFormat.GenericDefault keeps the alignment changed here off the shared
        // default, so other code is not affected.
        StringFormat captionFormat = new StringFormat(StringFormat.GenericDefault);
        captionFormat.Alignment = StringAlignment.Near;
        captionFormat.LineAlignment = StringAlignment.Center;

        using (Font captionFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 8, FontStyle.Bold))
        {
          e.Graphics.DrawString(m_caption, captionFont, Brushes.Black, captionRectangle, captionFormat);
        }
                
        captionFormat.LineAlignment = StringAlignment.Near;
        StringFormat nameFormat = new StringFormat(StringFormat.GenericDefault);
        nameFormat.Alignment = StringAlignment.Center;
                
        foreach (LegendItem legendItem in m_legendItems)
        {
          e.Graphics.DrawImage(legendItem.Picture, legendItem.GetRectangle());
          Rectangle nameRectangle = legendItem.GetRectangle();
          // The name box is the icon rectangle grown by 10 px on each side and 5 px above and
          // below, then moved down by TEXT_HEIGHT. For a 24x24 icon at (60,0) that is
          // (50,25,44,34), plus one pixel of height per caption character.
          nameRectangle.Inflate(10, 5);
          nameRectangle.Offset(0, TEXT_HEIGHT);
          nameRectangle.Height += legendItem.Caption.Length;;

          // Captions longer than 22 characters are cut to 19 plus an ellipsis and stored back in
          // the item. The item keeps the short text, and FullCaption falls back to it when no full
          // caption is set.
          if (legendItem.Caption.Length > 22)
                    {
                        legendItem.Caption = legendItem.Caption.Substring(0, 19) + "...";
                    }

          using (Font nameFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 7))
          {
            e.Graphics.DrawString(legendItem.Caption, nameFont, Brushes.Black, nameRectangle, nameFormat);
          }
        }
      }
      else
      {
        //
        // in vertical form, draw the text underneath the icons
        //
        Rectangle rect = new Rectangle(ClientRectangle.Location, ClientRectangle.Size);
        // In vertical form the caption fills a 30 px band across the full width, centred at the
        // top.
        rect.Height = TEXT_HEIGHT;
        Rectangle captionRectangle = rect;
        StringFormat captionFormat = new StringFormat(StringFormat.GenericDefault);
        captionFormat.Alignment = StringAlignment.Center;
        captionFormat.LineAlignment = StringAlignment.Near;
        using (Font captionFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 8, FontStyle.Bold))
        {
          e.Graphics.DrawString(m_caption, captionFont, Brushes.Black, captionRectangle, captionFormat);
        }

        foreach (LegendItem legendItem in m_legendItems)
        {
          Rectangle iconRectangle = legendItem.GetRectangle();
          // Icons are drawn 14 px to the right of their stored rectangle; setTooltip starts its
          // icon hit test at X 14 to match.
          iconRectangle.Offset(14, 0);
          e.Graphics.DrawImage(legendItem.Picture, iconRectangle);
          
          StringFormat nameFormat = new StringFormat(StringFormat.GenericDefault);
          nameFormat.Alignment = StringAlignment.Center;
          // Vertical names are limited to 10 characters, or 5 when the identity's language code
          // starts with zh. Longer names become nameLength-1 characters plus an ellipsis: a
          // 12-character name becomes 9 characters and "...". The shortened text replaces the
          // item's Caption.
          int nameLength = 10;
          if (jaltaRen.WinForm_Applications.ClientShell.Configuration.App.GetIdentity().LanguageCode.StartsWith("zh"))
          {
            nameLength = 5;
          }
          if(legendItem.Caption.Length > nameLength)
          {
            legendItem.Caption = legendItem.Caption.Substring(0, nameLength - 1) + "...";
          }
          int nameX = 0;
          Rectangle nameRect = legendItem.GetRectangle();          
          // The name sits in a 12 px high box starting at x 0 and at the bottom of the unshifted
          // icon rectangle, CAPTION_WIDTH wide.
          Rectangle nameRectangle = new Rectangle(nameX, nameRect.Bottom, CAPTION_WIDTH, 12);
          
          using (Font nameFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 7))
          {
            e.Graphics.DrawString(legendItem.Caption, nameFont, Brushes.Black, nameRectangle, nameFormat);
          }
        }
      }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter (e);
      // Tooltips are computed only while the mouse is inside the control.
      m_displayTooltip = true;
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave (e);
      m_displayTooltip = false;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove (e);
      m_mousePoint = new Point(e.X, e.Y);
      setTooltip();
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize (e);
      // Orientation follows the control's shape, so a square control counts as vertical.
      m_isHorizontal = this.Width > this.Height;
      arrangeIcons();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged (e);
      m_isHorizontal = this.Width > this.Height;
      arrangeIcons();
    }

    private static LegendItem CreateToolBarItem(eAGENT_STATES state, eMediaType mediaType)
    {
      LegendItem legendItem = new LegendItem();
      // Every icon is scaled into a 24x24 bitmap, and createLegend then uses that bitmap's size as
      // the item size.
      legendItem.Picture = FixedSize(ImageStateProvider.GetMccImage(state, mediaType), IMAGE_WIDTH, IMAGE_HEIGHT);

      // Short and full texts are looked up by the enum name. For HOLD_ACD on non-voice media, the
      // full text is replaced by a separate resource.
      legendItem.Caption = ResourceManager.GetString(state.ToString());      
      legendItem.FullCaption = ResourceManager.GetFullString(state.ToString());

      if (state == eAGENT_STATES.eAGENT_STATE_HOLD_ACD && mediaType != eMediaType.Voice)
      {
        legendItem.FullCaption = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.eAGENT_STATE_EMAIL_HOLD_ACD;
      }

      return legendItem; 
    }

    /// <summary>
    /// The following function was copied from 
    /// http://www.codeproject.com/KB/GDI-plus/imaging.aspx?msg=2364232#xx2364232xx
    /// It resizes the image to the width & height without changing the 
    /// aspect ratio by adding extra white space on either side of the image.
    /// </summary>
    private static Image FixedSize(Image imgPhoto, int Width, int Height)
    {
      int sourceWidth = imgPhoto.Width;
      int sourceHeight = imgPhoto.Height;
      int sourceX = 0;
      int sourceY = 0;
      int destX = 0;
      int destY = 0;
         
      float nPercent = 0;
      float nPercentW = 0;
      float nPercentH = 0;
         
      nPercentW = ((float)Width / (float)sourceWidth);
      nPercentH = ((float)Height / (float)sourceHeight);
         
      // The smaller scale factor is used so the whole image fits. A 48x32 source into 24x24 gives
      // W 0.5 and H 0.75, so 0.5 is used: the drawn size is 24x16 and destY = (24-16)/2 = 4, with
      // white bands above and below.
      if (nPercentH < nPercentW)
      {
        nPercent = nPercentH;
        destX = System.Convert.ToInt16((Width -
          (sourceWidth * nPercent)) / 2);
      }
      else
      {
        nPercent = nPercentW;
        destY = System.Convert.ToInt16((Height -
          (sourceHeight * nPercent)) / 2);
      }
         
      int destWidth = (int)(sourceWidth * nPercent);
      int destHeight = (int)(sourceHeight * nPercent);
         
      // A 24-bit RGB bitmap has no alpha, so the padding is opaque white rather than transparent.
      Bitmap bmPhoto = new Bitmap(Width, Height,
        PixelFormat.Format24bppRgb);
      bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
        imgPhoto.VerticalResolution);

      System.Drawing.Graphics grPhoto = System.Drawing.Graphics.FromImage(bmPhoto);
      grPhoto.Clear(Color.White);
      grPhoto.InterpolationMode =
        System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
               
      grPhoto.DrawImage(imgPhoto,
        new Rectangle(destX, destY, destWidth, destHeight),
        new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
        GraphicsUnit.Pixel);
         
      // Only the Graphics is disposed here; the returned bitmap belongs to the caller, and Legend
      // frees it in clearLegendItems.
      grPhoto.Dispose();
            
      return bmPhoto;
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      // 
      // Legend
      // 
      this.Name = "Legend";
    }
    #endregion

    /// <summary>
    /// Maps the last mouse position to an item using the fixed layout constants rather than the
    /// items' rectangles, then shows that item's FullCaption or clears the tooltip.
    /// </summary>
    private void setTooltip()
    {
      // set tool tip on legend item
      //
      if (m_displayTooltip)
      {
        int index;
        LegendItem item = null;

        if (m_isHorizontal)
        {
          // test width - caption width
          int addtlWidth = m_mousePoint.X - CAPTION_WIDTH;

          // Each item takes a 47 px stride. Mouse X 120 is 60 px past the margin, so index = 60/47
          // = 1, the second icon.
          if (addtlWidth > 0)
          {
            // calculate the legend item index
            index = addtlWidth / (IMAGE_WIDTH + ICON_SPACING);
            // The final ICON_SPACING of the bar is excluded. With 18 items the bar is 846 px, so
            // hits count only below 823 px past the margin.
            int totalBarWidth = (IMAGE_WIDTH + ICON_SPACING) * m_legendItems.Count;
        
            // test total width; no tool tip in padding space
            if ( addtlWidth < (totalBarWidth - ICON_SPACING) )
            {
              LegendItem redItem = (LegendItem)m_legendItems[index];
              // The vertical limit is the icon height plus the item rectangle height plus one
              // pixel per caption character, e.g. 48 + caption length for a 24 px item.
              int totalItemHeight = IMAGE_HEIGHT + redItem.GetRectangle().Height + redItem.Caption.Length;

              if ( ( index >= 0 )
                && ( index < m_legendItems.Count )
                && ( m_mousePoint.Y <= totalItemHeight ) )
              {
                item = m_legendItems[index] as LegendItem;
              }
            }
          }
        }
        else
        {
          // test height
          int addtlHeight = m_mousePoint.Y - 16;

          // In vertical form, positions are measured from 16 px below the top, using the same 47
          // px stride per item.
          if (addtlHeight > 0)
          {
            // calculate the legend item index
            index = addtlHeight / (IMAGE_HEIGHT + ICON_SPACING);
            int totalBarHeight = (IMAGE_HEIGHT + ICON_SPACING) * m_legendItems.Count;
        
            // test total height
            if (addtlHeight < (totalBarHeight - ICON_SPACING))
            {
              // test mouse position is on the icon
              if (
                   (index >= 0 )
                && (index < m_legendItems.Count)
                && (m_mousePoint.X >= 14)
                && (m_mousePoint.X <= 45)
                 )
              {
                item = m_legendItems[index] as LegendItem;
              }
            }

            // need to also test if the mouse is hovering over the text
            if (
                   (addtlHeight < totalBarHeight)
                && (addtlHeight > (totalBarHeight - 12))
               )
            {
              // Within the last 12 px of the whole bar, the mouse counts as over a name when X
              // lies between 5 and 55, that is CAPTION_WIDTH/12 from each edge of the name width.
              LegendItem legendItem = (LegendItem)m_legendItems[index];
              int len = legendItem.Caption.Length;
              
              Rectangle nameRect = legendItem.GetRectangle();

              if (
                   (index >= 0 )
                && (index < m_legendItems.Count)
                && (m_mousePoint.X >= CAPTION_WIDTH/12)
                && (m_mousePoint.X <= CAPTION_WIDTH - CAPTION_WIDTH/12)
                 )
              {
                item = m_legendItems[index] as LegendItem;
              }
            }
          }
        }

        if (item != null)
        {
          GuiUtil.SetToolTipOn(toolTip1, this, item.FullCaption);
        }
        else
        {
          // When nothing is hit, all tips are removed so the previous item's text does not linger.
          toolTip1.RemoveAll();
        }
      }
    }

    /// <summary>
    /// Arranges the icons. If the flag m_isHorizontal is true, then the icons are
    /// arranged horizontally, otherwise they are arranged vertically
    /// </summary>
    private void arrangeIcons() 
    {
      if (m_legendItems != null && m_legendItems.Count > 0)
      {
        // Horizontal layout puts 24 px icons at x 60, 107, 154 and so on. Vertical layout uses x 0
        // and y 23, 70, 117, the same 47 px steps.
        int x = CAPTION_WIDTH;
        int y = ICON_SPACING;
        if (m_isHorizontal)
        {
          foreach (LegendItem legendItem in m_legendItems)
          {
              legendItem.SetLocation(x, 0);
              Size size = legendItem.Picture.Size;
              x += size.Width + ICON_SPACING;
          }
        }
        else
        {
          foreach (LegendItem legendItem in m_legendItems)
          {
              legendItem.SetLocation(0, y);
              Size size = legendItem.Picture.Size;
              y += size.Height + ICON_SPACING;
          }
        }

        Invalidate(true);
      }
    }

    private void Legend_OnDisplayNewClassicChanged(object sender, EventArgs e)
    {
      // Before the first show there is nothing to rebuild; OnVisibleChanged builds the legend
      // then.
      if (m_visibleOnce)
      {
        clearLegendItems();
        createLegend();
        arrangeIcons();
        Invalidate(true);
      }
    }

    private void clearLegendItems()
    {
      foreach (LegendItem legendItem in m_legendItems)
      {
        // Each Picture comes from FixedSize and belongs to its item, so it is disposed before the
        // list is emptied.
        legendItem.Picture.Dispose();
      }
      m_legendItems.Clear();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Unhooks the static event added in the constructor.
        ImageStateProvider.OnDisplayNewClassicChanged -= new EventHandler(Legend_OnDisplayNewClassicChanged);
      }
      base.Dispose(disposing);
    }
  }

  public class VoiceLegend : Legend
  {
    public VoiceLegend() : base(ResourceManager.GetString("VOICE_CAPTION"), eMediaType.Voice)
    {
      // Starting wider than tall makes the legend horizontal from the first resize.
      Size = new Size(900, 60);
    }

    protected override eAGENT_STATES[] getAgentStates() 
    {
      return Legend.GetMultiMediaAgentStatesByMediaType(eMediaType.Voice);
    }
  }

  public class EmailLegend : Legend
  {
    /// <summary>
    /// Email variant; its state list has the 11 non-voice states.
    /// </summary>
    public EmailLegend() : base(ResourceManager.GetString("EMAIL_CAPTION"), eMediaType.Email)
    {
      Size = new Size(600, 60);
    }

    protected override eAGENT_STATES[] getAgentStates()
    {
      return Legend.GetMultiMediaAgentStatesByMediaType(eMediaType.Email);
    }
  }

  public class ChatLegend : Legend
  {
    public ChatLegend() : base(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.ChatTitle, eMediaType.Chat)
    {
      Size = new Size(600, 60);
    }

    protected override eAGENT_STATES[] getAgentStates()
    {
      return Legend.GetMultiMediaAgentStatesByMediaType(eMediaType.Chat);
    }
  }

  public class SmsLegend : Legend
  {
    public SmsLegend() : base(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Sms, eMediaType.Sms)
    {
      Size = new Size(600, 60);
    }

    protected override eAGENT_STATES[] getAgentStates()
    {
      return Legend.GetMultiMediaAgentStatesByMediaType(eMediaType.Sms);
    }
  }

  public class OpenMediaLegend : Legend
  {
    public OpenMediaLegend() : base(jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.OpenMedia, eMediaType.OpenMedia)
    {
      Size = new Size(600, 60);
    }

    protected override eAGENT_STATES[] getAgentStates()
    {
      return Legend.GetMultiMediaAgentStatesByMediaType(eMediaType.OpenMedia);
    }
  }
}

namespace jaltaRen.Winforms.Monitors
{
  /// <summary>
  /// Summary description for LegendItem.
  /// </summary>
  public class LegendItem : System.ComponentModel.Component
  {
    /// <summary>
    /// Starts with empty captions, zero location and size, and a bold 9-point font. Legend sets the
    /// picture, captions, location and size afterwards.
    /// </summary>
    public LegendItem() 
    {
      fullCaption="";
      caption="";
      forecolor = System.Drawing.SystemColors.ControlText;
      backcolor = System.Drawing.SystemColors.Control;
      bordercolor = System.Drawing.SystemColors.Highlight;
      border = true;
      location = new Point(0, 0);
      size = new Size(0, 0);
      font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
    }

    private System.Windows.Forms.ImageList m_imageList;
    private int m_imageIndex;

    public System.Windows.Forms.ImageList ImageList
    {
      get 
      { 
        return m_imageList; 
      }                                            
      set 
      { 
        m_imageList = value; 
      }
    }

    /// <summary>
    /// gets or sets the index of the image in the image list
    /// </summary>
    public int ImageIndex
    {
      get 
      { 
        return m_imageIndex;  
      }                                            
      set 
      { 
        m_imageIndex = value;  
      }
    }

    private Image picture;
    private string caption;
    private string fullCaption;
    private Font font;
    private Color forecolor;
    private Color backcolor;
    private Color bordercolor;
    private bool border;
    /// <summary>
    /// Because location is a field and not a property, SetLocation changes the stored Point in
    /// place rather than a copy.
    /// </summary>
    internal Point location;
    internal Size size;

    /// <summary>
    /// gets or sets the picture for this LegendItem
    /// </summary>
    public Image Picture
    {
      get 
      { 
        return picture;  
      }                                            
      set 
      { 
        picture = value;  
      }
    }

    /// <summary>
    /// gets or sets the full captions
    /// </summary>
    public string FullCaption
    {
      get 
      {
        // An empty full caption falls back to the short Caption, so the tooltip shows the short
        // name when no full one was set.
        if(fullCaption == string.Empty)
        {
          return Caption;
        }
        return fullCaption;  
      }                                            
      set 
      { 
        fullCaption = value;  
      }
    }

    /// <summary>
    /// gets or sets the caption for this LegendItem
    /// </summary>
    public string Caption
    {
      get 
      { 
        return caption;  
      }                                            
      set 
      { 
        caption = value;  
      }
    }

    /// <summary>
    /// gets or sets the font used to draw the caption
    /// </summary>
    public Font CaptionFont
    {
      get 
      { 
        return font;  
      }                                            
      set 
      { 
        font = value;  
      }
    }

    /// <summary>
    /// gets or sets the color used for both the Icon and the Caption
    /// </summary>
    public Color ForeColor
    {
      get 
      { 
        return forecolor;  
      }                                            
      set 
      { 
        forecolor = value;  
      }
    }

    /// <summary>
    /// gets or sets the background color for the control
    /// </summary>
    public Color BackColor
    {
      get 
      { 
        return backcolor;  
      }                                            
      set 
      { 
        backcolor = value;  
      }
    }

    /// <summary>
    /// gets or sets the border color for the control
    /// </summary>
    public Color BorderColor
    {
      get 
      { 
        return bordercolor;  
      }                                            
      set 
      { 
        bordercolor = value;  
      }
    }

    /// <summary>
    /// gets or sets wether or not there a border should be drawn around the picture and caption
    /// </summary>
    public bool Border
    {
      get 
      { 
        return border;  
      }                                            
      set 
      { 
        border = value;  
      }
    }

    /// <summary>
    /// sets the location of the LegendItem
    /// </summary>
    internal void SetLocation(int x, int y) 
    {
      location.X = x;
      location.Y = y;
    }

    /// <summary>
    /// sets the size of the LegendItem
    /// </summary>
    internal void SetSize(Size s) 
    {
      size = s;
    }

    /// <summary>
    /// sets the size of the LegendItem
    /// </summary>
    internal void SetSize(int width, int height) 
    {
      size.Width = width;
      size.Height = height;
    }

    internal Rectangle GetRectangle() 
    {
      // A new Rectangle is built on each call, so callers can Inflate or Offset it without moving
      // the item.
      return new Rectangle(location, size);
    }
  }
}
