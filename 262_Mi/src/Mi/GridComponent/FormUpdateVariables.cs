/*
 * Shows one stored record's variables as name/value rows in a grid and writes the edited set back
 * when Save is clicked. The constructor fills the grid. The save handler collects the rows into a
 * dictionary, reads the record from an index for its creation year and month, and stores it first
 * with no variables. It then updates the record with the new variables. Which record type is
 * handled depends on which of the two controllers was supplied.
 */
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Mi.GridComponent
{
	public class FormUpdateVariables : Form
	{
		private readonly IMessageIndexController mMessageIndexController;
		private readonly IVoiceIndexController mVoiceIndexController;
		private readonly string mId;
		private readonly DateTime? mDateCreated;
		private IDralelioElasticClient mElasticClient;
		private const string variableName = "VariableName";
		private const string variableValue = "VariableValue";
		private IContainer components;
		private DataGridView VariablesDataGridView;
		private Button BtnSave;

		/// <summary>
		/// A null dictionary leaves the grid with only its two empty columns.
		/// </summary>
		public FormUpdateVariables(IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController, string id, DateTime? dateCreated, Dictionary<string, object> variablesDictionary, IDralelioElasticClient elasticClient)
		{
			InitializeComponent();
			mMessageIndexController = messageIndexController;
			mVoiceIndexController = voiceIndexController;
			mId = id;
			mDateCreated = dateCreated;
			mElasticClient = elasticClient;
			// These column names are the keys the save handler uses to read cells, so renaming
			// them breaks saving.
			VariablesDataGridView.Columns.Add(variableName, "Variable Name");
			VariablesDataGridView.Columns.Add(variableValue, "Variable Value");

			if (variablesDictionary != null)
				variablesDictionary.ForEach(pair => VariablesDataGridView.Rows.Add(new object[]{pair.Key, pair.Value}));
		}

		private async void BtnSave_Click(object sender, EventArgs e)
		{
			// The index name needs the creation year and month, so without a date the click does
			// nothing.
			if (!mDateCreated.HasValue)
				return;
			var variablesDictionary = new Dictionary<ImplicitlyLowerCasedKey, object>();
			foreach (DataGridViewRow item in (IEnumerable) VariablesDataGridView.Rows)
			{
				var variableName = item.Cells["VariableName"].Value as string;
				// Rows with a blank name, including the new-row placeholder, are skipped; if two
				// rows yield equal keys, nothing is saved.
				if (!string.IsNullOrEmpty(variableName))
				{
					// The string key converts implicitly to the dictionary's key type, so whether
					// two names clash follows that type's equality.
					if (variablesDictionary.ContainsKey(variableName))
					{
						MessageBox.Show(this, "Variable names must be unique: " + variableName, "Variables");
						return;
					}
					variablesDictionary.Add(variableName, item.Cells["VariableValue"].Value);
				}
			}
			// Exactly one controller must be set; if both or neither are set, nothing is written.
			if (mVoiceIndexController != null && mMessageIndexController == null)
			{
				// The month is not zero-padded, so month 7 gives an index name ending in "_7".
				VoiceRecord source = mElasticClient.Get<VoiceRecord>(mId, gd => gd.Index(string.Format("elderix_voice_{0}_{1}", mDateCreated.Value.Year, mDateCreated.Value.Month))).Source;
				source.Variables = null;
				mVoiceIndexController.Insert(source, true); // Clears existing variables
				// With no named rows, the record stays saved with its variables cleared.
				if (variablesDictionary.Any())
				{
					source.Variables = variablesDictionary;
					try
					{
						await mVoiceIndexController.UpdateAsync(source);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, "Saving variables failed: " + ex.Message, "Variables");
					}
				}
			}
			else if (mVoiceIndexController == null && mMessageIndexController != null)
			{
				MsgRecord source = mElasticClient.Get<MsgRecord>(mId, (gd => gd.Index(string.Format("message_{0}_{1}", mDateCreated.Value.Year, mDateCreated.Value.Month)))).Source;
				source.Variables = null;
				mMessageIndexController.Insert(source, true); // Clears existing variables
				if (variablesDictionary.Any())
				{
					source.Variables = variablesDictionary;
					try
					{
						await mMessageIndexController.UpdateAsync(source);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, "Saving variables failed: " + ex.Message, "Variables");
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid fills the form, and the Save button docks at the bottom. The button's Click is
		/// wired to the save handler.
		/// </summary>
		private void InitializeComponent()
		{
			VariablesDataGridView = new DataGridView();
			BtnSave = new Button();
			((ISupportInitialize) VariablesDataGridView).BeginInit();
			this.SuspendLayout();
			VariablesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			VariablesDataGridView.Dock = DockStyle.Fill;
			VariablesDataGridView.Location = new System.Drawing.Point(0, 0);
			VariablesDataGridView.Name = "VariablesDataGridView";
			VariablesDataGridView.Size = new System.Drawing.Size(284, 270);
			VariablesDataGridView.TabIndex = 0;
			BtnSave.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			BtnSave.Dock = DockStyle.Bottom;
			BtnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			BtnSave.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			BtnSave.Location = new System.Drawing.Point(0, 247);
			BtnSave.Name = "BtnSave";
			BtnSave.Size = new System.Drawing.Size(284, 23);
			BtnSave.TabIndex = 1;
			BtnSave.Text = "Save";
			BtnSave.UseVisualStyleBackColor = false;
			BtnSave.Click += new EventHandler(BtnSave_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 270);
			this.Controls.Add(BtnSave);
			this.Controls.Add(VariablesDataGridView);
			this.Name = "FormUpdateVariables";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Variables";
			((ISupportInitialize) VariablesDataGridView).EndInit();
			this.ResumeLayout(false);
		}
	}
}
