using System;
using System.Data;
using System.Reflection;
using jaltaRen.Configuration.Business;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// 158's configuration business objects filled from the row their data layer's getIndividual returns, as
    /// getIndividual hands it to FillMe. No connection is opened.
    /// </summary>
    public class BusinessLoadTests
    {
        private const string ConnString = "Data Source=localhost;Initial Catalog=Program";

        private static DataTable Row(params object[] nameValues)
        {
            var table = new DataTable();
            var values = new object[nameValues.Length / 2];
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                table.Columns.Add((string)nameValues[i], typeof(object));
                values[i / 2] = nameValues[i + 1];
            }
            table.Rows.Add(values);
            return table;
        }

        private static void Fill(object device, DataTable row)
        {
            device.GetType().GetMethod("FillMe", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(device, new object[] { row });
        }

        [Fact]
        public void An_employee_loads_its_fax_number_from_the_fax_column()
        {
            var employee = new Employee(ConnString);
            Fill(employee, Row("PKey", Guid.NewGuid(), "Last_Modified", new DateTime(2026, 1, 5), "FirstName", "Ann", "LastName", "Lee",
                "Reporting", "E100", "Active_Date", new DateTime(2026, 1, 1), "EmailAddress", DBNull.Value, "MiddleName", DBNull.Value,
                "Suffix", DBNull.Value, "FKSupervisor", DBNull.Value, "BUSPHONE", DBNull.Value, "FAXNUMBER", "555-0100",
                "OpenMediaNumber", "7001", "HOMEPHONE", DBNull.Value, "STREETADDRESS", DBNull.Value, "CITY", DBNull.Value,
                "PAGERNUMBER", DBNull.Value, "STATE", DBNull.Value, "ZIP", DBNull.Value, "COUNTRY", DBNull.Value, "ECNAME", DBNull.Value,
                "ECPHONE", DBNull.Value, "ECRELATION", DBNull.Value, "IsSupervisor", false, "IsScheduled", false,
                "BIRTHDAYDT", DBNull.Value, "HIREDDT", DBNull.Value, "NickName", DBNull.Value));
            Assert.Equal("555-0100", employee.FaxNumber);
        }

        [Fact]
        public void An_attendant_with_no_node_or_site_loads_with_empty_keys()
        {
            var key = Guid.NewGuid();
            var attendant = new Attendant(ConnString);
            Fill(attendant, Row("Reporting", "A1", "Name", "Front desk", "LastModified", new DateTime(2026, 1, 5), "PKey", key,
                "NodePkey", DBNull.Value, "SitePkey", DBNull.Value));
            Assert.Equal(key, attendant.Pkey);
            Assert.Equal(Guid.Empty, attendant.NodeID);
            Assert.Equal(Guid.Empty, attendant.SiteId);
        }
    }
}
