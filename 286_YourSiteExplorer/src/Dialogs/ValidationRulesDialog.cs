/*
 * Lists the broken validation rules of the given entities in a details list view, one row per rule
 * showing severity text and description. The constructor walks each entity's
 * PrioritizedBrokenRules in order inside BeginUpdate/EndUpdate. Each row's image key is the
 * severity's ToString value, which matches the Error, Warning and Information keys on the image
 * list.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using RuleSeverity = Csla.Validation.RuleSeverity;

namespace YourSiteExplorer.Dialogs {
public class ValidationRulesDialog : Syncfusion.Windows.Forms.Office2007Form {
#region Fields

private IContainer components;
private ListView mValidationRulesListView;
private ColumnHeader mSeverityColumnHeader;
private ColumnHeader mDescriptionColumnHeader;
private ImageList mSeverityImageList;

#endregion

#region Constructors

public ValidationRulesDialog() {
InitializeComponent();
}

/// <summary>
/// A null sequence leaves the list empty; an entity with no broken rules adds no rows.
/// </summary>
public ValidationRulesDialog(IEnumerable<IEntity> aEntities)
: this()
{
if (aEntities != null) {
mValidationRulesListView.BeginUpdate();
foreach (IEntity entity in aEntities) {
foreach (BrokenRule brokenRule in entity.PrioritizedBrokenRules) {
// The severity name as image key selects the icon from mSeverityImageList.
mValidationRulesListView.Items.Add(new ListViewItem(new[] {GetSeverityText(brokenRule.Severity), brokenRule.Description}, brokenRule.Severity.ToString()));
}
}
mValidationRulesListView.EndUpdate();
}
}

#endregion

#region Static Methods

/// <summary>
/// Any severity outside the three cases gets an empty label.
/// </summary>
private static string GetSeverityText(RuleSeverity aSeverity) {
switch (aSeverity) {
case RuleSeverity.Error:
return Properties.Resources.ErrorText;
case RuleSeverity.Warning:
return Properties.Resources.WarningText;
case RuleSeverity.Information:
return Properties.Resources.InfoText;
default:
return string.Empty;
}
}
/// <summary>
/// True maps to warning text, false to error text.
/// </summary>
private static string GetSeverityText(bool isWarning) {

if (isWarning) {
return Properties.Resources.WarningText;
}

return Properties.Resources.ErrorText;
}

#endregion

#region Methods

protected override void Dispose(bool disposing) {
if (disposing && (components != null)) {
components.Dispose();
}
base.Dispose(disposing);
}
#region Windows Form Designer generated code

private void InitializeComponent() {
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationRulesDialog));
this.mValidationRulesListView = new System.Windows.Forms.ListView();
this.mSeverityColumnHeader = new System.Windows.Forms.ColumnHeader();
this.mDescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
this.mSeverityImageList = new System.Windows.Forms.ImageList(this.components);
this.SuspendLayout();
// 
// mValidationRulesListView
// 
this.mValidationRulesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
this.mSeverityColumnHeader,
this.mDescriptionColumnHeader});
resources.ApplyResources(this.mValidationRulesListView, "mValidationRulesListView");
this.mValidationRulesListView.FullRowSelect = true;
this.mValidationRulesListView.GridLines = true;
this.mValidationRulesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
this.mValidationRulesListView.MultiSelect = false;
this.mValidationRulesListView.Name = "mValidationRulesListView";
this.mValidationRulesListView.ShowGroups = false;
this.mValidationRulesListView.SmallImageList = this.mSeverityImageList;
this.mValidationRulesListView.UseCompatibleStateImageBehavior = false;
this.mValidationRulesListView.View = System.Windows.Forms.View.Details;
// 
// mSeverityColumnHeader
// 
resources.ApplyResources(this.mSeverityColumnHeader, "mSeverityColumnHeader");
// 
// mDescriptionColumnHeader
// 
resources.ApplyResources(this.mDescriptionColumnHeader, "mDescriptionColumnHeader");
// 
// mSeverityImageList
// 
this.mSeverityImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mSeverityImageList.ImageStream")));
this.mSeverityImageList.TransparentColor = System.Drawing.Color.Transparent;
this.mSeverityImageList.Images.SetKeyName(0, "Error");
this.mSeverityImageList.Images.SetKeyName(1, "Warning");
this.mSeverityImageList.Images.SetKeyName(2, "Information");
// 
// ValidationRulesDialog
// 
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.mValidationRulesListView);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
this.MaximizeBox = false;
this.MinimizeBox = false;
this.Name = "ValidationRulesDialog";
this.ShowIcon = false;
this.ShowInTaskbar = false;
this.ResumeLayout(false);
}

#endregion
#endregion
}
}
