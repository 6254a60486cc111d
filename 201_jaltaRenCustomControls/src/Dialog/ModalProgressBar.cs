/*
 * A fixed dialog whose only content is a marquee progress bar filling its client area, centred on
 * its parent, to show that work is under way without a measurable amount. It has no control box
 * and no way to report progress, so closing it is up to whoever shows it.
 */
using System.Windows.Forms;

namespace jaltaRen.CustomControls.Dialog;

public class ModalProgressBar : Form
{
    #region Private members

    private System.ComponentModel.IContainer components;
    private ProgressBar mProgressBar;

    #endregion Private members

    #region Constructor

    public ModalProgressBar()
    {
        InitializeComponent();
    }

    #endregion Constructor

    #region Protected methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Protected methods

    #region Private Methods

    private void InitializeComponent()
    {
        mProgressBar = new ProgressBar();
        SuspendLayout();
        //---
        mProgressBar.Dock = DockStyle.Fill;
        mProgressBar.Location = new System.Drawing.Point(0, 0);
        mProgressBar.Name = "mProgressBar";
        mProgressBar.Size = new System.Drawing.Size(335, 35);
        mProgressBar.Style = ProgressBarStyle.Marquee;
        mProgressBar.TabIndex = 0;
        //---
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(335, 35);
        ControlBox = false;
        Controls.Add(mProgressBar);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Name = "ModalProgressBar";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "ModalProgressBar";
        ResumeLayout(false);
    }

    #endregion Private Methods
}
