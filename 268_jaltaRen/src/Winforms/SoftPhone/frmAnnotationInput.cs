using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The call notes (annotation) window of the softphone, the CallAnnotationTask's view (
    /// the Call Annotation button and MiniPhoneView start the task, no file held its view): it lists
    /// the current call's annotations that CallAnnotationState holds (MyResources' header, three lines
    /// a note, footer) and adds the note typed below through CallAnnotationController. It comes up
    /// when the button is pressed again, and for a new call when MiniPhoneView, from the softphone
    /// settings, lets it bring itself to the front. Closing it ends the task.
    /// </summary>
    public class frmAnnotationInput : WindowsFormView
    {
        // Whether the call notes window may be brought to the front (SoftPhoneState.BringToFrontCallNotes).
        public static bool canBringToFront;

        private TextBox txtAnnotations;
        private TextBox txtNewAnnotation;
        private Button btnAdd;

        public frmAnnotationInput()
        {
            InitializeComponent();
        }

        private CallAnnotationController CallAnnotationController
        {
            get { return Controller as CallAnnotationController; }
        }

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            base.Initialize(args, settings);
            CallAnnotationState state = CallAnnotationController.CallAnnotationState;
            state.AnnotationsChanged += State_AnnotationsChanged;
            state.NewCall += State_NewCall;
            state.CallAnswerInvoked += State_CallAnswerInvoked;
            showAnnotations();
        }

        /// <summary>The header, each note of the current call in three lines, the footer.</summary>
        private void showAnnotations()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(MyResources.CallAnnotationHeader);
            foreach (jaltaRen.RTStream.CallAnnotation annotation in CallAnnotationController.CallAnnotationState.CurrentAnnotations ?? new System.Collections.Generic.List<jaltaRen.RTStream.CallAnnotation>())
            {
                text.AppendLine(string.Format(MyResources.CallAnnotationLine1, annotation.TimeCreated));
                text.AppendLine(string.Format(MyResources.CallAnnotationLine2, annotation.CreatedBy));
                text.AppendLine(string.Format(MyResources.CallAnnotationLine3, annotation.Text));
            }
            text.Append(MyResources.CallAnnotationFooter);
            txtAnnotations.Text = text.ToString();
        }

        // The state raises its events on the hub's threads.
        private void State_AnnotationsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new EventHandler(State_AnnotationsChanged), sender, e);
            else if (!IsDisposed)
                showAnnotations();
        }

        private void State_NewCall(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new EventHandler(State_NewCall), sender, e);
            else if (!IsDisposed && canBringToFront)
                bringUp();
        }

        private void State_CallAnswerInvoked(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new EventHandler(State_CallAnswerInvoked), sender, e);
            else if (!IsDisposed)
                bringUp();
        }

        private void bringUp()
        {
            if (!Visible)
                Show();
            Activate();
            txtNewAnnotation.Focus();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string note = txtNewAnnotation.Text.Trim();
            if (note.Length == 0)
                return;
            CallAnnotationController.AddAnnotation(note, GetIdentity().Name);
            txtNewAnnotation.Clear();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (CallAnnotationController != null)
            {
                CallAnnotationState state = CallAnnotationController.CallAnnotationState;
                state.AnnotationsChanged -= State_AnnotationsChanged;
                state.NewCall -= State_NewCall;
                state.CallAnswerInvoked -= State_CallAnswerInvoked;
                CallAnnotationController.CompleteTask();
            }
        }

        private void InitializeComponent()
        {
            txtAnnotations = new TextBox();
            txtNewAnnotation = new TextBox();
            btnAdd = new Button();
            SuspendLayout();

            txtAnnotations.Dock = DockStyle.Fill;
            txtAnnotations.Multiline = true;
            txtAnnotations.Name = "txtAnnotations";
            txtAnnotations.ReadOnly = true;
            txtAnnotations.ScrollBars = ScrollBars.Vertical;
            txtAnnotations.BackColor = SystemColors.Window;

            txtNewAnnotation.Dock = DockStyle.Bottom;
            txtNewAnnotation.Multiline = true;
            txtNewAnnotation.Name = "txtNewAnnotation";
            txtNewAnnotation.Height = 60;

            btnAdd.Dock = DockStyle.Bottom;
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "Add";
            btnAdd.Click += btnAdd_Click;

            ClientSize = new Size(320, 360);
            Controls.Add(txtAnnotations);
            Controls.Add(txtNewAnnotation);
            Controls.Add(btnAdd);
            AcceptButton = btnAdd;
            Name = "frmAnnotationInput";
            Text = MyResources.LabelCallAnnotation;
            ResumeLayout(false);
        }
    }
}
