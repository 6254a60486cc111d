using System;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using jaltaRen.Validation.Validators;
using Xunit;

namespace jaltaRen.Tests.Validation
{
    /// <summary>
    /// The health check's plug-in validators (316's Validators.dll), loaded by 066's
    /// ValidatorPluginLoader and fed records through the distributor, as the engine does.
    /// </summary>
    public class HealthCheckValidatorTests
    {
        static readonly string TestFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        static SmdrRecord Smdr(DateTime generated, string calling = "2001", string called = "3005")
        {
            return new SmdrRecord("smdr") { IsParsedSuccessfully = true, Day = generated.Day, RecordGeneratedTime = generated, CallingParty = calling, CalledParty = called, ThirdParty = "" };
        }

        [Fact]
        public void PluginLoaderRunsTheValidatorsOfValidatorsDllOverTheRecordsAndReportsEachOutcome()
        {
            var site = DSYourSite.CreateDralelioYourSite();
            var node = site.Create3300MediaServer("ms1");
            node.IPAddress = "127.0.0.1";
            site.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Single().HasACDHotDesking = false;
            var context = new Context { YourSiteConfig = site, Distributor = new RecordDistributor() };
            var reporter = new SimpleListHoldingReporter();
            var source = new ValidatorPluginLoader(TestFolder);

            source.Load(context, reporter);
            foreach (var validator in source)
                context.Distributor.AddListener(validator);
            foreach (var validator in source)
                validator.Start();
            var attendant = Smdr(new DateTime(2026, 3, 14, 10, 0, 0), calling: "Reception");
            context.Distributor.HandleSmdrRecord(node.NodeID, attendant);
            foreach (var validator in source)
                validator.Finish();

            Assert.Contains(source, v => v.Name == "Attendant Name in Smdr Validator");
            Assert.Equal(source.Count, source.TypeCount);
            var error = Assert.Single(reporter.Results, r => r.ResultType == ValidationResultType.Error);
            Assert.Equal("1 SMDR nodes have Attendant Name set", error.Text);
            Assert.Same(attendant, error.AdditionalDetails.Single().AssociatedRecords.Single());
            Assert.Contains(reporter.Results, r => r.TestLabel == "System Clock Validator" && r.Text == "No problems found");
        }

        [Fact]
        public void ClockValidatorReportsAnSmdrTimeRollbackBeyondOneSecondOnItsNode()
        {
            var site = DSYourSite.CreateDralelioYourSite();
            var node = site.Create3300MediaServer("ms1");
            var reporter = new SimpleListHoldingReporter();
            var clock = new ClockValidator { Context = new Context { YourSiteConfig = site }, Reporter = reporter };
            var first = Smdr(new DateTime(2026, 3, 14, 10, 0, 5));
            var late = Smdr(new DateTime(2026, 3, 14, 10, 0, 4, 500));
            var rolledBack = Smdr(new DateTime(2026, 3, 14, 10, 0, 0));

            clock.Start();
            clock.HandleSmdrRecord(node.NodeID, first);
            clock.HandleSmdrRecord(node.NodeID, late);
            clock.HandleSmdrRecord(node.NodeID, rolledBack);
            clock.HandleSmdrRecord(node.NodeID + 1, Smdr(new DateTime(2026, 3, 14, 9, 0, 0)));
            clock.Finish();

            var result = Assert.Single(reporter.Results);
            Assert.Equal(ValidationResultType.Error, result.ResultType);
            Assert.Equal("1 SMDR record time rollback error found on media " + node.NodeID, result.Text);
            Assert.Equal(new jaltaRen.Validation.HealthCheckValidator.Engine.Record[] { late, rolledBack }, result.AdditionalDetails.Single().AssociatedRecords);
        }

        [Fact]
        public void CosValidatorMatchesEveryAgentThatOneSmdrRecordNames()
        {
            var site = DSYourSite.CreateDralelioYourSite();
            var node = site.Create3300MediaServer("ms1");
            site.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Single().HasACDHotDesking = true;
            var reporter = new SimpleListHoldingReporter();
            var cos = new COSSettingsValidator { Context = new Context { YourSiteConfig = site }, Reporter = reporter };

            cos.Start();
            cos.HandleAcdRecord(node.NodeID, new AcdRecord("acd") { Type = AcdRecord.RecordType.AcdAgentAnswerAcd, Agent = "2001" });
            cos.HandleAcdRecord(node.NodeID, new AcdRecord("acd") { Type = AcdRecord.RecordType.AcdAgentAnswerAcd, Agent = "3005" });
            cos.HandleSmdrRecord(node.NodeID, Smdr(new DateTime(2026, 3, 14, 10, 0, 0), calling: "2001", called: "3005"));
            cos.Finish();

            var result = Assert.Single(reporter.Results);
            Assert.Equal("No problems found", result.Text);
        }

        [Fact]
        public void PluginLoaderRefusesAValidatorsDllThatIsNoAssembly()
        {
            var folder = Path.Combine(Path.GetTempPath(), "validators-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Validators.dll"), "not an assembly");
            try
            {
                var error = Assert.Throws<BadImageFormatException>(() => new ValidatorPluginLoader(folder).Load(new Context(), new SimpleListHoldingReporter()));
                Assert.StartsWith("Unable to load validators from " + folder, error.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AssemblyLoaderLoadsTheValidatorsOfADllNamedRelativeToTheCurrentFolder()
        {
            string current = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(TestFolder);
            try
            {
                var source = new AssemblyLoader { AssemblyName = "Validators.dll" };
                source.Load(new Context { YourSiteConfig = DSYourSite.CreateDralelioYourSite() }, new SimpleListHoldingReporter());

                Assert.Contains(source, v => v.Name == "Attendant Name in Smdr Validator");
            }
            finally
            {
                Directory.SetCurrentDirectory(current);
            }
        }

        [Fact]
        public void SummarizeEngineIsAtNoPercentBeforeItKnowsHowManyRecordsItHas()
        {
            // built without its constructor, which opens its log and reads ClickOnce versions (not in Mono)
            var engine = (SummarizeValidationEngine)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SummarizeValidationEngine));

            Assert.Equal(0, engine.PercentCompleted);
        }
    }
}
