namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    using System.Dynamic;
    using Microsoft.CSharp.RuntimeBinder;

    using NUnit.Framework;

    internal partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
    }
}
