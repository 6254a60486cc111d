/*
 * Supplies NUnit test cases for the ElderixStatsCreditingTestItoL fixture, one per stat, grouped
 * in regions named after that stat. Each test method only builds three local values (a test id
 * string, a GUID-format string and a list of stat name strings) and hands them, with
 * typeof(BulkSMDRStats), to the inherited RunTest, so all checking happens there. The tests share
 * no fields and need no call order, since every input is a literal inside its own method. Test ids
 * here come from the I, J and K series.
 */
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports {
    [TestFixture]
    partial class ElderixStatsCreditingTestItoL : ElderixStatsCreditingParent
    {
        #region c'rtor

        /// <summary>
        /// This is an empty constructor. All setup and the shared RunTest logic come from
        /// ElderixStatsCreditingParent.
        /// </summary>
        public ElderixStatsCreditingTestItoL()
        {
        }

        #endregion

        #region "MIA Programming" Stat BULK_AOD_DUR

        /// <summary>
        /// Test for the stat named in its region, BULK_AOD_DUR. The list it passes leaves out
        /// BULK_AOD_DUR itself but does include the companion BULK_AOD_COUNT, so a change to this
        /// list alters the input of this test alone.
        /// </summary>
        [Test]
        public void M_BULK_AOD_DUR()
        {
            // GUID-format literal that is declared first but passed as RunTest's second argument;
            // since both values are strings, swapping tid and tguid in the call would still
            // compile and would silently hand RunTest the wrong values.
            var tguid = "d3c6b726-2fef-42c7-a618-2ec5dc1d0f53";
            var tid = "MITAI-TEST-I-6";
            // Largest list in the file, made mostly of BULK_ DUR/COUNT pairs, AA_ call stats and
            // per-digit DGS_n_OOS_DUR names from 1 through 9 and A through F plus GRT and INS;
            // DGS_0_OOS_DUR is absent here, while the DGS test below lists only that digit.
            var exs = new List<string> {    "BULK_AON_COUNT","BULK_AON_DUR","BULK_AOF_COUNT","BULK_AOF_DUR","BULK_AOS_COUNT","BULK_AOD_COUNT"
                                           ,"AA_CALL_COUNT","AA_CALL_DUR","AA_IXFER_CALL_COUNT","AA_IXFER_CALL_DUR","AA_HANGUP_CALL_COUNT","AA_HANGUP_CALL_DUR"
                                           ,"BULK_COS_DUR","FAC_TAG_COS_DUR","FAC_TAG_COS_COUNT", "BULK_DND_COUNT", "BULK_DND_DUR"
                                           ,"BULK_FFC_COUNT","BULK_FFC_DUR","BULK_FLC_COUNT","BULK_FLC_DUR"
                                           ,"BULK_FNU_COUNT","BULK_FNU_DUR","BULK_FNA_COUNT","BULK_FNA_DUR","BULK_FNS_COUNT","BULK_FNS_DUR"
                                           ,"BULK_FNC_COUNT","BULK_FNC_DUR","BULK_FSV_COUNT","BULK_FSV_DUR","BULK_FSX_COUNT","BULK_FSX_DUR","BULK_LOGIN_COUNT"
                                           ,"BULK_LOGIN_DUR","BULK_LOGOUT_COUNT","BULK_LOGOUT_DUR"
                                           ,"BULK_LOGINALL_COUNT","BULK_LOGINALL_DUR","BULK_LOGOUTALL_COUNT"
                                           ,"BULK_LOGOUTALL_DUR"
                                           ,"BULK_NIGHT_COUNT","BULK_NIGHT_DUR","BULK_BREAK_COUNT","BULK_BREAK_DUR"
                                           ,"BULK_LUNCH_COUNT","BULK_LUNCH_DUR","BULK_TRAINING_COUNT","BULK_TRAINING_DUR"
                                           ,"BULK_NLIC_COUNT","BULK_NLIC_DUR","BULK_NRELEASE_COUNT","BULK_NRELEASE_DUR"
                                           ,"BULK_SLOGIN_COUNT","BULK_SLOGIN_DUR","BULK_SLOGOUT_COUNT"
                                           ,"BULK_SLOGOUT_DUR","BULK_SFC_DUR","BULK_SFC_COUNT"
                                           ,"BULK_SPP_DUR","BULK_SPP_COUNT","BULK_SVC_COUNT","BULK_SVC_DUR"
                                           ,"BULK_TWO_CALL_DUR","BULK_TWO_CALL_COUNT","BULK_WARNING_COUNT","BULK_WARNING_DUR"
                                           ,"BULK_DFW_DUR","BULK_OOS_DUR","DGS_1_OOS_DUR","DGS_2_OOS_DUR","DGS_3_OOS_DUR","DGS_4_OOS_DUR","DGS_5_OOS_DUR"
                                           ,"DGS_6_OOS_DUR","DGS_7_OOS_DUR","DGS_8_OOS_DUR","DGS_9_OOS_DUR","DGS_A_OOS_DUR","DGS_B_OOS_DUR"
                                           ,"DGS_C_OOS_DUR","DGS_D_OOS_DUR","DGS_E_OOS_DUR","DGS_F_OOS_DUR","DGS_GRT_OOS_DUR"
                                           ,"DGS_INS_OOS_DUR"
                                           ,"BULK_AAA_COUNT","BULK_AAA_DUR","BULK_AAI_DUR","BULK_AAI_COUNT"};

            // Every test in this file passes BulkSMDRStats as the type, but each call names it
            // separately, so changing it here affects only this case.
            RunTest(tid, tguid, exs, typeof(BulkSMDRStats));
        }

        #endregion

        #region "MIA Programming" Stat BULK_AOI_DUR

        /// <summary>
        /// Test for BULK_AOI_DUR. Its list mixes SMDR_*_SUM, IMDR_, BULK_, AA_ and MISC_SYST_ names
        /// and includes IMDR_AOI and MISC_SYST_AOI entries, but neither BULK_AOI_DUR nor
        /// BULK_AOI_COUNT.
        /// </summary>
        [Test]
        public void M_BULK_AOI_DUR()
        {
            // Distinct GUID-format literal for this case, again passed second.
            var tguid = "c1002e11-6bb8-4b09-98ea-92e7b1cf7815";
            // J-15 here and J-12 in the next test, so the ids do not follow method order in the
            // file.
            var tid = "MITAI-TEST-J-15";
            // Names are written as DUR/COUNT pairs per prefix, so adding or removing a stat
            // normally means editing both members of its pair.
            var exs = new List<string> {
                "SMDR_FFC_DUR_SUM", "SMDR_FFC_COUNT_SUM", "SMDR_FLC_DUR_SUM", "SMDR_FLC_COUNT_SUM", "SMDR_FNU_DUR_SUM", "SMDR_FNU_COUNT_SUM"
                ,"SMDR_FNA_DUR_SUM", "SMDR_FNA_COUNT_SUM", "SMDR_FBN_DUR_SUM", "SMDR_FBN_COUNT_SUM"
                ,"SMDR_FSN_DUR_SUM", "SMDR_FSN_COUNT_SUM", "SMDR_FOS_DUR_SUM", "SMDR_FOS_COUNT_SUM"
                ,"IMDR_AOE_DUR", "IMDR_AOE_COUNT", "IMDR_AOI_DUR", "IMDR_AOI_COUNT"
                ,"IMDR_AOH_DUR", "IMDR_AOH_COUNT", "IMDR_AME_DUR", "IMDR_AME_COUNT", "IMDR_AOD_DUR", "IMDR_AOD_COUNT"
                ,"BULK_AON_DUR","BULK_AON_COUNT","BULK_AOF_DUR","BULK_AOF_COUNT","BULK_AOS_DUR","BULK_AOS_COUNT"
                ,"SMDR_LOGIN_DUR_SUM","SMDR_LOGIN_COUNT_SUM","SMDR_LOGOUT_DUR_SUM","SMDR_LOGOUT_COUNT_SUM"
                ,"BULK_LOGIN_DUR","BULK_LOGIN_COUNT","BULK_LOGOUT_DUR","BULK_LOGOUT_COUNT"
                ,"AA_CALL_DUR","AA_CALL_COUNT","AA_IXFER_CALL_DUR","AA_IXFER_CALL_COUNT"
                ,"AA_HANGUP_CALL_DUR","AA_HANGUP_CALL_COUNT"
                ,"MISC_SYST_MONITORING_DUR","MISC_SYST_MONITORING_COUNT","MISC_SYST_AOI_DUR","MISC_SYST_AOI_COUNT","MISC_SYST_REGULAR_DUR", "MISC_SYST_REGULAR_COUNT"
                                        ,"MISC_SYST_ABNORM_RELEASE_DUR", "MISC_SYST_ABNORM_RELEASE_COUNT"
                                        ,"MISC_SYST_AUTO_MONITOR_DUR", "MISC_SYST_AUTO_MONITOR_COUNT"
                                        ,"MISC_SYST_SYSTEM_RELEASE_DUR","MISC_SYST_SYSTEM_RELEASE_COUNT","MISC_SYST_BUSY_RELEASE_DUR", "MISC_SYST_BUSY_RELEASE_COUNT"
                                        };

            
            // Same call shape as every other test; only the three locals differ.
            RunTest(tid, tguid, exs, typeof(BulkSMDRStats));
        }

        #endregion

        #region "MIA Programming" Stat BULK_AOS_DUR

        /// <summary>
        /// Test for BULK_AOS_DUR. Its list holds no BULK_AOS name but does hold the BULK_AOI pair,
        /// the BULK_SPP pair and SMDR_IDLE_DUR_SUM with SMDR_IDLE_COUNT_SUM, which the AOI test
        /// above does not list.
        /// </summary>
        [Test]
        public void M_BULK_AOS_DUR()
        {
            // GUID-format literal unique to this test.
            var tguid = "e47a34d4-f1e2-4528-945b-2d02826b2bb2";
            // Second J-series id in the file.
            var tid = "MITAI-TEST-J-12";
            // SMDR sums come first, followed by MISC_SYST, BULK, AA_ and more MISC_SYST entries.
            var exs = new List<string> {
                                         "SMDR_FFC_COUNT_SUM", "SMDR_FFC_DUR_SUM", "SMDR_FLC_COUNT_SUM", "SMDR_FLC_DUR_SUM"
                                        ,"SMDR_FNU_COUNT_SUM", "SMDR_FNU_DUR_SUM", "SMDR_FNA_COUNT_SUM", "SMDR_FNA_DUR_SUM"
                                        ,"SMDR_FBN_COUNT_SUM", "SMDR_FBN_DUR_SUM"
                                        ,"SMDR_LOGIN_COUNT_SUM", "SMDR_LOGIN_DUR_SUM","SMDR_LOGOUT_COUNT_SUM","SMDR_LOGOUT_DUR_SUM"
                                        ,"MISC_SYST_REGULAR_DUR", "MISC_SYST_REGULAR_COUNT"
                                        ,"MISC_SYST_ABNORM_RELEASE_DUR", "MISC_SYST_ABNORM_RELEASE_COUNT"
                                        ,"MISC_SYST_AUTO_MONITOR_DUR", "MISC_SYST_AUTO_MONITOR_COUNT"
                                        ,"MISC_SYST_SYSTEM_RELEASE_DUR","MISC_SYST_SYSTEM_RELEASE_COUNT","MISC_SYST_BUSY_RELEASE_DUR", "MISC_SYST_BUSY_RELEASE_COUNT"
                                        ,"SMDR_IDLE_DUR_SUM","SMDR_IDLE_COUNT_SUM"
                                        ,"BULK_AON_DUR","BULK_AON_COUNT","BULK_AOF_DUR","BULK_AOF_COUNT","BULK_AOI_DUR","BULK_AOI_COUNT"
                                        ,"BULK_SPP_DUR","BULK_SPP_COUNT"
                                        ,"BULK_LOGIN_DUR","BULK_LOGIN_COUNT","BULK_LOGOUT_DUR","BULK_LOGOUT_COUNT"
                                        ,"AA_CALL_DUR","AA_CALL_COUNT","AA_IXFER_CALL_DUR","AA_IXFER_CALL_COUNT"
                                        ,"AA_HANGUP_CALL_DUR","AA_HANGUP_CALL_COUNT"
                                        ,"MISC_SYST_MONITORING_COUNT", "MISC_SYST_MONITORING_DUR","MISC_SYST_AOI_COUNT","MISC_SYST_AOI_DUR"
                                        ,"MISC_SYST_REGULAR_COUNT", "MISC_SYST_REGULAR_DUR"
                                        ,"MISC_SYST_REGULAR_DUR","MISC_SYST_REGULAR_COUNT"
                                        ,"MISC_SYST_AUTO_MONITOR_DUR", "MISC_SYST_AUTO_MONITOR_COUNT"
                                        ,"MISC_SYST_SYSTEM_RELEASE_DUR","MISC_SYST_SYSTEM_RELEASE_COUNT"
                                        ,"MISC_SYST_BUSY_RELEASE_DUR", "MISC_SYST_BUSY_RELEASE_COUNT"
                };


            // Passes the list exactly as built, with no sorting or filtering here.
            RunTest(tid, tguid, exs, typeof(BulkSMDRStats));
        }

        #endregion

        #region "MIA Programming" Stat BULK_COS_DUR

        /// <summary>
        /// Test for BULK_COS_DUR, with the smallest list in the file: twelve names forming six
        /// DUR/COUNT pairs (DND, ARS, AKC, AKU, SVC, INTRDAY_COS). BULK_COS_DUR itself is not among
        /// them.
        /// </summary>
        [Test]
        public void M_BULK_COS_DUR()
        {
            // GUID-format literal unique to this test.
            var tguid = "13a41e9f-806b-4671-8b5f-80ccf15656da";
            // First of the two K-series ids in the file.
            var tid = "MITAI-TEST-K-11";
            // The closing brace sits after a blank line, but the list still ends with
            // BULK_INTRDAY_COS_COUNT.
            var exs = new List<string> {
                "BULK_DND_DUR", "BULK_DND_COUNT", "BULK_ARS_DUR", "BULK_ARS_COUNT"
                ,"BULK_AKC_DUR", "BULK_AKC_COUNT", "BULK_AKU_DUR", "BULK_AKU_COUNT"
                ,"BULK_SVC_DUR", "BULK_SVC_COUNT", "BULK_INTRDAY_COS_DUR", "BULK_INTRDAY_COS_COUNT"

                                                                   };

            // Same stats type as the other tests.
            RunTest(tid, tguid, exs, typeof(BulkSMDRStats));
        }

        #endregion

        #region "MIA Programming" Stat BULK_DGS_OOS_DUR

        /// <summary>
        /// Test for the DGS OOS duration stat. Its list pairs DGS_0_OOS_DUR with BULK_IN_OOS_DUR
        /// and BULK_OOS_DUR, and it includes BULK_COS_DUR along with the FAC_TAG_COS pair.
        /// </summary>
        [Test]
        public void M_BULK_DGS_OOS_DUR()
        {
            // GUID-format literal unique to this test.
            var tguid = "172b6a2c-0d17-4ed2-910c-2e2147450fcc";
            // K-13 follows K-11 from the previous test.
            var tid = "MITAI-TEST-K-13";
            // Besides the OOS names, the list repeats the AA_ and MISC_SYST groups seen in the
            // J-series tests and adds FAC_SMA and BULK_PKP pairs.
            var exs = new List<string> {
                                        "BULK_AAI_DUR", "BULK_AAI_COUNT"
                                       ,"FAC_SMA_DUR","FAC_SMA_COUNT"
                                       ,"BULK_COS_DUR", "FAC_TAG_COS_COUNT","FAC_TAG_COS_DUR"
                                       ,"DGS_0_OOS_DUR", "BULK_IN_OOS_DUR","BULK_OOS_DUR"
                                       ,"BULK_AON_DUR","BULK_AON_COUNT","BULK_AOF_COUNT","BULK_AOF_DUR","BULK_AOI_COUNT","BULK_AOI_DUR"
                                       ,"BULK_SPP_DUR","BULK_SPP_COUNT","BULK_PKP_DUR","BULK_PKP_COUNT"
                                       ,"AA_CALL_DUR","AA_CALL_COUNT","AA_IXFER_CALL_DUR","AA_IXFER_CALL_COUNT"
                                       ,"AA_HANGUP_CALL_DUR","AA_HANGUP_CALL_COUNT"
                                       ,"MISC_SYST_MONITORING_DUR","MISC_SYST_MONITORING_COUNT","MISC_SYST_AOI_COUNT","MISC_SYST_AOI_DUR"
                                       ,"MISC_SYST_REGULAR_DUR", "MISC_SYST_REGULAR_COUNT"
                                       ,"MISC_SYST_REGULAR_DUR","MISC_SYST_REGULAR_COUNT"
                                       ,"MISC_SYST_AUTO_MONITOR_DUR", "MISC_SYST_AUTO_MONITOR_COUNT"
                                       ,"MISC_SYST_SYSTEM_RELEASE_DUR","MISC_SYST_SYSTEM_RELEASE_COUNT"
                                       ,"MISC_SYST_BUSY_RELEASE_DUR", "MISC_SYST_BUSY_RELEASE_COUNT"
                                        };

            // Last call in the file; as in every test, tid comes before tguid in the argument
            // order.
            RunTest(tid, tguid, exs, typeof(BulkSMDRStats));
        }

        #endregion

    }
}
