using System.Net.NetworkInformation;

using System.Dynamic;
using ZENVAFEN = jaltaRen.Framework.ContactCenterManagement;

using elderixActions = MiTAIML.actions;
using Microsoft.CSharp.RuntimeBinder;

using AppGlobal = jaltaRen.Framework.Common.AppGlobal;

using derivedAction =  BAL.DataAnalysis.actions.backendActions.derived_actions;
using NUnit.Framework;
using uCommon = jaltaRen.UnitTests.Common.UnitTestCommon;
using MiTAIML;
using System.Runtime.Remoting.Messaging;
using factory = BAL.DataAnalysis.actions.backendActions.actionFactory;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestMtoP: ElderixStatsCreditingParent
    {



    }
}
