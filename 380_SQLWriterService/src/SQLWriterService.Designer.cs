namespace SQLWriterService
{
    partial class SQLWriterService
    {
        // Timer to audit the queues
        private System.Timers.Timer m_auditTimer;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Service Controller generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_auditTimer = new System.Timers.Timer();
            this.m_auditTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnAuditTimerElapsed);
            // 
            // SQLWriterService
            // 
            this.AutoLog = false;
            this.CanShutdown = true;
            this.ServiceName = "jaltaRen SQLWriter";

        }

        #endregion Service Controller generated code
    }
}
