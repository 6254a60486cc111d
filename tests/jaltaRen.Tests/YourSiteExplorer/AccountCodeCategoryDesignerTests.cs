using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools;
using Xunit;
using YourSiteExplorer.AccountCodeCategories;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The account code category designer: codes whose stored path names categories stand under
    // those categories, the rest in the uncategorized list; OK writes each code's path back from
    // where it stands in the tree (codes left out get none); deleting a category hands its codes
    // back to the list; a category name holding the path separator is refused.
    public class AccountCodeCategoryDesignerTests
    {
        const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;
        const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;

        static AccountCode Code(string reporting, string path)
        {
            var code = AccountCode.New();
            code.Reporting = reporting;
            code.Name = "Code " + reporting;
            code.CategoryPath = path;
            return code;
        }

        static object Field(AccountCodeCategoryDesigner designer, string name) => typeof(AccountCodeCategoryDesigner).GetField(name, Instance).GetValue(designer);

        static IEnumerable<string> Uncategorized(AccountCodeCategoryDesigner designer) =>
            ((IEnumerable<object>)typeof(AccountCodeCategoryDesigner).GetProperty("UncategorizedAccountCodes", Instance).GetValue(designer)).Select(i => i.ToString());

        static void Call(AccountCodeCategoryDesigner designer, string name, params object[] args) =>
            typeof(AccountCodeCategoryDesigner).GetMethod(name, Instance).Invoke(designer, args);

        // Loads the codes as the designer's loader completes with them.
        static TreeViewAdv Load(AccountCodeCategoryDesigner designer, params AccountCode[] codes)
        {
            var collection = new AccountCodeCollection();
            foreach (var code in codes) collection.Add(code);
            typeof(AccountCodeCategoryDesigner).GetField("mAccountCodes", Instance).SetValue(designer, collection);
            Call(designer, "OnLoaderWorkerRunWorkerCompleted", designer, new RunWorkerCompletedEventArgs(null, null, false));
            return (TreeViewAdv)Field(designer, "mCategoryTreeView");
        }

        static List<Guid> AlignPaths(TreeViewAdv tree)
        {
            var ids = new List<Guid>();
            typeof(AccountCodeCategoryDesigner).GetMethod("AlignAccountCodePaths", Static, null,
                new[] { typeof(ICollection<Guid>), typeof(TreeNodeAdvCollection), typeof(string) }, null)
                .Invoke(null, new object[] { ids, tree.Nodes, "/" });
            return ids;
        }

        [Fact]
        public void StoredPathsBuildTheTreeAndAMovedCodeIsSavedUnderItsNewCategory()
        {
            using (var designer = new AccountCodeCategoryDesigner())
            {
                var east = Code("1001", "/Sales/East");
                var west = Code("1002", "/Sales/West");
                var loose = Code("2001", null);
                var tree = Load(designer, east, west, loose);

                var sales = tree.Nodes.Single();
                Assert.Equal("Sales", sales.Text);
                Assert.Same(tree.Root, sales.Parent);
                Assert.Equal(new[] { "East", "West" }, sales.Nodes.Select(n => n.Text));
                Assert.Equal(new[] { "2001 - Code 2001" }, Uncategorized(designer));

                // The West code is moved up beside the East category, under Sales.
                var westCode = sales.Nodes[1].Nodes.Single();
                westCode.Move(sales.Nodes[0], NodePositions.Next);
                Assert.Equal(3, sales.Nodes.Count);

                var placed = AlignPaths(tree);
                Assert.Equal("/Sales/East", east.CategoryPath);
                Assert.Equal("/Sales", west.CategoryPath);
                Assert.DoesNotContain(loose.ID, placed);
            }
        }

        [Fact]
        public void DeletingACategoryReturnsItsCodesAtAnyDepthToTheList()
        {
            using (var designer = new AccountCodeCategoryDesigner())
            {
                var tree = Load(designer, Code("1001", "/Sales/East"), Code("1002", "/Sales"), Code("3001", "/Support"));
                tree.SelectedNode = tree.Nodes.First(n => n.Text == "Sales");
                Call(designer, "OnDeleteClick", designer, EventArgs.Empty);

                Assert.Equal(new[] { "Support" }, tree.Nodes.Select(n => n.Text));
                Assert.Equal(new[] { "1001 - Code 1001", "1002 - Code 1002" }, Uncategorized(designer).OrderBy(s => s));
            }
        }

        [Fact]
        public void AClickBelowTheLastNodeSelectsNothingSoDeleteIsOff()
        {
            using (var designer = new AccountCodeCategoryDesigner())
            {
                var tree = Load(designer, Code("1001", "/Sales"));
                Call(designer, "OnCategoryTreeViewMouseDown", tree, new MouseEventArgs(MouseButtons.Left, 1, 5, 1000, 0));
                Call(designer, "UpdateContext");

                Assert.Null(tree.SelectedNode);
                Assert.False(((ToolStripButton)Field(designer, "mDeleteStripButton")).Enabled);
            }
        }

        [Fact]
        public void ACategoryNameWithThePathSeparatorIsRefused()
        {
            var validate = typeof(AccountCodeCategoryDesigner).GetMethod("CategoryTreeViewNodeEditorValidateString", Static);

            var refused = new TreeNodeAdvCancelableEditEventArgs("North/South");
            validate.Invoke(null, new object[] { null, refused });
            Assert.True(refused.Cancel);

            var taken = new TreeNodeAdvCancelableEditEventArgs("North");
            validate.Invoke(null, new object[] { null, taken });
            Assert.False(taken.Cancel);
        }
    }
}
