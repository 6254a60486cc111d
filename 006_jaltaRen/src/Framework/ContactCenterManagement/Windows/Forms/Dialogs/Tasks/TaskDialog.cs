using System;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;

namespace jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks {
    /// <summary>
    /// The programs' standard error dialog (missing from the first commit; written from its
    /// callers): the message, the error's own text under it and the footer, over the owner. With
    /// the feedback option the user may send an error report about it; a report is also handed to
    /// the customer experience program when the caller asks to send one (it sends only when the
    /// machine takes part).
    /// </summary>
    public static class TaskDialog {
        public static DialogResult ShowStandardErrorDialog(Exception aException) {
            return ShowStandardErrorDialog(aException, null, false);
        }

        public static DialogResult ShowStandardErrorDialog(Exception aException, string aMessage, bool aIsWarning) {
            return ShowStandardErrorDialog(aException, aMessage, aIsWarning, null, null);
        }

        public static DialogResult ShowStandardErrorDialog(Exception aException, string aMessage, bool aIsWarning, IWin32Window aOwner, string aTitle) {
            return ShowStandardErrorDialog(aException, aMessage, aIsWarning, aOwner, aTitle, "", false, false);
        }

        public static DialogResult ShowStandardErrorDialog(Exception aException, string aMessage, bool aIsWarning, IWin32Window aOwner,
            string aTitle, string aFooter, bool aShowFeedbackOption, bool aSendReport) {
            var text = new StringBuilder(string.IsNullOrEmpty(aMessage) ? aException?.Message ?? "" : aMessage);
            if (aException != null && !string.IsNullOrEmpty(aMessage) && aException.Message != aMessage)
                text.AppendLine().AppendLine().Append(aException.Message);
            if (!string.IsNullOrEmpty(aFooter))
                text.AppendLine().AppendLine().Append(aFooter);
            if (aShowFeedbackOption)
                text.AppendLine().AppendLine().Append("Send an error report about this problem?");

            string title = string.IsNullOrEmpty(aTitle) ? System.Windows.Forms.Application.ProductName : aTitle;
            MessageBoxButtons buttons = aShowFeedbackOption ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            MessageBoxIcon icon = aIsWarning ? MessageBoxIcon.Warning : MessageBoxIcon.Error;
            DialogResult result = aOwner == null
                ? System.Windows.Forms.MessageBox.Show(text.ToString(), title, buttons, icon)
                : System.Windows.Forms.MessageBox.Show(aOwner, text.ToString(), title, buttons, icon);

            if (aException != null && (aSendReport || result == DialogResult.Yes))
                ApplicationErrorReportingAndFeedback.BuildAndSendErrorReport(aException, aMessage);
            return result;
        }

        /// <summary>A message over the owner: its title, the main instruction above the content, the buttons and icon asked for.</summary>
        public static DialogResult MessageBox(IWin32Window aOwner, string aTitle, string aMainInstruction, string aContent,
            PublicTaskDialogEnums.eTaskDialogButtons aButtons, PublicTaskDialogEnums.eSysIcons aIcon) {
            string text = string.IsNullOrEmpty(aContent) ? aMainInstruction : aMainInstruction + Environment.NewLine + Environment.NewLine + aContent;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = aIcon == PublicTaskDialogEnums.eSysIcons.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.None;
            return aOwner == null
                ? System.Windows.Forms.MessageBox.Show(text, aTitle, buttons, icon)
                : System.Windows.Forms.MessageBox.Show(aOwner, text, aTitle, buttons, icon);
        }
    }

    /// <summary>The buttons and system icons that TaskDialog.MessageBox takes.</summary>
    public static class PublicTaskDialogEnums {
        public enum eTaskDialogButtons { OK }
        public enum eSysIcons { None, Warning }
    }
}
