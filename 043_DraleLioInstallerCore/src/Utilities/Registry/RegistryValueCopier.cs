/*
 * Copies one registry value from a source key to a destination key, both addressed by full paths
 * that include the hive, through the static Microsoft.Win32.Registry helpers. The static
 * CopyRegistryValue runs its checks in a fixed order: mandatory arguments, recognised optional
 * flags, the Lync version gate, then presence of the source value and of the destination key, and
 * only after all of these does it write. The instance method feeds the four path properties and
 * OptionalArguments into that same static path. The argument dictionary serves both as the
 * whitelist for validation and as the source of the help text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using jaltaRen.BAL.Settings;


namespace DraleLio.Installer.Core.Utilities.Registry
{
    /// <summary>
    /// Provides functionality to copy a registry value found in [originKeyFullPath] with [originValueName] as its name,
    /// to the destination in [destinationKeyFullPath] with [destinationValueName] as its name.
    /// </summary>
    internal class RegistryValueCopier
    {
        /// <summary>
        /// Flag names are matched exactly and case-sensitively against the dictionary keys and the
        /// argument list.
        /// </summary>
        public const string ArgumentNameForForceCreateDestinationKey = "/createdestination";
        public const string ArgumentNameForHelp = "/?";
        public const string ArgumentNameForCopyIfLyncOnly = "/lync";

        /// <summary>
        /// Must name the hive in full, e.g. HKEY_LOCAL_MACHINE\Software\MyCompanyKey\, as the help
        /// text shows; the destination path follows the same rule.
        /// </summary>
        public string
            OriginKeyFullPath { get; set; }

        public string OriginValueName { get; set; }

        public string DestinationKeyFullPath { get; set; }
        
        public string DestinationValueName { get; set; }

        public IEnumerable<string> OptionalArguments { get; set; }

        /// <summary>
        /// Lists all possible arguments that can be passed to this class, and their descriptions.
        /// </summary>
        public static readonly Dictionary<string, string> OptionalArgumentsAndTheirDescriptions =
            new Dictionary<string, string>()
                {
                    { ArgumentNameForForceCreateDestinationKey, "Force create destination: tries to create destination key if it doesn't exist"},
                    { ArgumentNameForHelp, "Help menu: prints help instructions"}, 
                    { ArgumentNameForCopyIfLyncOnly, "(Elderix specific): Only copy value if current version is 5.10(which tells us it's Contact Center For Lync)"},
                };

        /// <summary>
        /// Each nested exception marks one refusal reason, so callers can tell a missing source
        /// value, a missing destination key and a wrong product version apart.
        /// </summary>
        public class OriginValueNotFoundException : Exception
        {
            public OriginValueNotFoundException() { }
            public OriginValueNotFoundException(string message) : base(message) { }
        }

        public class DestinationKeyNotFoundException : Exception
        {
            public DestinationKeyNotFoundException() { }
            public DestinationKeyNotFoundException(string message) : base(message) { }
        }

        public class CcForLyncIsNotInstalledException : Exception
        {
            public CcForLyncIsNotInstalledException() { }
            public CcForLyncIsNotInstalledException(string message) : base(message) { }
        }

        /// <summary>
        /// Copies a registry value.
        /// </summary>
        /// <param name="originKeyFullPath">The registry key that has the original value.</param>
        /// <param name="originValueName">The original registry value.</param>
        /// <param name="destinationKeyFullPath">The registry key where we wish to copy the value to.</param>
        /// <param name="destinationValueName">The destination registry value.</param>
        /// <param name="optionalArguments"></param>
        public static void CopyRegistryValue(string originKeyFullPath, string originValueName, string destinationKeyFullPath, string destinationValueName, params string[] optionalArguments)
        {
            // Argument checks run before any registry access, so an empty name or an unknown flag
            // fails without reading or writing anything.
            CheckIfMandatoryArgumentsAreValidAndThrow(originKeyFullPath, originValueName, destinationKeyFullPath, destinationValueName);
            CheckIfOptionalArgumentsValidAndThrow(optionalArguments);

            // The Lync gate runs only when the /lync flag is present, and it comes before the
            // registry reads.
            if (optionalArguments != null && optionalArguments.Contains(ArgumentNameForCopyIfLyncOnly)
                && !CheckIfCurrentVersionIsCcForLync())
            {
                throw new CcForLyncIsNotInstalledException(
                    "CC for Lync argument is provided but the current version is not a CC for Lync(it needs to be 5.10.x.x)");
            }

            // GetValue returns null when the key is absent and the supplied default when only the
            // value is absent, so both cases count as missing; a stored string equal to the
            // default text is treated as missing too.
            Object originValue = Microsoft.Win32.Registry.GetValue(originKeyFullPath, originValueName, "IT'S MISSING!!");
            var originValueThatEqualsNull = (originValue == null || (originValue as string) == "IT'S MISSING!!");
            // Because the default is an empty string, a destination key that lacks this value
            // still counts as existing; only a missing key yields null.
            var destinationKeyExists = (Microsoft.Win32.Registry.GetValue(destinationKeyFullPath, destinationValueName, string.Empty) != null);

            if (originValueThatEqualsNull)
            {
                throw new OriginValueNotFoundException(
					"The original value does not exist, nothing to copy.");
            }

            // Throws when the key is missing and /createdestination is not among the supplied
            // flags; when the flag is given, the write proceeds and SetValue creates the key.
            if (!destinationKeyExists &&
                optionalArguments != null && optionalArguments.Contains(ArgumentNameForForceCreateDestinationKey) == false)
            {
                throw new DestinationKeyNotFoundException(
					"Destination key doesn't exist and force create destination key is not enabled.");
            }

             // SetValue infers the registry kind from the runtime type of the value read, e.g. an
             // int is written as a DWORD and a string as a string value.
             Microsoft.Win32.Registry.SetValue(destinationKeyFullPath, destinationValueName, originValue);
            
        }

        private static bool CheckIfCurrentVersionIsCcForLync()
        {
            string productVersion = String.Empty;
            
            try
            {
                productVersion = SettingsCommonWrapper.ProductVersion;
                if (SettingsCommonWrapper.ProductVersion == "0.0.0.0")
                {
                    productVersion = SettingsCommonWrapper.ServerVersion;
                }
            }
            catch {
                productVersion = SettingsCommonWrapper.ServerVersion;
            }

            return productVersion.StartsWith("5.10");
        }


        /// <summary>
        /// Checks the four names in order and reports only the first null or empty one, naming it
        /// as the exception's parameter.
        /// </summary>
        private static void CheckIfMandatoryArgumentsAreValidAndThrow(string originKeyFullPath, string originValueName, string destinationKeyFullPath, string destinationValueName)
        {
            if (string.IsNullOrEmpty(originKeyFullPath))
            {
                throw new ArgumentException("Empty argument!", "originKeyFullPath");
            }
            else if (string.IsNullOrEmpty(originValueName))
            {
                throw new ArgumentException("Empty argument!", "originValueName");
            }
            else if (string.IsNullOrEmpty(destinationKeyFullPath))
            {
                throw new ArgumentException("Empty argument!", "destinationKeyFullPath");
            }
            else if (string.IsNullOrEmpty(destinationValueName))
            {
                throw new ArgumentException("Empty argument!", "destinationValueName");
            }
        }

        /// <summary>
        /// An unknown flag raises ArgumentException whose parameter name is the offending flag
        /// itself; an empty or null list passes.
        /// </summary>
        public static void CheckIfOptionalArgumentsValidAndThrow(IEnumerable<string> optionalArguments)
        {
            if (optionalArguments != null && optionalArguments.Any())
            {
                foreach(string optionalArgument in optionalArguments)
                {
                    if (OptionalArgumentsAndTheirDescriptions.ContainsKey(optionalArgument) == false)
                    {
                        throw new ArgumentException("Invalid optional argument!", optionalArgument);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the registry value.
        /// Arguments are passed in as parameters to this instance.
        /// Arguments do not get passed in via constructor because arguments are optional, and we wish to be able to pass in an undetermined amount of arguments in the future.
        /// </summary>
        public void CopyRegistryValue()
        {
            // Converts OptionalArguments to an array so the instance form shares the static
            // method's params signature and its checks.
            CopyRegistryValue(OriginKeyFullPath, OriginValueName, DestinationKeyFullPath, DestinationValueName, OptionalArguments.ToArray());
        }

        /// <summary>
        /// Builds the help lines in display order: the command shape, an example using the running
        /// executable's friendly name, then one "flag - description" line per dictionary entry.
        /// </summary>
        public static IEnumerable<string> GetCommandLineHelpInstructions()
        {
            List<string> helpInstructions = new List<string>();
            helpInstructions.Add("\n");

            helpInstructions.Add("Command Structure:");
            helpInstructions.Add(AppDomain.CurrentDomain.FriendlyName + " [OriginKeyFullPath] [OriginValueName] [DestinationKeyFullPath] [DestinationValueName] [Arguments]");
            helpInstructions.Add("NOTE: \n[OriginKeyFullPath] and [DestinationKeyFullPath] must also specify a HIVE.");
            helpInstructions.Add("\n");

            helpInstructions.Add("Example:");
            helpInstructions.Add(AppDomain.CurrentDomain.FriendlyName + @" HKEY_LOCAL_MACHINE\Software\MyCompanyKey\ CompanyName HKEY_LOCAL_MACHINE\Software\OtherCompanyKey\ OtherCompanyName");
            helpInstructions.Add("\n");

            helpInstructions.Add("Arguments:");
            helpInstructions.AddRange(OptionalArgumentsAndTheirDescriptions.Select(
                argumentAndItsDescription => argumentAndItsDescription.Key + " - " + argumentAndItsDescription.Value));

            return helpInstructions;
        }
    }
}
