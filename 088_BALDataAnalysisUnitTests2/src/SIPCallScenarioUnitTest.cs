/*
 * After a test fails, its teardown uses reflection to reset the private static field
 * mSpecialDeviceDNs of DraleLioSipSettings to an empty string.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.Configuration;
using Microsoft.Win32;
using jaltaRen.Framework.ContactCenterManagement;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class SIPCallScenarioUnitTest:OffboardTesterBase
    {
       

        [TearDown]
        public void TearDown()
        {
            if (TestContext.CurrentContext.Result.Outcome.Status == NUnit.Framework.Interfaces.TestStatus.Failed)
            {
                SetFieldValue("mSpecialDeviceDNs", "");
            }
        }

        void SetFieldValue(String fieldname, object fieldvalue)
        {
                Type magicType = typeof(DraleLioSipSettings);
                // The lookup matches only non-public static fields, and GetField returns null when
                // none has this name, so SetValue below would throw.
                FieldInfo fieldInfo = magicType.GetField(fieldname, BindingFlags.NonPublic | BindingFlags.Static);
                // The target is null because the field is static.
                fieldInfo.SetValue(null, fieldvalue);
        }
    }
}
