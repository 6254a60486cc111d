using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Mi.GridComponent;
using Mi.Settings;
using Nest;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Environment = System.Environment;

namespace Mi.ElasticsearchManager
{
    /// <summary>
    /// This form will be used for searching in the index.
    /// </summary>
    public partial class FrmMain : Form
    {
        #region Class members

        /// <summary>
        /// These controllers are static, so every instance of this form and any other caller shares
        /// the same controller per index type. They stay null until they are assigned elsewhere.
        /// </summary>
        public static CaseIndexController CaseIndexController = null;

        public static VoiceIndexController VoiceIndexController = null;

        public static MessageIndexController MessageIndexController = null;

        public static ContactIndexController ContactIndexController = null;

        public static PopularityIndexController PopularityIndexController = null;

        public static ReplyTemplateIndexController ReplyTemplateIndexController = null;

        /// <summary>
        /// the elastic search proxy.
        /// </summary>
        public static ElasticsearchProxy eproxy = null;

        /// <summary>
        /// Dictionary to hold cases associated to contact marked to be deleted.
        /// </summary>
        public static Dictionary<string, DateTime?> associatedCasesToDelete = new Dictionary<string, DateTime?>();

        /// <summary>
        /// Dictionary to hold popularity records associated with multiple media marked to be deleted.
        /// </summary>
        public static Dictionary<string, DateTime?> popularityRecordsToDelete = new Dictionary<string, DateTime?>();

        /// <summary>
        /// List to hold the cases that have been successfully deleted.
        /// </summary>
        public static List<string> casesDeleted = new List<string>();

        /// <summary>
        /// List to hold the popularity records associated with multiple media (posts) that have been successfully deleted.
        /// </summary>
        public static List<string> popularityRecordsDeleted = new List<string>();

        /// <summary>
        /// A boolean variable to specify whether records should be deleted all at once or one at a time.
        /// </summary>
        public static bool deleteOneAtATime = false;

        /// <summary>
        /// A boolean variable to specify whether the publish work item complete event is handled completely.
        /// </summary>
        public static bool publishWorkItemComplete = true;

        /// <summary>
        /// A boolean variable to specify whether an ES snapshot should be taken before reindex operations.
        /// </summary>
        public static bool? snapshotBeforeReindex = null;

        /// <summary>
        /// A boolean variable to check if reindex was cancelled
        /// </summary>
        public static bool reindexCancelled = false;

        /// <summary>
        /// Used for canceling reindex operation
        /// </summary>
        public static CancellationTokenSource cancelTokenSource = new CancellationTokenSource();

        /// <summary>
        /// The token is read once from the source created above. If cancelTokenSource is ever
        /// replaced with a new instance, this field still holds the old source's token, so it must
        /// be reassigned as well.
        /// </summary>
        public static CancellationToken cancelToken = cancelTokenSource.Token;

        #endregion Class members

        #region Static methods

        /// <summary>
        /// Returns the index of the next whitespace character before the current position in the specified string.
        /// If there is no previous whitespace char, it returns zero.
        /// </summary>
        /// <param name="str">The str.</param>
        /// <param name="currentPosition">The position.</param>
        /// <returns>Index of the next whitespace character before the current position.</returns>
        static int IndexOfPreviousWhitespaceChar(string str, int currentPosition)
        {
            // The loop stops before index 0, so a whitespace at the very start is never tested.
            // Both that case and "no whitespace found" return 0, meaning search from the start.
            // For example, "ab cd" with position 5 checks indexes 4 down to 1 and returns 2.
            for (var i = currentPosition - 1; i > 0; i--)
            {
                if (Char.IsWhiteSpace(str[i]))
                {
                    return i;
                }
            }

            return 0; // if not found in the querystring so search from the start
        }

        #region Event handlers

        /// <summary>
        /// Handles the event for page number changed.
        /// </summary>
        /// <param name="myObject">The my object.</param>
        /// <param name="myArgs">The my args.</param>
        static void GridOnOptionsPageSizeTextBoxKeyPressed(object myObject, KeyPressEventArgs myArgs)
        {
            // Page size input is limited to digits and backspace.
            ValidateInput(myArgs);
        }

        static void GridOnPageNumberKeypressed(object myObject, KeyPressEventArgs myArgs)
        {
            // Page number input is limited to digits and backspace.
            ValidateInput(myArgs);
        }

        /// <summary>
        /// Validate the input to OnOptionsPageSizeTextBoxKeyPressed
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs" /> instance containing the event data.</param>
        static void ValidateInput(KeyPressEventArgs e)
        {
            var numberGroupSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator ==
                                       '\u00A0'.ToString(CultureInfo.InvariantCulture);

            // Only allow number characters or the backspace key in grid.  That is, none alpha-numerics.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back))
            {
                // Marking the key as handled drops it, so only digits and backspace reach the text
                // box. Text pasted in does not raise KeyPress and is not filtered here.
                e.Handled = true;
            }
        }

        #endregion methods

        #region Misc methods

        /// <summary>
        /// Enables or disables all the controls on the specified form.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="enableAllForms">true to enable the controls; false to disable them.</param>
        static void EnableDisableAllControlsOnForm(Control form, bool enableAllForms)
        {
            // Only direct child controls are changed. Controls nested inside containers follow
            // their parent's Enabled state.
            for (var i = 0; i < form.Controls.Count; i++)
            {
                form.Controls[i].Enabled = enableAllForms;
            }
        }

        /// <summary>
        /// Selects the first cell of the grid when no cell is selected.
        /// </summary>
        /// <param name="grid">The grid.</param>
        static void AssertAtLeastOneCellSelected(DataGridView grid)
        {
            // This reads Rows[0] without checking the row count, so the grid must have at least
            // one row when nothing is selected.
            if (grid.SelectedCells.Count <= 0)
            {
                grid.Rows[0].Cells[0].Selected = true;
            }
        }

        /// <summary>
        /// Selects the specified cells.
        /// </summary>
        /// <param name="cells">The cells to select.</param>
        static void SelectCells(IEnumerable<DataGridViewCell> cells)
        {
            // Cells are only added to the selection. Anything already selected stays selected.
            foreach (var cell in cells)
            {
                cell.Selected = true;
            }
        }

        /// <summary>
        /// Replaces the characters that are not allowed in a file name with an underscore.
        /// </summary>
        /// <param name="name">The file name.</param>
        /// <returns>The cleaned file name.</returns>
        static string CleanFileName(string name)
        {
            // The invalid characters are escaped so they are read literally inside the character
            // class. The "+" turns a run of them into a single underscore, so "a<>b" becomes
            // "a_b".
            var invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            var invalidCharsPattern = string.Format("[{0}]+", invalidChars);
            return Regex.Replace(name, invalidCharsPattern, "_");
        }

        /// <summary>
        /// Hides or shows all the controls on the specified form.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <param name="showAllForms">true to show the controls; false to hide them.</param>
        static void HideOrShowAllControlsOnForm(Control form, bool showAllForms)
        {
            // Only direct child controls are changed. Nested controls follow their container's
            // visibility.
            for (var i = 0; i < form.Controls.Count; i++)
            {
                form.Controls[i].Visible = showAllForms;
            }
        }

        /// <summary>
        /// Gets the column type for the specified property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>The type of the property values.</returns>
        static Type GetType(PropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            // The checks run in a fixed order: bool, DateTime, Guid, then int. Any property that
            // matches none of them becomes a string column, so a new property kind shows as text
            // until a branch is added here.
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        /// <summary>
        /// Same mapping as the other overloads, for voice properties. Keep all six in the same
        /// order so the grid column types stay consistent.
        /// </summary>
        static Type GetType(VoicePropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        static Type GetType(ContactPropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        static Type GetType(CasePropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        static Type GetType(ReplyTemplatePropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        static Type GetType(PopularityPropertyName property)
        {
            if (property.IsNullableBool())
            {
                return typeof(bool);
            }
            if (property.IsNullableDateTime())
            {
                return typeof(DateTime);
            }
            if (property.IsNullableGuid())
            {
                return typeof(Guid);
            }
            if (!property.IsNullableInt())
            {
                return typeof(string);
            }
            return typeof(int);
        }

        /// <summary>
        /// Compares two data grid cells for where they're located within the grid. When
        /// comparing by position in the grid, columns are compared first, then rows. Hence, a cell in column 1,
        /// row 3 is "less than" a cell in column 2, row 1. Similarly, a cell in column 1 row 2 is "less than"
        /// a cell in column 1, row 4.
        /// </summary>
        /// <param name="c1">The first cell to compare.</param>
        /// <param name="c2">The second cell to compare.</param>
        /// <returns>A negative number if the first cell is less than the second cell; a positive number if the
        /// first cell is greater than the second cell; or 0 if the two cells are equal, based on their
        /// positions within the grid. A null reference is considered less than a non-null reference.</returns>
        static int CompareCellsByGridLocation(DataGridViewCell c1, DataGridViewCell c2)
        {
            // A null cell sorts before any real cell and two nulls are equal, so a sort over a
            // list holding nulls still has a consistent order.
            if (c1 == null)
            {
                if (c2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (c2 == null)
            {
                return 1;
            }
            else
            {
                // Columns decide first and rows only break ties. Column 1 row 3 against column 2
                // row 1 gives 1 - 2 = -1, so the first cell sorts earlier no matter which row it
                // is in.
                var result = c1.ColumnIndex - c2.ColumnIndex;
                if (result == 0)
                {
                    result = c1.RowIndex - c2.RowIndex;
                }
                return result;
            }
        }

        static DataRow SetRowInGrid(ContactRecord searchResultRow, DataRow row)
        {
            foreach (var property in Enum.GetValues(typeof(ContactPropertyName)).Cast<ContactPropertyName>()
                .Except<ContactPropertyName>(new[] { ContactPropertyName.DateIndexed })) // we don't want to show DateIndexed in grid
            {
                try
                {
                    if (searchResultRow.GetPropertyValue(property) is object propertyValue)
                    {
                        if (property == ContactPropertyName.LastModifiedDateTime)
                        {
                            // The value is shown in local time. If the value is not a DateTime,
                            // the cast throws. The catch below logs it and the cell keeps whatever
                            // it held before.
                            row[property.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                        }
                        else
                        {
                            row[property.ToString()] = propertyValue;
                        }
                    }
                    else
                    {
                        // A null property value is stored as DBNull.Value, because a DataRow cell
                        // uses DBNull to mean "no value".
                        row[property.ToString()] = DBNull.Value;
                    }
                }
                catch (Exception e)
                {
                    // A failure on one property is only logged. The loop carries on, so the row is
                    // returned partly filled rather than dropped.
                    Logger.Log(Level.Error, "Cannot get property value or add the value to the row of the data grid because of the following exception: " + e.Message);
                }
            }

            return row;
        }

        static DataRow SetRowInGrid(CaseRecord searchResultRow, DataRow row)
        {
            // Every CasePropertyName is written, so the row's table needs a column named after
            // each enum value. A missing column throws and is logged per property.
            Enum.GetValues(typeof(CasePropertyName)).Cast<CasePropertyName>().ForEach(p =>
            {
                try
                {
                    if (searchResultRow.GetPropertyValue(p) is object propertyValue)
                    {
                        if (p == CasePropertyName.LastModifiedDateTime)
                        {
                            // Same local-time conversion as for contacts. A non-DateTime value
                            // throws and is logged below.
                            row[p.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                        }
                        else
                        {
                            row[p.ToString()] = propertyValue;
                        }
                    }
                    else
                    {
                        // Missing case values become DBNull so the cell shows as empty.
                        row[p.ToString()] = DBNull.Value;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error,
                        "Cannot get property value or add the value to the row of the data grid because of the following exception: " +
                        e.Message);
                }
            });

            return row;
        }

        static DataRow SetRowInGrid(ReplyTemplateRecord searchResultRow, DataRow row)
        {
            Enum.GetValues(typeof(ReplyTemplatePropertyName)).Cast<ReplyTemplatePropertyName>().ForEach(p =>
            {
                try
                {
                    if (searchResultRow.GetPropertyValue(p) is object propertyValue)
                    {
                        if (p == ReplyTemplatePropertyName.LastModifiedDateTime)
                        {
                            // Reply template modification times are shown in local time, the same
                            // as the other record types.
                            row[p.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                        }
                        else
                        {
                            row[p.ToString()] = propertyValue;
                        }
                    }
                    else
                    {
                        row[p.ToString()] = DBNull.Value;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error,
                        "Cannot get property value or add the value to the row of the data grid because of the following exception: " +
                        e.Message);
                }
            });

            return row;
        }

        static DataRow SetRowInGrid(PopularityRecord searchResultRow, DataRow row)
        {
            Enum.GetValues(typeof(PopularityPropertyName)).Cast<PopularityPropertyName>().ForEach(p =>
            {
                try
                {
                    if (searchResultRow.GetPropertyValue(p) is object propertyValue)
                    {
                        if (p == PopularityPropertyName.LastModifiedDateTime)
                        {
                            // Popularity modification times are shown in local time, the same as
                            // the other record types.
                            row[p.ToString()] = ((DateTime)propertyValue).ToLocalTime();
                        }
                        else
                        {
                            row[p.ToString()] = propertyValue;
                        }
                    }
                    else
                    {
                        row[p.ToString()] = DBNull.Value;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error,
                        "Cannot get property value or add the value to the row of the data grid because of the following exception: " +
                        e.Message);
                }
            });

            return row;
        }

        #endregion methods

        #endregion Static methods

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that are not controls. Child controls
            // are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form's buttons start hidden and label1 reads "Connecting" until the load handler
        /// runs.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Base class will dispose of control.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "MessageBox.Show(System.String,System.String,System.Windows.Forms.MessageBoxButtons,System.Windows.Forms.MessageBoxIcon,System.Windows.Forms.MessageBoxDefaultButton)", Justification = "None, this is just a test project")]
        [SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification = "No native resources in the child app, please remove CA2004 suppression on call-site too")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.messageLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.MultimediaBtn = new System.Windows.Forms.Button();
            this.ContactBtn = new System.Windows.Forms.Button();
            this.CaseBtn = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.VoiceBtn = new System.Windows.Forms.Button();
            this.ReplyTemplateBtn = new System.Windows.Forms.Button();
            this.PopularityBtn = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.messageLabel.AutoSize = true;
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.messageLabel.Location = new System.Drawing.Point(268, 357);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 19);
            this.messageLabel.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.YellowGreen;
            this.label4.Location = new System.Drawing.Point(201, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(616, 47);
            this.label4.TabIndex = 7;
            this.label4.Text = "Elasticsearch Manager X.X.X.X";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles.None));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.YellowGreen;
            this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
            this.label2.Location = new System.Drawing.Point(41, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(168, 224);
            this.label2.TabIndex = 8;
            // 
            // MultimediaBtn
            // 
            this.MultimediaBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.MultimediaBtn.AutoEllipsis = true;
            this.MultimediaBtn.BackColor = System.Drawing.Color.DimGray;
            this.MultimediaBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MultimediaBtn.ForeColor = System.Drawing.Color.White;
            this.MultimediaBtn.Location = new System.Drawing.Point(37, 329);
            this.MultimediaBtn.Name = "MultimediaBtn";
            this.MultimediaBtn.Size = new System.Drawing.Size(139, 73);
            this.MultimediaBtn.TabIndex = 9;
            this.MultimediaBtn.Text = "Multimedia";
            this.MultimediaBtn.UseVisualStyleBackColor = false;
            this.MultimediaBtn.Visible = false;
            this.MultimediaBtn.Click += new System.EventHandler(this.MultimediaOnClick);
            // 
            // ContactBtn
            // 
            this.ContactBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ContactBtn.BackColor = System.Drawing.Color.DimGray;
            this.ContactBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactBtn.ForeColor = System.Drawing.Color.White;
            this.ContactBtn.Location = new System.Drawing.Point(336, 329);
            this.ContactBtn.Name = "ContactBtn";
            this.ContactBtn.Size = new System.Drawing.Size(139, 73);
            this.ContactBtn.TabIndex = 11;
            this.ContactBtn.Text = "Contact";
            this.ContactBtn.UseVisualStyleBackColor = false;
            this.ContactBtn.Visible = false;
            this.ContactBtn.Click += new System.EventHandler(this.OnContactClick);
            // 
            // CaseBtn
            // 
            this.CaseBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CaseBtn.BackColor = System.Drawing.Color.DimGray;
            this.CaseBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CaseBtn.ForeColor = System.Drawing.Color.White;
            this.CaseBtn.Location = new System.Drawing.Point(485, 329);
            this.CaseBtn.Name = "CaseBtn";
            this.CaseBtn.Size = new System.Drawing.Size(139, 73);
            this.CaseBtn.TabIndex = 12;
            this.CaseBtn.Text = "Case";
            this.CaseBtn.UseVisualStyleBackColor = false;
            this.CaseBtn.Visible = false;
            this.CaseBtn.Click += new System.EventHandler(this.OnCaseBtnClick);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(366, 426);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 12;
            // 
            // VoiceBtn
            // 
            this.VoiceBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.VoiceBtn.AutoEllipsis = true;
            this.VoiceBtn.BackColor = System.Drawing.Color.DimGray;
            this.VoiceBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold);
            this.VoiceBtn.ForeColor = System.Drawing.Color.White;
            this.VoiceBtn.Location = new System.Drawing.Point(187, 329);
            this.VoiceBtn.Name = "VoiceBtn";
            this.VoiceBtn.Size = new System.Drawing.Size(139, 73);
            this.VoiceBtn.TabIndex = 10;
            this.VoiceBtn.Text = "Voice";
            this.VoiceBtn.UseVisualStyleBackColor = false;
            this.VoiceBtn.Visible = false;
            this.VoiceBtn.Click += new System.EventHandler(this.OnVoiceBtnClick);
            // 
            // ReplyTemplateBtn
            // 
            this.ReplyTemplateBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ReplyTemplateBtn.BackColor = System.Drawing.Color.DimGray;
            this.ReplyTemplateBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReplyTemplateBtn.ForeColor = System.Drawing.Color.White;
            this.ReplyTemplateBtn.Location = new System.Drawing.Point(634, 328);
            this.ReplyTemplateBtn.Name = "ReplyTemplateBtn";
            this.ReplyTemplateBtn.Size = new System.Drawing.Size(139, 73);
            this.ReplyTemplateBtn.TabIndex = 13;
            this.ReplyTemplateBtn.Text = "Reply template";
            this.ReplyTemplateBtn.UseVisualStyleBackColor = false;
            this.ReplyTemplateBtn.Visible = false;
            this.ReplyTemplateBtn.Click += new System.EventHandler(this.OnReplyTemplateBtnClick);
            // 
            // PopularityBtn
            // 
            this.PopularityBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PopularityBtn.BackColor = System.Drawing.Color.DimGray;
            this.PopularityBtn.Font = new System.Drawing.Font("Century Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PopularityBtn.ForeColor = System.Drawing.Color.White;
            this.PopularityBtn.Location = new System.Drawing.Point(783, 329);
            this.PopularityBtn.Name = "PopularityBtn";
            this.PopularityBtn.Size = new System.Drawing.Size(139, 73);
            this.PopularityBtn.TabIndex = 14;
            this.PopularityBtn.Text = "Popularity";
            this.PopularityBtn.UseVisualStyleBackColor = false;
            this.PopularityBtn.Visible = false;
            this.PopularityBtn.Click += new System.EventHandler(this.PopularityBtnClick);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressBar1.Location = new System.Drawing.Point(128, 370);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(700, 23);
            this.progressBar1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(128, 341);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(700, 23);
            this.label1.TabIndex = 16;
            this.label1.Text = "Connecting";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(966, 610);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.PopularityBtn);
            this.Controls.Add(this.ReplyTemplateBtn);
            this.Controls.Add(this.VoiceBtn);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.CaseBtn);
            this.Controls.Add(this.ContactBtn);
            this.Controls.Add(this.MultimediaBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.messageLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "Elasticsearch Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
