using System;
using System.IO;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A marquee or alarm variable (268 VariableValueMappings) reads its value from the client's
    // ApplicationData and names the table that holds it, which the marquee watches for changes.
    public class VariableValueMappingsTests
    {
        private static readonly Guid Agent = Guid.NewGuid(), Employee = Guid.NewGuid();

        private static ApplicationData Data()
        {
            var data = new ApplicationData(true) { EnforceConstraints = false };
            data.ReadXml(new StringReader("<ApplicationData xmlns=\"http://tempuri.org/ApplicationData.xsd\">"
                + $"<tblConfig_Agent><Pkey>{Agent}</Pkey></tblConfig_Agent>"
                + $"<tblConfig_Employee><Pkey>{Employee}</Pkey></tblConfig_Employee>"
                + "</ApplicationData>"));
            return data;
        }

        [Fact]
        public void TheNameOfAConfiguredAgentOrEmployeeWithoutStateYetIsEmpty()
        {
            var mappings = new VariableValueMappings(Data());

            Assert.Equal(string.Empty, mappings.GetValueForVariable(Agent, eVARIABLE_NAME.agtDataName));
            Assert.Equal(string.Empty, mappings.GetValueForVariable(Agent, eVARIABLE_NAME.agtSHIFTDataName));
            Assert.Equal(string.Empty, mappings.GetValueForVariable(Employee, eVARIABLE_NAME.empDataName));
        }

        [Fact]
        public void TheShiftWorkTimerIsWatchedInTheShiftTableThatHoldsIt()
        {
            var data = Data();
            var mappings = new VariableValueMappings(data);

            Assert.Equal(data.AgentShift.TableName, mappings.GetTableNameForVariable(eVARIABLE_NAME.agtSHIFTDataWorkTimerTime));
            Assert.Same(data.AgentShift, mappings.GetTableForVariable(eVARIABLE_NAME.agtSHIFTDataWorkTimerTime));
            Assert.True(data.AgentShift.Columns.Contains(mappings.GetColumnForVariable(eVARIABLE_NAME.agtSHIFTDataWorkTimerTime)));
        }
    }
}
