using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.DataExport;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's PFDataReader, which feeds a summarize's stat files to the bulk copy: a value written
    /// with a dot decimal keeps its value on a machine whose culture uses comma decimals, and a
    /// reader closed inside a using block disposes without an error.
    /// </summary>
    public class PFDataReaderTests
    {
        [Fact]
        public void ADotDecimalValueKeepsItsValueUnderACommaDecimalCulture()
        {
            string file = Path.GetTempFileName();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                File.WriteAllText(file, "1.5\n");
                var table = new DataTable("Stats");
                table.Columns.Add("Duration", typeof(double));
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                using (var reader = new PFDataReader(table, file, ','))
                {
                    Assert.True(reader.Read());
                    Assert.Equal(1.5, reader.GetDouble(0));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }

        [Fact]
        public void AReaderClosedInsideAUsingBlockDisposesWithoutAnError()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "1\n");
                var table = new DataTable("Stats");
                table.Columns.Add("Count", typeof(int));

                using (var reader = new PFDataReader(table, file, ','))
                {
                    Assert.True(reader.Read());
                    reader.Close();
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
