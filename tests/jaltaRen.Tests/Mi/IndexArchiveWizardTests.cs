using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's index archive wizard lists indices with their document counts and sizes; a click on a
    // column header sorts the list by that column, a second click reverses it. The wizard's
    // constructor connects to Elasticsearch, which this machine lacks, so the tests take the form
    // without it and give it only the list its column click reads.
    public class IndexArchiveWizardTests
    {
        private static ListViewItem Row(string name, double docs, double size)
        {
            var item = new ListViewItem(new[] { string.Empty, name, docs.ToString(), size.ToString() }) { Tag = name };
            item.SubItems[1].Tag = name;
            item.SubItems[2].Tag = docs;
            item.SubItems[3].Tag = size;
            return item;
        }

        private static string[] ClickColumn(FormIndexArchiveWizard wizard, ListView list, int column)
        {
            typeof(FormIndexArchiveWizard).GetMethod("listIndexes_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(wizard, new object[] { list, new ColumnClickEventArgs(column) });
            var names = new string[list.Items.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = list.Items[i].SubItems[1].Text;
            return names;
        }

        [Fact]
        public void DocsColumnSortsByCountAndASecondClickReverses()
        {
            var wizard = (FormIndexArchiveWizard)FormatterServices.GetUninitializedObject(typeof(FormIndexArchiveWizard));
            var list = new ListView { Sorting = SortOrder.Ascending };
            list.CreateControl();
            typeof(FormIndexArchiveWizard).GetField("listIndexes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, list);
            typeof(FormIndexArchiveWizard).GetField("sortColumnCase", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wizard, 1);
            list.Items.AddRange(new[] { Row("b_2024_1", 10, 300), Row("a_2024_2", 9, 100), Row("c_2024_3", 100, 200) });

            Assert.Equal(new[] { "a_2024_2", "b_2024_1", "c_2024_3" }, ClickColumn(wizard, list, 2));
            Assert.Equal(new[] { "c_2024_3", "b_2024_1", "a_2024_2" }, ClickColumn(wizard, list, 2));
            Assert.Equal(new[] { "a_2024_2", "c_2024_3", "b_2024_1" }, ClickColumn(wizard, list, 3));
        }
    }
}
