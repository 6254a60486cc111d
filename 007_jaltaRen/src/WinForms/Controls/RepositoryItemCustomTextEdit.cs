/*
 * A DevExpress text-edit repository item that shows a stored integer count of seconds as
 * hours:minutes:seconds. The static constructor registers it under the editor name it reports, and
 * GetDisplayText does the formatting, falling back to the base text for null, DBNull or values
 * that fail to convert.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils;
namespace jaltaRen.WinForms.Controls  {
	public class RepositoryItemCustomTextEdit : RepositoryItemTextEdit {
		/// <summary>
		///  This class was developed to be able to convert a persisted number of seconds to the proper hour format such as HH:mm:ss.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new RepositoryItemCustomTextEdit Properties { get { return this; } }
		[Browsable(false)]
		public override string EditorTypeName { get { return "CustomTextEdit"; } }

		public RepositoryItemCustomTextEdit() : base() { 
		}

		static RepositoryItemCustomTextEdit() {
			RegisterCustomRepositoryTextEdit();
		}
		public static void RegisterCustomRepositoryTextEdit() {
			// Any entry already registered under this name is removed first, so the registry maps
			// the name to this class's editor and view types.
			EditorClassInfo test = EditorRegistrationInfo.Default.Editors["CustomTextEdit"];
			if(test != null)
				EditorRegistrationInfo.Default.Editors.Remove(test);
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("CustomTextEdit", typeof(CustomTextEdit), typeof(RepositoryItemCustomTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true)); 
		}

		protected override string GetDisplayText(FormatInfo format, object editValue) {
			string strReturn = string.Empty;
			if (editValue == null || editValue == DBNull.Value)
				strReturn = base.GetDisplayText(format, editValue);
			else
			{
				try { 

					int numSeconds2 = Convert.ToInt32(editValue);
					
					TimeSpan ts = new TimeSpan(0, 0, numSeconds2);
					int hours = ts.Hours;
					// Days are folded into hours so the hour field can exceed 23, e.g. 90061
					// seconds is 1 day 1:01:01 and shows as 25:01:01.
					if (ts.Days > 0)
						hours = (ts.Days *24) + hours;

					// Each field is zero-padded to two digits, and hours of 100 or more keep all
					// their digits.
					strReturn = (hours < 10 ? "0" + hours.ToString() : hours.ToString()) + ":" +
						(ts.Minutes < 10 ? "0" + ts.Minutes.ToString() : ts.Minutes.ToString()) + ":" +
						(ts.Seconds < 10 ? "0" + ts.Seconds.ToString() : ts.Seconds.ToString());
				}
				catch (Exception) {
					// use the base incase the value did not convert
					strReturn = base.GetDisplayText(format, editValue);
				}
			}
			return strReturn;
		}
	}
}
