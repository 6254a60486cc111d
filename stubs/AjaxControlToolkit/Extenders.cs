// Stand-in for the ASP.NET AJAX Control Toolkit (MaskedEditExtender, MaskedEditValidator,
// CalendarExtender, TextBoxWatermarkExtender, UpdatePanelAnimationExtender, ToolkitScriptManager).
// The extenders are server controls that keep their settings and render no client script; the
// validator checks the target text on the server, and the calendar reads the target's date.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public enum MaskedEditType { None, Date, Number, Time, DateTime }

    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }
        public string BehaviorID { get; set; }
        public bool Enabled { get; set; } = true;

        protected ITextControl Target
        {
            get { return string.IsNullOrEmpty(TargetControlID) || NamingContainer == null ? null : NamingContainer.FindControl(TargetControlID) as ITextControl; }
        }
    }

    public class MaskedEditExtender : ExtenderControlBase
    {
        public string Mask { get; set; }
        public MaskedEditType MaskType { get; set; }
        public string CultureName { get; set; }
        public bool ClearMaskOnLostFocus { get; set; } = true;
    }

    public class MaskedEditValidator : BaseValidator
    {
        public string ControlExtender { get; set; }
        public bool IsValidEmpty { get; set; } = true;
        public string EmptyValueMessage { get; set; }
        public string InvalidValueMessage { get; set; }
        public string TooltipMessage { get; set; }
        public string ValidationExpression { get; set; }
        public string MinimumValue { get; set; }
        public string MaximumValue { get; set; }

        /// <summary>Empty text is valid unless IsValidEmpty is off; other text must match the expression,
        /// or for a Date mask parse as a date, and lie within the bounds that are set.</summary>
        protected override bool EvaluateIsValid()
        {
            string text = GetControlValidationValue(ControlToValidate) ?? string.Empty;
            if (text.Trim().Length == 0)
            {
                ErrorMessage = EmptyValueMessage;
                return IsValidEmpty;
            }
            ErrorMessage = InvalidValueMessage;
            if (!string.IsNullOrEmpty(ValidationExpression) && !Regex.IsMatch(text, ValidationExpression))
                return false;
            var extender = string.IsNullOrEmpty(ControlExtender) ? null : NamingContainer.FindControl(ControlExtender) as MaskedEditExtender;
            if (extender != null && (extender.MaskType == MaskedEditType.Date || extender.MaskType == MaskedEditType.DateTime))
            {
                DateTime value;
                if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value)) return false;
                DateTime bound;
                if (!string.IsNullOrEmpty(MinimumValue) && DateTime.TryParse(MinimumValue, out bound) && value < bound) return false;
                if (!string.IsNullOrEmpty(MaximumValue) && DateTime.TryParse(MaximumValue, out bound) && value > bound) return false;
            }
            return true;
        }
    }

    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; } = "d";
        public string PopupButtonID { get; set; }

        /// <summary>The date in the target text box, in the extender's format.</summary>
        public DateTime? SelectedDate
        {
            get
            {
                DateTime d;
                ITextControl t = Target;
                return t != null && DateTime.TryParse(t.Text, out d) ? d : (DateTime?)null;
            }
            set
            {
                ITextControl t = Target;
                if (t != null) t.Text = value.HasValue ? value.Value.ToString(Format) : string.Empty;
            }
        }
    }

    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }
        public string WatermarkCssClass { get; set; }
    }

    public class UpdatePanelAnimationExtender : ExtenderControlBase { }

    public class ToolkitScriptManager : ScriptManager
    {
        public bool CombineScripts { get; set; }
    }
}
