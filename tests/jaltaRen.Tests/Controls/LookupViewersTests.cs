using System;
using System.Data;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // Grid cell viewers that show a looked-up text for a cell's value.
    public class LookupViewersTests
    {
        public enum Light { Off = 0, On = 1 }

        private static DataTable Devices()
        {
            var t = new DataTable("Devices");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.PrimaryKey = new[] { t.Columns["Id"] };
            t.Rows.Add(7, "Desk 7");
            return t;
        }

        [Fact]
        public void DeviceLookupSearchesOnlyKeyedTablesOfItsCurrentSource()
        {
            var notes = new DataTable("Notes");
            notes.Columns.Add("Text", typeof(string));
            var ds = new DataSet();
            ds.Tables.Add(notes);
            ds.Tables.Add(Devices());
            var viewer = new DeviceLookupViewer { ValueMember = "Id", DisplayMember = "Name", DataSource = ds };
            Assert.Equal("Desk 7", viewer.GetLookupValue(7));

            viewer.DataSource = new DataTable();
            Assert.Null(viewer.GetLookupValue(7));
        }

        [Fact]
        public void LookupForgetsATableWhenItsSourceIsCleared()
        {
            var viewer = new LookupViewer { ValueMember = "Id", DisplayMember = "Name", DataSource = Devices() };
            Assert.Equal("Desk 7", viewer.GetLookupValue(7));

            viewer.DataSource = null;
            Assert.Null(viewer.GetLookupValue(7));
        }

        [Fact]
        public void EnumLookupOfAnEmptyValueIsEmpty()
        {
            Assert.Equal("", new EnumViewer<Light>().GetLookupValue(DBNull.Value));
        }
    }
}
