using System;
using System.Linq;
using System.Xml;
using jaltaRen.Xml.Utilities.Workflow;
using Xunit;

namespace jaltaRen.Tests.Workflow
{
    /// <summary>
    /// The workflow schema conversion as the backup restorer's transformers call it: load the stored
    /// XAML, bring it to the current version with GetLatest, write it back.
    /// </summary>
    public class WorkflowXmlConversionTests
    {
        private const string Mrwab = "clr-namespace:Elderix.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities";
        private const string Mrwaid = "clr-namespace:Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;assembly=jaltaRen.Routing.Workflow.Activities";

        private const string Callflow6X =
            "<TelephonyCallflow xmlns=\"clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow\"" +
            " xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" x:Name=\"MainMenu\" WorkflowName=\"Main menu\"" +
            " WorkflowID=\"6f1c2a9e-0d3b-4c55-9a11-2b7e5d0c4f10\" Type=\"Voice\" EnableValidationRule=\"True\">" +
            "<ActivityMenu xmlns=\"clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities\" ID=\"0c7d5a51-9f0e-4d7b-8f0a-3f1d2e4b6a70\"" +
            " x:Name=\"Menu1\" FriendlyName=\"Choose\" InBetweenDigitDelay=\"2000\" Timeout=\"5000\" Attempts=\"3\" BargeEnabled=\"True\" PromptType=\"Unknown\" />" +
            "</TelephonyCallflow>";

        private const string Canvas7XWithLostBookmark =
            "<Activity xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"" +
            " xmlns:prwab=\"clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities\" x:Class=\"Main\">" +
            "<x:Members><x:Property Name=\"MediaRecord\" Type=\"InArgument(prwcm:IMediaRecord)\" /></x:Members>" +
            "<prwab:WorkflowCanvas ID=\"6f1c2a9e-0d3b-4c55-9a11-2b7e5d0c4f10\" SystemName=\"Main\" DisplayName=\"Main\" Type=\"Voice\" EnableValidationRule=\"True\"" +
            " Bookmark=\"{x:Reference __ReferenceID9}\" /></Activity>";

        private const string Callflow6XCollectDigits =
            "<TelephonyCallflow xmlns=\"clr-namespace:jaltaRen.Ivr.Workflow.Activities.Telephony;Assembly=jaltaRen.Ivr.Workflow\"" +
            " xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" x:Name=\"Collect\" WorkflowName=\"Collect\"" +
            " WorkflowID=\"6f1c2a9e-0d3b-4c55-9a11-2b7e5d0c4f10\" Type=\"Voice\" EnableValidationRule=\"True\">" +
            "<ActivityCollectDigits xmlns=\"clr-namespace:jaltaRen.Ivr.Workflow.Activities;Assembly=jaltaRen.Ivr.Workflow.Activities\" ID=\"2a4e8c51-7b3d-4f09-a1c2-5d6e7f8091a2\"" +
            " x:Name=\"Digits1\" FriendlyName=\"Account\" Attempts=\"3\" />" +
            "</TelephonyCallflow>";

        private const string Canvas7XWithOverflow =
            "<Activity xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"" +
            " xmlns:prwab=\"clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities\"" +
            " xmlns:prwais=\"clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities\" x:Class=\"Main\">" +
            "<x:Members><x:Property Name=\"MediaRecord\" Type=\"InArgument(prwcm:IMediaRecord)\" /></x:Members>" +
            "<prwab:WorkflowCanvas ID=\"6f1c2a9e-0d3b-4c55-9a11-2b7e5d0c4f10\" SystemName=\"Main\" DisplayName=\"Main\" Type=\"Voice\" EnableValidationRule=\"True\" Bookmark=\"{x:Null}\">" +
            "<prwab:WorkflowCanvas.Activities><prwais:OverflowActivity ID=\"3b5f9d62-8c4e-4a1a-b2d3-6e7f8091a2b3\" SystemName=\"Overflow1\"" +
            " DisplayName=\"To overflow\" Bookmark=\"{x:Null}\" /></prwab:WorkflowCanvas.Activities></prwab:WorkflowCanvas></Activity>";

        [Fact]
        public void A_6X_callflow_with_a_menu_stage_comes_out_as_a_current_workflow()
        {
            var source = WorkflowXmlServices.LoadFromXML(Callflow6X);
            Assert.Equal(new Version(6, 0, 2, 3), WorkflowXmlServices.GetVersion(source));

            var latest = WorkflowXmlServices.LoadFromXML(WorkflowXmlServices.GetXML(WorkflowXmlServices.GetLatest(source)));

            Assert.Equal(WorkflowXmlServices.Versions.Current, WorkflowXmlServices.GetVersion(latest));
            Assert.Equal("Activity", latest.DocumentElement.LocalName);
            var canvas = latest.DocumentElement.ChildNodes.OfType<XmlElement>().Single(e => e.LocalName == "WorkflowCanvas");
            Assert.Equal(Mrwab, canvas.NamespaceURI);
            Assert.Equal("6f1c2a9e-0d3b-4c55-9a11-2b7e5d0c4f10", canvas.GetAttribute("ID"));
            Assert.Equal("MainMenu", canvas.GetAttribute("SystemName"));
            Assert.Equal("Main menu", canvas.GetAttribute("DisplayName"));

            var menu = (XmlElement)latest.GetElementsByTagName("MenuActivity", Mrwaid)[0];
            Assert.Equal("Menu1", menu.GetAttribute("SystemName"));
            Assert.Equal("Choose", menu.GetAttribute("DisplayName"));
            Assert.Equal("00:00:05", menu.GetAttribute("NoDigitTimeout"));
            Assert.Equal("00:00:02", menu.GetAttribute("MultiDigitDelay"));
            // A 6.X menu without digit branches gets the any-digit branch template.
            var branches = menu.ChildNodes.OfType<XmlElement>().Single(e => e.LocalName == "MenuActivity.ChildBranches");
            Assert.Equal("BranchPattern", branches.ChildNodes.OfType<XmlElement>().Single().LocalName);
        }

        [Fact]
        public void A_6X_collect_digits_stage_without_a_timeout_keeps_the_10_second_default()
        {
            var source = WorkflowXmlServices.LoadFromXML(Callflow6XCollectDigits);

            var latest = WorkflowXmlServices.LoadFromXML(WorkflowXmlServices.GetXML(WorkflowXmlServices.GetLatest(source)));

            var collect = latest.GetElementsByTagName("*").OfType<XmlElement>().Single(e => e.LocalName == "CollectDigitsActivity");
            Assert.Equal("00:00:10", collect.GetAttribute("NoDigitTimeout"));
        }

        [Fact]
        public void A_7X_overflow_stage_keeps_its_names_in_the_current_workflow()
        {
            var source = WorkflowXmlServices.LoadFromXML(Canvas7XWithOverflow);

            var latest = WorkflowXmlServices.LoadFromXML(WorkflowXmlServices.GetXML(WorkflowXmlServices.GetLatest(source)));

            var overflow = latest.GetElementsByTagName("*").OfType<XmlElement>().Single(e => e.LocalName == "OverflowActivity");
            Assert.Equal("3b5f9d62-8c4e-4a1a-b2d3-6e7f8091a2b3", overflow.GetAttribute("ID"));
            Assert.Equal("Overflow1", overflow.GetAttribute("SystemName"));
            Assert.Equal("To overflow", overflow.GetAttribute("DisplayName"));
        }

        [Fact]
        public void A_bookmark_reference_to_no_element_fails_the_conversion()
        {
            var source = WorkflowXmlServices.LoadFromXML(Canvas7XWithLostBookmark);

            var error = Assert.Throws<AggregateException>(() => WorkflowXmlServices.GetLatest(source));

            var inner = Assert.IsType<NullReferenceException>(error.InnerException);
            Assert.Contains("'__ReferenceID9' on Bookmark", inner.Message);
        }
    }
}
