/*
 * Builds the parameter set for the A-to-D "AugOrcl" crediting test from hard-coded fixture data.
 * buildUpTestSet_AtoD_AugOrcl creates an ElderixStatsCrediting_Params and fills it from three
 * helpers: the Orcl and CR call-flow dictionaries and the source-ID map. It then takes the
 * case-label table from sharedBetwABands_dict and overwrites the labels for cases 22 and 23 with
 * two Orcl call-flow strings. The fixture strings open with an @tells@ field header and use
 * @singleRow@ and @Table@ markers, with rows separated by slashes.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD:ElderixStatsCreditingParent
    {

        /// <summary>
        /// Every helper it calls returns newly built dictionaries, so each call yields an
        /// independent parameter set. Overwriting sp_vars here cannot leak into another test that
        /// calls sharedBetwABands_dict.
        /// </summary>
        private static ElderixStatsCrediting_Params buildUpTestSet_AtoD_AugOrcl()
        {

            var Elderix_Stats_Crediting = new ElderixStatsCrediting_Params();

            // The Orcl flows are read back below by key, so they must be assigned before sp_vars
            // is patched.
            Elderix_Stats_Crediting.orcl_call_flow_to_test = typeOneOrclCallFlow();

            Elderix_Stats_Crediting.cr_call_flow_to_test = typeOneCrCallFlow();

            Elderix_Stats_Crediting.elderix_sources_to_summma = typeAtoD_Orcl_elderix_sources_summarized();

            // sp_vars maps a case number from 1 to 25 to an inner dictionary. In that inner
            // dictionary, slots 1 and 2 start out holding the same label.
            Elderix_Stats_Crediting.sp_vars = sharedBetwABands_dict();

            // Cases 22 and 23 initially hold the labels "SingleEngFAN" and "doubleEng". Here they
            // are replaced by the full call-flow text. The outer lookup throws
            // KeyNotFoundException if the case number is missing from the table, while the inner
            // indexer assignment replaces or adds slot 1.
            Elderix_Stats_Crediting.sp_vars[22][1] = Elderix_Stats_Crediting.orcl_call_flow_to_test["atoDandASingleEng"];
            Elderix_Stats_Crediting.sp_vars[23][1] = Elderix_Stats_Crediting.orcl_call_flow_to_test["atoDandAdoubeEng"];

            // Slot 2 gets the same string as slot 1, so both slots of each patched case stay
            // identical, as they are for every other case in the table.
            Elderix_Stats_Crediting.sp_vars[22][2] = Elderix_Stats_Crediting.orcl_call_flow_to_test["atoDandASingleEng"];

            Elderix_Stats_Crediting.sp_vars[23][2] = Elderix_Stats_Crediting.orcl_call_flow_to_test["atoDandAdoubeEng"];

            return Elderix_Stats_Crediting;


        }

        /// <summary>
        /// Maps four GUID-form source identifiers to Orcl source labels. The keys are opaque
        /// strings, so any lookup has to match them exactly, including case and hyphens.
        /// </summary>
        private static Dictionary<string, string> typeAtoD_Orcl_elderix_sources_summarized()
        {
           return new Dictionary<string, string> {
                 { "1855745b-d2ac-4b0e-a17e-198cbf99039c", "Orcl_Coord" },
                      {"be943dd5-4714-4ede-b14d-77bd0b256ba9", "Orcl_Coord_Eng" },
                      {"79af60d1-b628-4e98-8fa2-bdfd1ad3e77a", "Orcl_Eng" },
                      {"1b2e7977-e854-44e2-a8c0-2efe799f097c", "Orcl_Eng_Coor"}
            };
        }

        private static Dictionary<string, string> typeOneCrCallFlow()
        {
            return new Dictionary<string, string> {
                 { "test_1","@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@"+
                "1,4165550005,4165550006,9/01/2023,08:55:00//"},
         {"test_2","@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@"+
                "1,4165550005,4165550006,9/02/2023,07:55:00//"},
         {"test_3","@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@"+
                "1,4165550005,4165550006,9/04/2023,07:55:00//"},
         {"test_4",@"@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@

            1,4165550005,4165550006,09/01/2023,10:15:00/
            1,4165550005,4165550006,09/01/2023,12:15:00/1,4165550005,4165550006,09/01/2023,14:15:00/
            1,4165550005,4165550006,09/01/2023,16:15:00/
            @Table@"},

         {"test_5",@"@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@
            @separateRow@"

         +   "1,4165550005,4165550006,9/06/2023,8:25:00/" +

         "1,4165550005,4165550006,9/06/2023,9:34:00/" +

         "1,4165550005,4165550006,9/06/2023,10:14:00/"
         +
                      "1,4165550005,4165550006,9/06/2023,11:54:00/" +
                      "1,4165550005,4165550006,9/06/2023,14:54:00/"+
                      "1,4165550005,4165550006,9/06/2023,16:54:00/"

                      + "@singleRow@1,5550001,5550002,9/06/2023,09:35:00/"
                      +"1,5550001,5550002,9/06/2023,10:15:00/1,5550001,5550002,9/06/2023,13:55:00/1,5550001,5550002,9/06/2023,15:55:00/@Table@"},

         {"test_6","@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@"+
                "1,5550001,5550002,9/04/2023,08:19:00/" +

                "1,5550001,5550002,9/04/2023,09:05:00/" +

                "1,5550001,5550002,9/04/2023,11:05:00/" +
                "1,5550001,5550002,9/04/2023,12:05:00/" +
                "1,5550001,5550002,9/04/2023,15:15:00/" +
                "1,5550001,5550002,9/04/2023,16:15:00/"},

         {"test_7","@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@"+
                "1,4165550005,4165550006,9/04/2023,09:50:00//"}

            };
        }

        private static Dictionary<string, string> typeOneOrclCallFlow()
        {
            return new Dictionary<string, string> {
                   {"atoDandASingleEng",@"@tells@withQueue_fromCallID,@tells@test_recog,@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@
3,2,1,5550001,5550002,7/07/2023,12:53:50/123,5550002,Orcl-Eng-Coor,Orcl-Eng-Coor,DoneSuccess,7/07/2023,12:54:15,25,25,ACDOut,5141111111,https://teams.microsoft.com/l/call/0/0?users=upn.01836860-923e-4e0e-b406-df9cfe0f86e4,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,
4,2,1,5550001,5550002,7/07/2023,12:53:50/124,5550002,Orcl-Eng-Coor,Orcl-Eng-Coor,MaxWrapExceeded,7/07/2023,12:54:15,25,25,ACDOut,5141111111,https://teams.microsoft.com/l/call/0/0?users=upn.01836860-923e-4e0e-b406-df9cfe0f86e4,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,



7/07/2023,13:03:20,DisplayName,DisplayName,DoneSuccess,,,,0,,Inbound,1001,<sip:annex-QueueId_b110c922-1f7a-4cf4-ab86-7229907241ab@ipc-voice-lab.example;user=phone;phone-context=ININBLUEADFS>,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,
7/07/2023,13:04:36,4165550002,Agent50002,DoneSuccess,7/07/2023,13:04:36,7/07/2023,13:04:43,1,00:00:00,ACDIn,1001,4165550002,5550001,,,,,,,24.0,24.0,,00:16:02,00:00:08,,,,,,,ENDED,Proxy,a7c80a2fcdf2dcb1,f466804c-8a15-43bb-92e7-cb1d9bebb7d0,,B5F51153-DDF0-ED11-A873-0050569A827D,B5F51153-DDF0-ED11-A873-0050569A827D,,,Root,
@Table@"},

                {"atoDandAdoubeEng",@"@tells@withQueue_fromCallID,@tells@test_recog,@tells@test_from,@tells@test_date,@tells@test_time,@singleRow@
3,2,1,5550001,5550002,7/07/2023,12:53:50/123,5550002,Orcl-Eng-Coor,Orcl-Eng-Coor,DoneSuccess,7/07/2023,12:54:15,25,25,ACDOut,5141111111,https://teams.microsoft.com/l/call/0/0?users=upn.01836860-923e-4e0e-b406-df9cfe0f86e4,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,
6,5,,5550002,4165550099,7/07/2023,12:54:40/124,4165550099,remote,5550002,MaxTalkExceeded,7/07/2023,12:56:15,1,2,CallIn,4165550099,,,external,Orcl-Eng-coord,t,,,,,,,,,,,,,6e5e5332-da8c-428a-ad4c-9defc3f19ecb,,
ab2aakk3,a1I0q3,6,5,4165550003,4168889999,7/07/2023,12:58:15/24,4168889999,remote,5550002,MaxTalkExceeded,7/07/2023,13:00:15,21,2,Transfer,5550004,,,Orcl-Eng,external,t,,,,,,,,103,b776d7a5-f4f3-46d7-8250-63a192b69b1b,,,
4,2,1,5550001,5550002,7/07/2023,12:53:50/124,5550002,Orcl-Eng-Coor,Orcl-Eng-Coor,MaxWrapExceeded,7/07/2023,12:54:15,25,25,ACDOut,5141111111,https://teams.microsoft.com/l/call/0/0?users=upn.01836860-923e-4e0e-b406-df9cfe0f86e4,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,

7/07/2023,13:03:20,DisplayName,DisplayName,DoneSuccess,,,,0,,Inbound,1001,<sip:annex-QueueId_b110c922-1f7a-4cf4-ab86-7229907241ab@ipc-voice-lab.example;user=phone;phone-context=ININBLUEADFS>,,,,,,t,,3,3,,,,,t,,ininternalacd@73614b26-4fb0-4e8a-9c89-3877678709ee,,b110c922-1f7a-4cf4-ab86-7229907241ab,,
7/07/2023,13:04:36,4165550002,Agent50002,DoneSuccess,7/07/2023,13:04:36,7/07/2023,13:04:43,1,00:00:00,ACDIn,1001,4165550002,5550001,,,,,,,24.0,24.0,,00:16:02,00:00:08,,,,,,,ENDED,Proxy,a7c80a2fcdf2dcb1,f466804c-8a15-43bb-92e7-cb1d9bebb7d0,,B5F51153-DDF0-ED11-A873-0050569A827D,B5F51153-DDF0-ED11-A873-0050569A827D,,,Root,
@Table@"},
            };
        }

        /// <summary>
        /// Builds the table of case labels used as sp_vars. Cases 1 to 12 are marked as the A band,
        /// 13 to 21 as the B band, and 22 and 23 as the boundary between them; cases 24 and 25
        /// follow. Every case maps both slot 1 and slot 2 to the same label text.
        /// </summary>
        private static Dictionary<int, Dictionary<int, string>> sharedBetwABands_dict()
        {

            // A new outer dictionary and new inner dictionaries are created on each call. Callers
            // can therefore patch entries, as the builder does for 22 and 23, without affecting
            // other copies.
            return new Dictionary<int, Dictionary<int, string>>()
            {
                //A Band
                {1,         new Dictionary<int, string>(){  {1,"ACDIN" }, { 2, "ACDIN" } } },
                {2,         new Dictionary<int, string>(){  {1,"CallIN" }, { 2, "CallIN" } } },
                {3,         new Dictionary<int, string>(){  {1,"ACD-IN DelayRings" }, { 2, "ACD-IN DelayRings" } } },
                {4,         new Dictionary<int, string>(){  {1,"MWE" }, { 2, "MWE" } } },
	            {5,         new Dictionary<int, string>(){  {1,"NT-IN Talk" }, { 2, "NT-IN Talk" } } },
	            {6,         new Dictionary<int, string>(){  {1,"MTE" }, { 2, "MTE" } } },
	            {7,         new Dictionary<int, string>(){  {1,"NT-OUT NoAns" }, { 2, "NT-OUT NoAns" } } },
                {8,         new Dictionary<int, string>(){  {1,"ACD-IN HoldTimeQ" }, { 2, "ACD-IN HoldTimeQ" } } },
                {9,         new Dictionary<int, string>(){  {1,"ACD-IN DiscQ" }, { 2, "ACD-IN DiscQ" } } },
                {10,        new Dictionary<int, string>(){  {1,"ACD-IN Abandon" }, { 2, "ACD-IN Abandon" } } },
	
                {11 ,       new Dictionary<int, string>(){  {1,"ACD-IN Q - No Err" }, { 2, "ACD-IN Q - No Err" } } },
 	            {12,        new Dictionary<int, string>(){  {1,"ACD-IN Q - w Err" }, { 2, "ACD-IN Q - w Err" } } },
 	
	
                //B Band
                {13,        new Dictionary<int, string>(){  {1,"ACD-IN Q (No Err) Abandon" }, {2, "ACD-IN Q (No Err) Abandon"} } },
                {14,        new Dictionary<int, string>(){  {1,"ACD-IN Q (No Err) Disc" }, {2, "ACD-IN Q (No Err) Disc" } } },
 	            {15,        new Dictionary<int, string>(){  {1,"ACD-IN Q (w Err), 0xN" }, {2, "ACD-IN Q (w Err), 0xN" } } },
	            {16,        new Dictionary<int, string>(){  {1,"ACD-IN Q (Abandon)" }, {2, "ACD-IN Q (Abandon)" } } },
	            {17,        new Dictionary<int, string>(){  {1,"ACD-IN Q (Disc)" }, { 2, "ACD-IN Q (Disc)" } } },
	            {18,        new Dictionary<int, string>(){  {1,"ACD-IN Q (HoldTimeQ)" }, { 2, "ACD-IN Q (HoldTimeQ)" } } },
	            {19,        new Dictionary<int, string>(){  {1, "Regular VM Call" },{2,"Regular VM Call"}} },
	            {20,        new Dictionary<int, string>(){  {1,"ACD-IN - NoDelayRings" }, { 2, "ACD-IN - NoDelayRings" } } },
                {21,        new Dictionary<int, string>(){  {1,"ACD-IN - Span2Days" },{ 2, "ACD-IN - Span2Days" } } },

                // A and B Band boundary area
                {22,        new Dictionary<int,string>(){ {1,"SingleEngFAN" }, {2, "SingleEngFAN"} } },
                {23,        new Dictionary<int,string>(){ {1,"doubleEng" }, {2, "doubleEng"} } },

                {24,        new Dictionary<int,string>(){ {1,"ACDInAnsMove" }, {2, "ACDInAnsMove"} } },

                {25,        new Dictionary<int,string>(){ {1,"ACDTransIn" }, {2, "ACDTransIn"} } },


            };
        }
    }
}
