/*
 * A tool strip item that hosts a FlowLayoutPanel holding a text label and a time span editor, for
 * editing a sync schedule frequency. The frequency value and the change event pass straight
 * through to the editor. The label position picks the panel's flow direction and the order of its
 * two children. Whenever the panel resizes, the editor's width is reset to match the label's
 * width.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Controls {
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  [Localizable(true)]
  public class SyncScheduleToolStripItem : ToolStripControlHost {
    readonly FlowLayoutPanel mLayoutPanel;
    readonly TimeSpanEditControl mTimeSpanEditor = new TimeSpanEditControl();
    readonly Label mScheduleLabel = new Label();
    LabelPosition mLabelPosition = LabelPosition.Above;

    /// <summary>Dispatch when the <see cref="ScheduleSyncFrequency"/> changes</summary>
    [Browsable(true)]
    public event EventHandler SyncFrequencyChanged {
      // Handlers are attached to the editor's own ValueChanged event, not stored on this item.
      add => mTimeSpanEditor.ValueChanged += value;
      remove => mTimeSpanEditor.ValueChanged -= value;
    }

    public SyncScheduleToolStripItem() : base(new FlowLayoutPanel()) {
      // The base constructor keeps the new panel as Control, so the cast gets the same instance
      // back.
      mLayoutPanel = (FlowLayoutPanel)Control;
      mLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      mScheduleLabel.AutoSize = true;
      SetFlowLayout();
      mLayoutPanel.Resize += OnLayoutPanel_Resize;
      // The width is copied once here; later label size changes reach the editor only through the
      // panel's Resize handler.
      mTimeSpanEditor.Width = mScheduleLabel.Width;
    }

    /// <summary>Enable/Disable the whole editor and text</summary>
    [Browsable(true)]
    [DefaultValue(true)]
    public bool LabelEnabled {
      // The getter reads only the editor, because the setter always keeps the label's Enabled
      // state equal to the editor's.
      get => mTimeSpanEditor.Enabled;
      set {
        mScheduleLabel.Enabled = value;
        mTimeSpanEditor.Enabled = value;
        Invalidate();
      }
    }

    [Browsable(true)]
    [RefreshProperties(RefreshProperties.All)]
    [Localizable(true)]
    public string LabelText {
      get => mScheduleLabel.Text;
      set {
        mScheduleLabel.Text = value;
        Invalidate();
      }
    }

    [Browsable(true)]
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue(typeof(TimeSpan), "00:00")]
    [Localizable(false)]
    public TimeSpan ScheduleSyncFrequency {
      get => mTimeSpanEditor.Value;
      set => mTimeSpanEditor.Value = value;
    }

    [Browsable(true)]
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue(typeof(LabelPosition),nameof(LabelPosition.Above))]
    public LabelPosition LabelPosition {
      get => mLabelPosition;
      set {
        mLabelPosition = value;
        SetFlowLayout();
        Invalidate();
      }
    }

    void SetFlowLayout() {
      // Clearing first lets repeated calls rebuild the panel without adding duplicate children.
      // Resetting Padding drops the 4-pixel padding when switching from Left or Right back to
      // Above or Below.
      mLayoutPanel.Controls.Clear();
      mLayoutPanel.Padding = Padding.Empty;
      // There is no default branch, so a value outside the four cases leaves the panel with no
      // children.
      switch (mLabelPosition) {
        case LabelPosition.Above:
          mLayoutPanel.FlowDirection = FlowDirection.TopDown;
          mLayoutPanel.Controls.Add(mScheduleLabel);
          mLayoutPanel.Controls.Add(mTimeSpanEditor);
          break;
        case LabelPosition.Below:
          mLayoutPanel.FlowDirection = FlowDirection.TopDown;
          mLayoutPanel.Controls.Add(mTimeSpanEditor);
          mLayoutPanel.Controls.Add(mScheduleLabel);
          break;
        case LabelPosition.Left:
          mLayoutPanel.Padding = new Padding(4);
          mLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
          mLayoutPanel.Controls.Add(mScheduleLabel);
          mLayoutPanel.Controls.Add(mTimeSpanEditor);
          break;
        case LabelPosition.Right:
          mLayoutPanel.Padding = new Padding(4);
          mLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
          mLayoutPanel.Controls.Add(mTimeSpanEditor);
          mLayoutPanel.Controls.Add(mScheduleLabel);
          break;
      }
    }

    void OnLayoutPanel_Resize(object aSender, EventArgs aArgs) {
      // Keeps the editor exactly as wide as the label.
      mTimeSpanEditor.Width = mScheduleLabel.Width;
      Invalidate();
    }
  }
}
