using System;
using System.Windows.Forms;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors.MonitorProperties
{
  /// <summary>
  /// The card monitors' card design page (agent, employee and extension state monitors): lists
  /// the card designs that the user may use for the monitor's type (CardDesigns), with the one the
  /// monitor shows selected; Save hands the chosen design's layout to the monitor state.
  /// </summary>
  public class Properties_CardDesigns : UserControl, IMonitorPersistedControl
  {
    private readonly ListBox mDesignList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
    private CardMonitorState mMonitorState;
    private CardDesigns mCardDesigns;
    private bool mIsDirty;

    public Properties_CardDesigns()
    {
      Controls.Add(mDesignList);
      mDesignList.SelectedIndexChanged += (aSender, aArgs) => IsDirty = true;
    }

    public event EventHandler ControlIsDirty;

    public MonitorController MonitorController { get; set; }

    /// <summary>
    /// The card monitor's state; setting it fills the list with the designs of the state's card
    /// layout type.
    /// </summary>
    public MonitorState MonitorState
    {
      get { return mMonitorState; }
      set
      {
        mMonitorState = value as CardMonitorState;
        FillDesigns();
      }
    }

    public string ControlName { get; set; }

    public bool IsDirty
    {
      get { return mIsDirty; }
      set
      {
        mIsDirty = value;
        if (mIsDirty)
        {
          ControlIsDirty?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public void Save()
    {
      if (mMonitorState != null && mCardDesigns != null && mDesignList.SelectedItem is CardDesigns.Lookup lookup)
      {
        ICardLayoutProvider layout = mCardDesigns.FindWith(lookup);
        if (layout != null && layout.CardId != mMonitorState.CardDesignID)
        {
          mMonitorState.CardLayoutProvider = layout;
        }
      }
      mIsDirty = false;
    }

    public void Cancel()
    {
      mIsDirty = false;
    }

    private void FillDesigns()
    {
      mDesignList.Items.Clear();
      mCardDesigns = null;
      IStateTriggeredLayoutProvider layout = mMonitorState?.CardLayoutProvider as IStateTriggeredLayoutProvider;
      if (layout == null)
      {
        return;
      }

      mCardDesigns = new CardDesigns(layout.MonitorType);
      foreach (DSMonitorCardDesign.tblMonitorCardDesignsRow row in mCardDesigns.All().tblMonitorCardDesigns)
      {
        var lookup = new CardDesigns.Lookup(row);
        mDesignList.Items.Add(lookup);
        if (lookup.Id == mMonitorState.CardDesignID)
        {
          mDesignList.SelectedItem = lookup;
        }
      }
      mIsDirty = false;
    }
  }
}
