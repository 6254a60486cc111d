/*
 * Shows a modal confirmation that displays a caller-supplied change description and two radio
 * choices, then returns the button result and the state of the "apply to all" choice as one
 * response object. Both public Show overloads go through the private show. It sets the label text,
 * picks screen or parent centering depending on whether an owner was given, and blocks in
 * ShowDialog until OK or Cancel closes the form. The radio handlers keep the checked option bold
 * and the other regular.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Dialogs {

/// <summary>
/// Value holder returned by the dialog; the parameterless constructor yields DialogResult.None with
/// ApplyToAll false.
/// </summary>
public class ConfirmDigitPatternChangesDialogResponse {
private System.Windows.Forms.DialogResult m_dialogResult;
private bool m_applyAll;
public System.Windows.Forms.DialogResult DialogResult {
get { return m_dialogResult; }
set { m_dialogResult = value; }
}
public bool ApplyToAll {
get { return m_applyAll; }
set { m_applyAll = value; }
}
public ConfirmDigitPatternChangesDialogResponse(): 
this(System.Windows.Forms.DialogResult.None, false) {
}
public ConfirmDigitPatternChangesDialogResponse(System.Windows.Forms.DialogResult dialogResult, bool applyToAll) {
m_dialogResult = dialogResult;
m_applyAll = applyToAll;
}
}
public class ConfirmDigitPatternChangesDialog : 
KryptonForm {
private System.ComponentModel.IContainer components;
private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyToThisOnly;
private ComponentFactory.Krypton.Toolkit.KryptonRadioButton kryptonRadioButtonApplyChangesToAll;
private System.Windows.Forms.Label labelInstructions;
private System.Windows.Forms.Label labelQuestion;
private System.Windows.Forms.Label labelChangeDescription;
private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonOk;
private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButtonCancel;
public ConfirmDigitPatternChangesDialog() {
InitializeComponent();
StartPosition = FormStartPosition.CenterScreen;
}
/// <summary>
/// Passing a null owner makes show center the dialog on the screen.
/// </summary>
public ConfirmDigitPatternChangesDialogResponse Show(string propertyChangeDescription) {
return Show(null, propertyChangeDescription);
}
public ConfirmDigitPatternChangesDialogResponse Show(IWin32Window owner, string propertyChangeDescription) {
return show(owner, propertyChangeDescription);
}
private ConfirmDigitPatternChangesDialogResponse show(IWin32Window owner, string propertyChangeDescription) {

labelChangeDescription.Text = propertyChangeDescription;

// StartPosition must be set before ShowDialog, because it only affects where the window first
// appears.
if (owner == null) {
StartPosition = FormStartPosition.CenterScreen;
this.DialogResult = ShowDialog();
}
else {
StartPosition = FormStartPosition.CenterParent;
this.DialogResult = ShowDialog(owner);
}

// This is read after ShowDialog returns, so ApplyToAll is the checked state at close. "This only"
// starts checked, so it stays false unless the user switched; Esc maps to Cancel through
// CancelButton.
ConfirmDigitPatternChangesDialogResponse returnValue = 
new ConfirmDigitPatternChangesDialogResponse(DialogResult, kryptonRadioButtonApplyChangesToAll.Checked);  

return returnValue;
}
/// <summary>
/// The designer starts this button checked and bold, so the two fonts stay in step as the checked
/// state moves between the buttons.
/// </summary>
private void kryptonRadioButtonApplyToThisOnly_CheckedChanged(object sender, System.EventArgs e) {
if (kryptonRadioButtonApplyToThisOnly.Checked) {
kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = 
new Font(kryptonRadioButtonApplyToThisOnly.Font, FontStyle.Bold);
} else {
kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = 
new Font(kryptonRadioButtonApplyToThisOnly.Font, FontStyle.Regular);
}
}

private void kryptonRadioButtonApplyChangesToAll_CheckedChanged(object sender, System.EventArgs e) {
if (kryptonRadioButtonApplyChangesToAll.Checked) {
kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Font = 
new Font(kryptonRadioButtonApplyChangesToAll.Font, FontStyle.Bold);
} else {
kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Font = 
new Font(kryptonRadioButtonApplyChangesToAll.Font, FontStyle.Regular);
}
}

/// <summary>
/// Disposes the designer component container, when one exists, before the base form.
/// </summary>
protected override void Dispose( bool disposing ) {
if(disposing && components != null) {
components.Dispose();
}
base.Dispose(disposing);
}

#region Windows Form Designer generated code

private void InitializeComponent() {
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDigitPatternChangesDialog));
this.kryptonRadioButtonApplyToThisOnly = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
this.kryptonRadioButtonApplyChangesToAll = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
this.labelInstructions = new System.Windows.Forms.Label();
this.labelQuestion = new System.Windows.Forms.Label();
this.labelChangeDescription = new System.Windows.Forms.Label();
this.kryptonButtonOk = new ComponentFactory.Krypton.Toolkit.KryptonButton();
this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
this.SuspendLayout();
// 
// kryptonRadioButtonApplyToThisOnly
// 
this.kryptonRadioButtonApplyToThisOnly.Checked = true;
this.kryptonRadioButtonApplyToThisOnly.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyToThisOnly.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyToThisOnly.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyToThisOnly.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
resources.ApplyResources(this.kryptonRadioButtonApplyToThisOnly, "kryptonRadioButtonApplyToThisOnly");
this.kryptonRadioButtonApplyToThisOnly.Name = "kryptonRadioButtonApplyToThisOnly";
this.kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
this.kryptonRadioButtonApplyToThisOnly.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.kryptonRadioButtonApplyToThisOnly.Values.Text = resources.GetString("kryptonRadioButtonApplyToThisOnly.Values.Text");
this.kryptonRadioButtonApplyToThisOnly.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyToThisOnly_CheckedChanged);
// 
// kryptonRadioButtonApplyChangesToAll
// 
this.kryptonRadioButtonApplyChangesToAll.Images.CheckedNormal = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyChangesToAll.Images.CheckedPressed = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyChangesToAll.Images.CheckedTracking = global::YourSiteExplorer.Properties.Resources.validationCheck;
this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedDisabled = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedNormal = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedPressed = global::YourSiteExplorer.Properties.Resources.blank16x16;
this.kryptonRadioButtonApplyChangesToAll.Images.UncheckedTracking = global::YourSiteExplorer.Properties.Resources.disabledTrackingCheck;
resources.ApplyResources(this.kryptonRadioButtonApplyChangesToAll, "kryptonRadioButtonApplyChangesToAll");
this.kryptonRadioButtonApplyChangesToAll.Name = "kryptonRadioButtonApplyChangesToAll";
this.kryptonRadioButtonApplyChangesToAll.StateCommon.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
this.kryptonRadioButtonApplyChangesToAll.Values.Text = resources.GetString("kryptonRadioButtonApplyChangesToAll.Values.Text");
this.kryptonRadioButtonApplyChangesToAll.CheckedChanged += new System.EventHandler(this.kryptonRadioButtonApplyChangesToAll_CheckedChanged);
// 
// labelInstructions
// 
resources.ApplyResources(this.labelInstructions, "labelInstructions");
this.labelInstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
this.labelInstructions.Name = "labelInstructions";
// 
// labelQuestion
// 
this.labelQuestion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
resources.ApplyResources(this.labelQuestion, "labelQuestion");
this.labelQuestion.Name = "labelQuestion";
// 
// labelChangeDescription
// 
this.labelChangeDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(107)))), ((int)(((byte)(150)))));
resources.ApplyResources(this.labelChangeDescription, "labelChangeDescription");
this.labelChangeDescription.Name = "labelChangeDescription";
// 
// kryptonButtonOk
// 
resources.ApplyResources(this.kryptonButtonOk, "kryptonButtonOk");
this.kryptonButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
this.kryptonButtonOk.Name = "kryptonButtonOk";
this.kryptonButtonOk.Values.Text = resources.GetString("kryptonButtonOk.Values.Text");
// 
// kryptonButtonCancel
// 
resources.ApplyResources(this.kryptonButtonCancel, "kryptonButtonCancel");
this.kryptonButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
this.kryptonButtonCancel.Name = "kryptonButtonCancel";
this.kryptonButtonCancel.Values.Text = resources.GetString("kryptonButtonCancel.Values.Text");
// 
// ConfirmDigitPatternChangesDialog
// 
this.AcceptButton = this.kryptonButtonOk;
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.CancelButton = this.kryptonButtonCancel;
this.ControlBox = false;
this.Controls.Add(this.kryptonButtonCancel);
this.Controls.Add(this.kryptonButtonOk);
this.Controls.Add(this.labelChangeDescription);
this.Controls.Add(this.labelQuestion);
this.Controls.Add(this.labelInstructions);
this.Controls.Add(this.kryptonRadioButtonApplyChangesToAll);
this.Controls.Add(this.kryptonRadioButtonApplyToThisOnly);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = "ConfirmDigitPatternChangesDialog";
this.ShowIcon = false;
this.ShowInTaskbar = false;
this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
this.ResumeLayout(false);
this.PerformLayout();
}
#endregion
}
}
