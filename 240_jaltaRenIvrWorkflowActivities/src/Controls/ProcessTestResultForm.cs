using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    /// <summary>
    /// Shows the outcome of a process's test run (ProcessSetupForm): its return code, the errors, the
    /// outputs (ExecutionResult.ReportOutputValues) and, where the process has them, the call
    /// variables its output mappings fill (ReportOutputMappings). OK accepts the result.
    /// </summary>
    public class ProcessTestResultForm : Syncfusion.Windows.Forms.Office2007Form
    {
        private readonly ListView m_list = new ListView();

        public ProcessTestResultForm(ExecutionResult result)
        {
            LayOut(result.Process);
            Fill(result);
        }

        /// <summary>
        /// The test result of a 045 process (286's ProcessSetupForm), which carries no return code.
        /// </summary>
        public ProcessTestResultForm(global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult result)
        {
            LayOut(result.Process);
            if (result.HasErrors)
            {
                result.Errors.ForEach(e => Add("Error", e.Message));
            }
            if (result.Results != null && result.Process != null)
            {
                result.ReportOutputValues().ForEach(p => Add(p.Key, p.Value));
                if (result.Process.OutputMappings != null && result.Process.OutputMappings.Count > 0)
                {
                    result.ReportOutputMappings().ForEach(p => Add(p.Key, p.Value));
                }
            }
        }

        private void LayOut(object process)
        {
            Text = process == null ? "Test result" : "Test result - " + process.GetType().Name;
            Size = new Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;

            m_list.Dock = DockStyle.Fill;
            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.Columns.Add("Output", 220);
            m_list.Columns.Add("Value", 260);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(m_list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Fill(ExecutionResult result)
        {
            Add("Return code", result.ReturnCode.ToString());
            if (result.HasErrors)
            {
                result.Errors.ForEach(e => Add("Error", e.Message));
            }
            if (result.Results != null && result.Process != null)
            {
                result.ReportOutputValues().ForEach(p => Add(p.Key, p.Value));
                if (result.Process.OutputMappings != null && result.Process.OutputMappings.Count > 0)
                {
                    result.ReportOutputMappings().ForEach(p => Add(p.Key, p.Value));
                }
            }
        }

        private void Add(string name, string value)
        {
            m_list.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
        }

        /// <summary>
        /// Shows the result of a test run of process; OK when the user accepts it. The result stays
        /// the one handed in.
        /// </summary>
        public static DialogResult ShowResultDialog(ref ExecutionResult result, ExecuteProcess process)
        {
            using (ProcessTestResultForm form = new ProcessTestResultForm(result))
            {
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the result of a test run of a 045 process; OK when the user accepts it.
        /// </summary>
        public static DialogResult ShowResultDialog(ref global::Elderix.Routing.Workflow.Activities.Execution.ExecutionResult result, global::Elderix.Routing.Workflow.Activities.Execution.IExecuteProcess process)
        {
            using (ProcessTestResultForm form = new ProcessTestResultForm(result))
            {
                return form.ShowDialog();
            }
        }
    }
}
