using System.Linq;
using System.Windows.Forms;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Common;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    // The CCS client's conflict question (094 YesNoToAllDialog): it shows the message beside the
    // warning icon read from the client's resources, and hands back the button the user chose.
    public class YesNoToAllDialogTests
    {
        [Fact]
        public void TheChosenButtonIsTheResultAndNoneChosenLeavesNoAnswer()
        {
            using (var dialog = new YesNoToAllDialog("Ada has a shift on 01/02/2027. Replace it?"))
            {
                dialog.Show();
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal((MultipleQueryResult)(-1), dialog.Result);

                ((Button)dialog.Controls.Find("YesToAllButton", true).Single()).PerformClick();

                Assert.Equal(MultipleQueryResult.YesToAll, dialog.Result);
                Assert.False(dialog.Visible);
            }
        }
    }
}
