/*
 * A SerializationBinder that maps the type and assembly names recorded in serialized data to the
 * names under which those types now load. BindToType applies a fixed sequence of string rewrites
 * to the type name and the assembly name, noting whether any rewrite applied. Only then does it
 * resolve the result with Type.GetType; otherwise it returns null, which leaves binding to the
 * formatter's default. Any assembly name containing a comma counts as rewritten, so fully
 * qualified names always go through Type.GetType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
namespace jaltaRen.WinForms.Monitors
{
    public class WinMonitorBinder : SerializationBinder
    {
        /// <summary>
        /// Short assembly names whose types now load from ContactCenterClient. The list is also
        /// searched inside mscorlib generic type names to find embedded type arguments.
        /// </summary>
        private static readonly List<string> mRedirectedAssemblyNames = new List<string>() 
        {"jaltaRen.Alarms.Client", "jaltaRen.Alarms.Common", "jaltaRen.ApplicationBlockExtensions.UIProcess", 
            "jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime", "jaltaRen.WinForms.Monitors.AuditorControl", 
            "jaltaRen.BAL.Client.Configuration","CallControlClient", 
            "jaltaRen.WinForms.Controls.DataStreamControl", "jaltaRen.Graphics", "Headsets.GN8120",
             "jaltaRen.WinForms.Monitors.Marquee", "jaltaRen.BAL.MessageDefinition","jaltaRen.Client.MitaiCallControl", "OfficeCommunicatorInterop", "jaltaRen.Realtime.Client",
            "jaltaRen.WinForms.SoftPhone", "jaltaRen.WinForms", "jaltaRen.WinForms.CustomControls.Xceed", 
            "jaltaRen.WinForms.Wizards", "SolnoVan"};

        public override Type BindToType(string aAssemblyName, string aTypeName)
        {
            bool lIsRedirected = false;

            // These types move to the executing assembly. Note that Replace changes every
            // occurrence of "Chat" in the name, not just the namespace segment.
            if (aTypeName.StartsWith("jaltaRen.WinForms.Chat.NetworkMonitor"))
            {
                aAssemblyName = Assembly.GetExecutingAssembly().FullName;
                aTypeName = aTypeName.Replace("Chat", "Monitors");
                lIsRedirected = true;
            }

            if (aTypeName.StartsWith("jaltaRen.WinForms.Monitors.FilterPerformanceVariable"))
            {
                aTypeName = aTypeName.Replace("jaltaRen.WinForms.Monitors.FilterPerformanceVariable", "jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable");
                lIsRedirected = true;
            }

            if (aTypeName.StartsWith("jaltaRen.WinForms.Monitors.eComparer"))
            {
                aTypeName = aTypeName.Replace("jaltaRen.WinForms.Monitors.eComparer", "jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType");
                lIsRedirected = true;
            }

            if (aTypeName.StartsWith("jaltaRen.WinForms.Monitors.eDateTimePortion"))
            {
                // The "+" in the target name marks a type nested inside FilterPerformanceVariable.
                aTypeName = aTypeName.Replace("jaltaRen.WinForms.Monitors.eDateTimePortion", "jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable+eDateTimePortion");
                lIsRedirected = true;
            }

            // After this rename, the assembly-name rules below map the name on to
            // jaltaRen.Configuration.
            if (aAssemblyName.Contains("EnterpriseServices.Common"))
            {
                aAssemblyName = "jaltaRen.EnterpriseServices";
                lIsRedirected = true;
            }

            if (aTypeName.StartsWith("jaltaRen.EnterpriseServices.Configuration"))
            {
                aTypeName = aTypeName.Replace("jaltaRen.EnterpriseServices", "jaltaRen.Configuration.EnterpriseServices");
                lIsRedirected = true;
            }

            if (aTypeName.Contains("eXAxisIntervalType"))
            {
                // Unnesting this enum does not by itself mark the name as rewritten.
                aTypeName = aTypeName.Replace("QueueByPeriodChartMonitorState+", string.Empty);
            }

            string lAssemblyName = aAssemblyName;
            // Strips version, culture and key, so "jaltaRen.WinForms, Version=...,
            // Culture=neutral" becomes "jaltaRen.WinForms".
            if (aAssemblyName.IndexOf(",") > 0)
            {
                lAssemblyName = aAssemblyName.Substring(0, aAssemblyName.IndexOf(","));
                lIsRedirected = true;
            }

            // The exact match is checked first, so "jaltaRen.Common" is never caught by the
            // broader rules that follow.
            if (lAssemblyName == "jaltaRen.Common")
            {
                lAssemblyName = "jaltaRen.Framework.Common";
                lIsRedirected = true;
            }
            else if (lAssemblyName.Contains("jaltaRen.WinForms") || mRedirectedAssemblyNames.Contains(lAssemblyName))
            {
                // Any assembly whose name contains "jaltaRen.WinForms", plus every listed name,
                // maps to ContactCenterClient.
                lAssemblyName = "ContactCenterClient";
                lIsRedirected = true;
            }
            else if (lAssemblyName.Contains("jaltaRen.EnterpriseServices"))
            {
                // For example, "jaltaRen.EnterpriseServices.Common, Version=..." first became
                // "jaltaRen.EnterpriseServices" above, and ends up here as
                // "jaltaRen.Configuration".
                lAssemblyName = "jaltaRen.Configuration";
                lIsRedirected = true;
            }

            string lFixedTypeName = aTypeName;
            // Generic mscorlib types carry their type arguments with full assembly names. For
            // example, "List`1[[X.Foo, jaltaRen.WinForms, Version=..., PublicKeyToken=null]]"
            // becomes "List`1[[X.Foo, ContactCenterClient]]". The lazy match stops at the first
            // PublicKeyToken=null.
            if (aAssemblyName.Contains("mscorlib") && mRedirectedAssemblyNames.FindIndex(aEntry => aTypeName.Contains(aEntry)) != -1)
            {
                lFixedTypeName = System.Text.RegularExpressions.Regex.Replace(lFixedTypeName, @",\s(jaltaRen\.WinForms|SolnoVan).*?PublicKeyToken=null", ", " + "ContactCenterClient", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }

            if (lFixedTypeName.Contains("RelationPath"))
            {
                // The three relation types in these checks all map onto the same stub type; only
                // the namespace-qualified name is replaced.
                lFixedTypeName = lFixedTypeName.Replace("jaltaRen.WinForms.CustomControls.RelationPath", "jaltaRen.WinForm_Applications.ClientShell.Winforms.SerializationStub");
            }
            if (lFixedTypeName.Contains("RelationItem"))
            {
                lFixedTypeName = lFixedTypeName.Replace("jaltaRen.WinForms.CustomControls.RelationItem", "jaltaRen.WinForm_Applications.ClientShell.Winforms.SerializationStub");
            }
            if (lFixedTypeName.Contains("ERelationType"))
            {
                lFixedTypeName = lFixedTypeName.Replace("jaltaRen.WinForms.CustomControls.ERelationType", "jaltaRen.WinForm_Applications.ClientShell.Winforms.SerializationStub");
            }

            Type lType = null;
            if (lIsRedirected)
                lType = Type.GetType(string.Format("{0}, {1}", lFixedTypeName, lAssemblyName));
            return lType;
        }
    }

}
