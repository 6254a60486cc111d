/*
 * Runs a fixed list of parameter sets through the shared TestQtoT routine. Each parameter set is a
 * field that the class inherits or declares in another part. Every test method is a thin NUnit
 * entry point, and TestQtoT holds all the checks, so a change to the expected behaviour belongs
 * there or in the parameter sets, not here.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
	[TestFixture]
	internal partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
	{
		#region C2CAnalysisReEngineering base tests

		[Test]
		public void Test_QtoT_In_Zone_Zero_Zone0_No_Debits()
		{
			TestQtoT(params_zones_0_0_0_0_ears_60_0_0);
		}

		[Test]
		public void Test_QtoT_Zone_0_to_Zone_0_Before_Cosing_No_Debits()
		{
			TestQtoT(params_zones_0_0_0_0_ears_0_60_0);
		}

		[Test]
		public void Test_QtoT_In_Zone_0_0_Zone_A_No_Debits()
		{
			TestQtoT(params_zones_0_0_0_A_ears_30_30_0);
		}

		[Test]
		public void Test_QtoT_In_Zone_A_0_Zone_A_No_Debits()
		{
			TestQtoT(params_zones_0_A_0_A_ears_0_30_30);
		}

		[Test]
		public void Test_QtoT_In_Zone_A_In_Zone_A_Zone_A_No_Debits()
		{
			TestQtoT(params_zones_A_A_A_A_ears_0_30_30);
		}

		[Test]
		public void Test_QtoT_In_Zone_A_In_Zone_0_Zone_0_No_Debits()
		{
			TestQtoT(params_zones_0_A_A_0_ears_0_30_30);
		}

		/// <summary>
		/// Test1 and Test2 pass the same zone pattern with the three trailing numbers in a
		/// different order.
		/// </summary>
		[Test]
		public void Test_QtoT_Zone_0_Zone_A_At_5_Zone_A_Test1()
		{
			TestQtoT(params_zones_0_A_A_A_ears_5_5_10);
		}

		[Test]
		public void Test_QtoT_Zone_0_Zone_A_At_5_Zone_A_Test2()
		{
			TestQtoT(params_zones_0_A_A_A_ears_10_5_5);
		}

		[Test]
		public void Test_QtoT_Zone_A_Zone_A_At_5_Zone_0()
		{
			TestQtoT(params_zones_A_0_0_0_ears_5_55_0);
		}

		[Test]
		public void Test_QtoT_Zone_A_Zone_0_At_5_Zone_0_Test1()
		{
			TestQtoT(params_zones_0_0_0_A_ears_10_5_5);
		}

		[Test]
		public void Test_QtoT_Zone_A_Zone_0_At_5_Zone_0_Test2()
		{
			TestQtoT(params_zones_0_0_0_A_ears_5_5_10);
		}

		[Test]
		public void Test_QtoT_Over_All()
		{
			// If one call throws, the calls after it don't run, so a failure report names only the
			// first failing set.
			TestQtoT(params_zones_A_A_A_A_ears_5_5_10);
			TestQtoT(params_zones_A_A_A_A_ears_5_10_5);
			TestQtoT(params_zones_A_A_A_A_ears_10_5_5);

			TestQtoT(params_zones_0_A_A_A_ears_5_5_10);
			TestQtoT(params_zones_0_A_A_A_ears_5_10_5);
			TestQtoT(params_zones_0_A_A_A_ears_10_5_5);

			// These six calls use permutations of 0, 5 and 55 instead of 5, 5 and 10.
			TestQtoT(params_zones_A_A_A_A_ears_0_5_55);
			TestQtoT(params_zones_A_A_A_A_ears_5_0_55);
			TestQtoT(params_zones_A_A_A_A_ears_5_55_0);

			TestQtoT(params_zones_A_0_0_0_ears_0_5_55);
			TestQtoT(params_zones_A_0_0_0_ears_5_0_55);
			TestQtoT(params_zones_A_0_0_0_ears_5_55_0);
		}

		#endregion
	}
}
