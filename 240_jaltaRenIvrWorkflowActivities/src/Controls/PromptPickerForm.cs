using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    /// <summary>
    /// The prompt pickers of ActivityDesignerHelper.LaunchPromptOption: a list of entities (the
    /// stored prompts, the call variables) to choose one from, or a name for a new prompt.
    /// </summary>
    public class PromptPickerForm : Syncfusion.Windows.Forms.Office2007Form
    {
        private readonly ListBox m_list;
        private readonly TextBox m_name;

        private PromptPickerForm(string title, IEnumerable<IEntity> entities)
        {
            Text = title;
            Size = new Size(360, entities == null ? 130 : 420);
            StartPosition = FormStartPosition.CenterParent;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            if (entities == null)
            {
                m_name = new TextBox { Dock = DockStyle.Top };
                m_name.TextChanged += (s, e) => ok.Enabled = m_name.Text.Trim().Length > 0;
                ok.Enabled = false;
                Controls.Add(m_name);
            }
            else
            {
                m_list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", Sorted = false };
                m_list.Items.AddRange(entities.OrderBy(e => e.Name).Cast<object>().ToArray());
                m_list.DoubleClick += (s, e) => { if (m_list.SelectedItem != null) DialogResult = DialogResult.OK; };
                Controls.Add(m_list);
            }
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The entity the user chooses from entities; null when none is chosen.</summary>
        public static IEntity Pick(string title, IEnumerable<IEntity> entities)
        {
            using (PromptPickerForm form = new PromptPickerForm(title, entities))
            {
                return form.ShowDialog() == DialogResult.OK ? form.m_list.SelectedItem as IEntity : null;
            }
        }

        /// <summary>The name the user gives (trimmed); null when cancelled.</summary>
        public static string AskName(string title)
        {
            using (PromptPickerForm form = new PromptPickerForm(title, null))
            {
                return form.ShowDialog() == DialogResult.OK ? form.m_name.Text.Trim() : null;
            }
        }
    }
}
