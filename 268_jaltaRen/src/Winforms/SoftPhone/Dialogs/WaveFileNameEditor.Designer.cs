namespace jaltaRen.WinForms.SoftPhone.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Xceed.Grid;

    using jaltaRen.CustomControls;
    using jaltaRen.WinForms.SoftPhone.Dialogs;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
    using jaltaRen.Common.WaveLib;
 
    public class WaveFileNameEditor : UserControl, ICellEditor
    {
        private IContainer components;
        private Button btnBrowse;
        private ToolTip buttonToolTips;
        private Button btnRecord;
        private OpenFileDialog openWaveFile;
        private ComboBox cbWaveFile;

        public WaveFileNameEditor()
        {
            InitializeComponent();
        }

        #region ICellEditor Members

        public void ActivateControl( Cell cell )
        {
        }

        Control ICellEditor.Control
        {
            get { return this; }
        }

        public object GetControlValue()
        {
            return cbWaveFile.Text;
        }

        public int GetFittedHeight( AutoHeightMode mode )
        {
            return -1;
        }

        public int GetFittedWidth()
        {
            return -1;
        }

        public bool HandleActivationClick
        {
            get { return true; }
        }

        public bool InPlace
        {
            get { return true; }
        }

        public bool IsActivationChar( char charCode )
        {
            return false;
        }

        public bool IsActivationKey( Keys keyData )
        {
            return keyData == Keys.Return;
        }

        bool ICellEditor.IsInputChar( char charCode )
        {
            return IsInputChar( charCode );
        }

        bool ICellEditor.IsInputKey( Keys keyData )
        {
            return IsInputKey( keyData );
        }

        public void SetControlValue( object value, IFormatProvider customFormatProvider )
        {
            cbWaveFile.Text = value.ToString();
        }
        #endregion

        [Browsable( false )]
        public int InputDeviceID = -1;

        [Browsable( false )]
        public int OutputDeviceID = -1;       

        [Browsable( false )]
        public Dictionary<string,MemoryStream> NewWaveFiles = new Dictionary<string,MemoryStream>();

        public void PopulateAvailableFiles( Dictionary<string, KeyValuePair<int, MemoryStream>> existingWaves )
        {
            // extract new and update files back to caller
            NewWaveFiles.Clear();
            string[] fileNames = new string[existingWaves.Keys.Count];
            existingWaves.Keys.CopyTo(fileNames, 0);
            foreach( string key in existingWaves.Keys ) 
                NewWaveFiles.Add( key, existingWaves[key].Value );

            cbWaveFile.Items.Clear();
            this.cbWaveFile.Items.AddRange( fileNames ); 
        }    

        private void btnBrowse_Click( object sender, EventArgs e )
        {
            if( openWaveFile.ShowDialog() == DialogResult.OK )
            {
                string fileName = Path.GetFileName( openWaveFile.FileName );

                if ( WaveOut.IsWaveFormatCorrect( openWaveFile.FileName ) )
                {
                    if ( cbWaveFile.Items.Contains( fileName ) )
                    {
                        if ( MessageBox.Show( RulesResources.WarningDuplicateWaveName, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 )
                            == DialogResult.Yes )
                        {
                            if ( readWaveFile( fileName, openWaveFile.FileName ) )
                            {
                                cbWaveFile.Text = fileName;
                            }
                            else
                            {
                                MessageBox.Show( RulesResources.ErrorUnableToReadWave, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
                            }
                        }
                    }
                    else
                    {
                        if ( readWaveFile( fileName, openWaveFile.FileName ) )
                        {
                            cbWaveFile.Items.Add( fileName );
                            cbWaveFile.Text = fileName;
                        }
                        else
                        {
                            MessageBox.Show( RulesResources.ErrorUnableToReadWave, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        }
                    }
                }
                else
                {
                    MessageBox.Show( RulesResources.ErrorUnableToReadWave, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            } 
        }

        private void btnRecord_Click( object sender, EventArgs e )
        {
            IEnumerable<string> fileNamesEnumerable = getFileNames();
            List<string> fileNamesList = new List<string>( fileNamesEnumerable );
            frmPromptRecorder recorder = new frmPromptRecorder( fileNamesList, this.InputDeviceID, this.OutputDeviceID );
            
            MemoryStream existingWave;
            if ( NewWaveFiles.TryGetValue( cbWaveFile.Text, out existingWave ) )
            {
                recorder.LoadExistingFile( cbWaveFile.Text, existingWave );
            }
            
            if ( recorder.ShowDialog() == DialogResult.OK )
            {
                if ( readWaveFile( recorder.WaveFileName, recorder.TempRecordingFile ) )
                {
                    if ( !cbWaveFile.Items.Contains( recorder.WaveFileName ) )
                    {
                        cbWaveFile.Items.Add( recorder.WaveFileName );
                    }

                    cbWaveFile.Text = recorder.WaveFileName;
                }
                else
                {
                    MessageBox.Show( RulesResources.ErrorUnableToReadWave, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            recorder.Dispose();
            recorder = null;
       }

        private IEnumerable<string> getFileNames()
        {
            foreach ( string waveName in cbWaveFile.Items )
            {
                yield return waveName;
            }
        }

        private bool readWaveFile( String fileName, string actualFileName )
        {
            try
            {
                byte[] fileData = System.IO.File.ReadAllBytes( actualFileName );
                MemoryStream waveStream = new System.IO.MemoryStream( fileData );
                NewWaveFiles[fileName] = waveStream;
                return true;
            }
            catch ( Exception e )
            {
                jaltaRen.Framework.Common.Logging.Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, "WaveFileNameEditor::readWaveFile {0} {1}",
                           new object[] { e.Message, e.StackTrace } );
                return false;
            }
        }

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( WaveFileNameEditor ) );
            this.btnBrowse = new System.Windows.Forms.Button();
            this.buttonToolTips = new System.Windows.Forms.ToolTip( this.components );
            this.btnRecord = new System.Windows.Forms.Button();
            this.openWaveFile = new System.Windows.Forms.OpenFileDialog();
            this.cbWaveFile = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject( "btnBrowse.Image" )));
            this.btnBrowse.Location = new System.Drawing.Point( 102, 0 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size( 24, 22 );
            this.btnBrowse.TabIndex = 0;
            this.buttonToolTips.SetToolTip( this.btnBrowse, "Browse..." );
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
            // 
            // btnRecord
            // 
            this.btnRecord.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRecord.FlatAppearance.BorderSize = 0;
            this.btnRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecord.Image = ((System.Drawing.Image)(resources.GetObject( "btnRecord.Image" )));
            this.btnRecord.Location = new System.Drawing.Point( 126, 0 );
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size( 24, 22 );
            this.btnRecord.TabIndex = 1;
            this.buttonToolTips.SetToolTip( this.btnRecord, "Record..." );
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler( this.btnRecord_Click );
            // 
            // openWaveFile
            // 
            this.openWaveFile.Filter = "Wave files|*.wav";
            this.openWaveFile.Title = "Select wave file";
            // 
            // cbWaveFile
            // 
            this.cbWaveFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbWaveFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWaveFile.FormattingEnabled = true;
            this.cbWaveFile.Location = new System.Drawing.Point( 0, 0 );
            this.cbWaveFile.Name = "cbWaveFile";
            this.cbWaveFile.Size = new System.Drawing.Size( 102, 21 );
            this.cbWaveFile.TabIndex = 2;
            // 
            // WaveFileNameEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add( this.cbWaveFile );
            this.Controls.Add( this.btnBrowse );
            this.Controls.Add( this.btnRecord );
            this.Name = "WaveFileNameEditor";
            this.Size = new System.Drawing.Size( 150, 22 );
            this.ResumeLayout( false );

        }
    }
}
