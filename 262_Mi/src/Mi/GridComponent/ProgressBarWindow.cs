/*
 * Builds a fixed-size progress dialog in code, with no title-bar buttons, and lets worker threads
 * drive it. Public calls made off the UI thread marshal their work through Invoke, which logs and
 * drops the call if the form is already disposed. A caller runs Setup to zero the bar, set the
 * title, maximum and statuses and attach a cancel handler, then ShowDialog, then Update with each
 * new value. When an Update reaches the maximum or is told the work was cancelled, the bar is
 * zeroed, every registered cancel handler is detached and the form is closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace Mi.GridComponent
{
  public class ProgressBarWindow
  {
    #region Member Variables
    private readonly Form mProgressBarWindow;
    private readonly ProgressBar mProgressBar;
    private readonly Label mPercentLabel;
    private readonly Label mStatus1;
    private readonly Label mStatus2;
    private readonly Label mStatus3;
    private readonly Button mCancelButton;
    /// <summary>
    /// Set by each shown update to whether the bar's value equals its maximum. Update reads it to
    /// decide whether to close.
    /// </summary>
    private Boolean mIsComplete;
    /// <summary>
    /// Every handler attached to the Cancel button since the last Reset, kept so that Reset can
    /// detach them all.
    /// </summary>
    private readonly List<EventHandler> mCancelEventList;
    #endregion Member Variables

    #region Properties
    /// <summary>
    /// Lets callers check the thread before using members that set controls directly, such as
    /// SetMaximum.
    /// </summary>
    public Boolean InvokeRequired
    {
      get
      {
        return mProgressBarWindow.InvokeRequired;
      }
    }
    #endregion Properties

    public ProgressBarWindow()
    {
      mProgressBarWindow = new Form()
      {
        Text = "",
        Size = new System.Drawing.Size(400, 200),
        StartPosition = FormStartPosition.CenterScreen,
        ControlBox = false,
        FormBorderStyle = FormBorderStyle.FixedDialog,
        MinimizeBox = false,
        MaximizeBox = false,
        ShowIcon = false
      };
      mProgressBar = new ProgressBar()
      {
        Maximum = 100,
        Text = "",
        Size = new System.Drawing.Size(324, 20),
        Location = new System.Drawing.Point(20, 66),
      };
      mPercentLabel = new Label()
      {
        BackColor = Color.Transparent,
        Location = new System.Drawing.Point(345, 69),
      };
      mStatus1 = new Label()
      {
        BackColor = Color.Transparent,
        Location = new System.Drawing.Point(12, 29),
        AutoSize = false,
        Size = new System.Drawing.Size(360, 13),
        TextAlign = ContentAlignment.MiddleCenter,
      };
      mStatus2 = new Label()
      {
        BackColor = Color.Transparent,
        Location = new System.Drawing.Point(17, 107),
        AutoSize = false,
        Size = new System.Drawing.Size(225, 13),
      };
      mStatus3 = new Label()
      {
        BackColor = Color.Transparent,
        Location = new System.Drawing.Point(17, 124),
        AutoSize = false,
        Size = new System.Drawing.Size(225, 13),
      };
      mCancelButton = new Button()
      {
        Text = "Cancel",
        Location = new System.Drawing.Point(248, 111),
        Size = new System.Drawing.Size(96, 23),
        Anchor = AnchorStyles.None
      };

      mProgressBarWindow.Controls.Add(mProgressBar);
      mProgressBarWindow.Controls.Add(mPercentLabel);
      mProgressBarWindow.Controls.Add(mStatus1);
      mProgressBarWindow.Controls.Add(mStatus2);
      mProgressBarWindow.Controls.Add(mStatus3);
      mProgressBarWindow.Controls.Add(mCancelButton);

      mCancelEventList = new List<EventHandler>();
    }

    #region Methods
    #region Public
    /// <summary>
    /// A value equal to the maximum, or isCanceled, closes the window after this update. With
    /// showProgressBar false the bar is not touched, so mIsComplete keeps its last value and
    /// usually only isCanceled can close the window.
    /// </summary>
    public void Update(Int32 value, Boolean isCanceled, Boolean showProgressBar = true)
    {
      if (mProgressBarWindow.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() =>
        {
          UpdateProgressBar(value, showProgressBar);

          if (mIsComplete | isCanceled)
          {
            Reset();
            this.Close();
          }
        }));
      }
      else
      {
        UpdateProgressBar(value, showProgressBar);

        if (mIsComplete | isCanceled)
        {
          Reset();
          this.Close();
        }
      }
    }

    /// <summary>
    /// Does nothing when showProgressBar is false. Each call adds its handler to those already
    /// attached, so two Setups without a closing Update leave both handlers firing on one click.
    /// </summary>
    public void Setup(String title, Int32 max, EventHandler cancelEvent, Boolean cancelButtonVisible = true, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        if (mProgressBarWindow.InvokeRequired)
        {
          this.Invoke(new MethodInvoker(() =>
          {
            UpdateProgressBar(0);
            SetTitleText(title);
            SetStatus1("");
            SetStatus2("");
            SetStatus3("");
            SetMaximum(max);
            RegisterCancelEvent(cancelEvent);
            mCancelButton.Visible = cancelButtonVisible;
          }));
        }
        else
        {
          UpdateProgressBar(0);
          SetTitleText(title);
          SetStatus1("");
          SetStatus2("");
          SetStatus3("");
          SetMaximum(max);
          RegisterCancelEvent(cancelEvent);
          mCancelButton.Visible = cancelButtonVisible;
        }
      }
    }

    /// <summary>
    /// A zero maximum is ignored and the previous one is kept, so the percentage division in
    /// UpdateProgressBar never divides by zero. The property is set directly, without marshalling.
    /// </summary>
    public void SetMaximum(Int32 max)
    {
      if (max != 0)
      {
        mProgressBar.Maximum = max;
      }
    }

    public void SetProgressBar_Minimum(Int32 min)
    {
      mProgressBar.InvokeEx(p => p.Minimum = min);
    }

    public void SetTitleText(String title, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        mProgressBarWindow.InvokeEx(l =>
        {
          l.Text = title;
        });
      }
    }

    public void SetStatus1(String status, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        mStatus1.InvokeEx(l =>
        {
          l.Text = status;
        });
      }
    }

    public void SetStatus2(String status, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        mStatus2.InvokeEx(l =>
        {
          l.Text = status;
        });
      }
    }

    public void SetStatus3(String status, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        mStatus3.InvokeEx(l =>
        {
          l.Text = status;
        });
      }
    }

    public void RegisterCancelEvent(EventHandler cancelEvent)
    {
      mCancelButton.Click += cancelEvent;
      mCancelEventList.Add(cancelEvent);
    }

    /// <summary>
    /// Shows the form modally, which blocks the thread that runs it until the form closes. Through
    /// Invoke, the calling worker thread waits as well. A form that is already visible is left as
    /// it is.
    /// </summary>
    public void ShowDialog()
    {
      if (mProgressBarWindow.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() =>
        {
          if (!mProgressBarWindow.Visible)
          {
            mProgressBarWindow.ShowDialog();
          }
        }));
      }
      else
      {
        if (!mProgressBarWindow.Visible)
        {
          mProgressBarWindow.ShowDialog();
        }
      }
    }
    /// <summary>
    /// Hides the form without closing it, so the same form can be shown again later.
    /// </summary>
    public void HideDialog()
    {
      if (mProgressBarWindow.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(() =>
        {
          if (mProgressBarWindow.Visible)
          {
            mProgressBarWindow.Hide();
          }
        }));
      }
      else
      {
        if (mProgressBarWindow.Visible)
        {
          mProgressBarWindow.Hide();
        }
      }
    }
    #endregion Public

    #region Private
    private void UpdateProgressBar(Int32 value, Boolean showProgressBar = true)
    {
      if (showProgressBar)
      {
        mProgressBar.InvokeEx(l => l.Value = value);
        // The percentage uses integer division against the maximum: a value of 50 with a maximum
        // of 250 shows 20%, and 249 of 250 shows 99%.
        mPercentLabel.InvokeEx(l => l.Text = (value * 100 / mProgressBar.Maximum).ToString() + "%");
        // Read from the bar right after the set, so completion means the value exactly equals the
        // maximum.
        mIsComplete = mProgressBar.Value == mProgressBar.Maximum;
        mProgressBarWindow.InvokeEx(l => l.Update());
      }
    }

    /// <summary>
    /// Does not marshal itself; Update calls it either on the UI thread or inside Invoke.
    /// </summary>
    private void Reset()
    {
      mProgressBar.Value = 0;
      foreach (EventHandler eventObject in mCancelEventList)
      {
        mCancelButton.Click -= eventObject;
      }
      mCancelEventList.Clear();
    }

    /// <summary>
    /// Close hides a form shown with ShowDialog instead of disposing it, so the form can be set up
    /// and shown again.
    /// </summary>
    private void Close()
    {
      mProgressBarWindow.Close();
    }
    #endregion Private

    /// <summary>
    /// Runs the delegate synchronously on the form's thread. If the form is disposed, the call is
    /// dropped and only a debug message is logged.
    /// </summary>
    public void Invoke(MethodInvoker method)
    {
      try
      {
        mProgressBarWindow.Invoke(method);
      }
      catch(ObjectDisposedException e)
      {
        Logger.Log(this, Level.Debug, e.Message);
      }
    }
    #endregion Methods
  }
}
