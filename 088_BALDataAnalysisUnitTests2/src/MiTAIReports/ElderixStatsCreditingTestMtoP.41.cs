namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	internal partial class ElderixStatsCreditingTestMtoP : ElderixStatsCreditingParent
	{
	}
}
