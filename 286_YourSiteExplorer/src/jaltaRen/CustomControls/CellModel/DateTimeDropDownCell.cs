/*
 * Provides a grid drop-down cell whose list can hand off to a calendar dialog. The model keeps the
 * dialog form and passes it to each renderer it creates. The renderer blocks typed input. When the
 * drop-down closes with Done on the SelectFromCalendar entry, it shows the form modally. On OK it
 * writes the form's Tag text into the cell; on any other result it clears the cell.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
namespace jaltaRen.CustomControls.CellModel
{
    public class DateTimeDropDownCellModel<T> : CollectionDropDownCellModel<T>
    {
        /// <summary>
        /// Held only to pass to the renderer in CreateRenderer.
        /// </summary>
        Form m_form = null;

        public DateTimeDropDownCellModel(GridModel aGrid, string cellTypeName, List<T> choices, int columnIndex, Type cellType, bool allowNonDigits , Form form)
            : base(aGrid, cellTypeName, choices, columnIndex, cellType, allowNonDigits)
        {
            m_form = form;
        }

        public override void FillWithChoices(System.Windows.Forms.ListBox listBox, GridStyleInfo style, out bool exclusive)
        {
            base.FillWithChoices(listBox, style, out exclusive);
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new DateTimeDropDownCellRenderer<T>(control, this, HideDropDown, Choices, AllowNonDigits, m_form);
        }

    }

    public class DateTimeDropDownCellRenderer<T> : CollectionDropDownCellRenderer<T>
    {
        Form m_form;

        public DateTimeDropDownCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, bool hideDropDown, List<T> choices, bool allowNonDigits , Form form)
            : base(aGrid, aCellModel, hideDropDown, choices, allowNonDigits)
        {
            m_form = form;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Marks every key press as handled, so the cell text can change only through the list
            // or the dialog.
            e.Handled = true;
        }


        protected override void OnCloseDropDown(Syncfusion.Windows.Forms.PopupCloseType reason)
        {
          base.OnCloseDropDown(reason);

          // The dialog opens only when the list was closed by a selection, not by a cancel.
          if (reason == Syncfusion.Windows.Forms.PopupCloseType.Done)
          {
              if (this.TextBoxText == YourSiteExplorer.Properties.Resources.SelectFromCalendar)
              {
                  m_form.StartPosition = FormStartPosition.CenterParent;
                  DialogResult result = m_form.ShowDialog();
                  if (result == DialogResult.OK)
                  {
                      // The dialog is expected to leave its chosen value in Tag before it returns
                      // OK.
                      this.TextBoxText = m_form.Tag.ToString();
                  }
                  else
                  {
                      // Any other result clears the text, so the SelectFromCalendar entry is not
                      // left in the cell.
                      this.TextBoxText = string.Empty;
                  }
              }
              
          }

        }
    }
}
