/*
 * WPF validation rule for an installation folder. It checks in order for blank input, then the
 * path form, then a length limit, then free space on the drive. The disk lookup goes through
 * IHardDriveUtility, which can be injected through the constructor or defaults to
 * HardDriveUtility. The AllowBlank and AllowNetworkPaths flags decide which forms pass.
 */
using DraleLio.Installer.Core.Utilities.SystemCheck;
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DraleLio.Installer.Core.Validators
{
    public class ValidatePath : ValidationRule
    {
        private readonly IHardDriveUtility mHardDriveUtility;

        public bool AllowBlank { get; set; }
        public bool AllowNetworkPaths { get; set; }

        /// <summary>
        /// This lets a caller supply its own IHardDriveUtility for the free-space check at the end
        /// of Validate.
        /// </summary>
        public ValidatePath(IHardDriveUtility aHardDriveUtility)
        {
            this.mHardDriveUtility = aHardDriveUtility;
        }

        public ValidatePath()
            : this(new HardDriveUtility())
        { }

        public override ValidationResult Validate(object aValue, CultureInfo aCultureInfo)
        {
            try
            {
                // Null or empty passes when blank is allowed. Whitespace-only text does not, and
                // it goes on to the format checks.
                if (AllowBlank && string.IsNullOrEmpty(aValue as string))
                {
                    return new ValidationResult(true, null);
                }

                // TrimEnd makes "   " count as empty. A null value skips this check, and
                // Regex.IsMatch(null) below then throws into the general catch.
                if (!AllowBlank && aValue is string && string.IsNullOrEmpty((aValue as string).TrimEnd()))
                {
                    return new ValidationResult(false, "Empty paths are not allowed");
                }

                if (!AllowNetworkPaths)
                {
                    // The text must start with a drive root and hold no double backslash anywhere.
                    // "C:\Apps" passes, but "D:\a\\b" and "\\pc\share" fail.
                    if (!Regex.IsMatch((aValue as string), @"^[A-Za-z]:\\") || (aValue as string).Contains(@"\\"))
                    {
                        return new ValidationResult(false, string.Format("This is not a valid installation path.{0}The path must include the root drive (for example. C:\\...)", System.Environment.NewLine));
                    }
                }
                else
                {
                    // The share pattern is unanchored and needs \\server followed by at least one
                    // \segment with none of /:*?"<>| characters. So "\\pc\folder" passes, while
                    // "\\pc" alone fails.
                    if (!Regex.IsMatch((aValue as string), @"^[A-Za-z]:\\") && !Regex.IsMatch((aValue as string), @"(\\\\[^\/:*?\""<>|]+)(\\[^\/:*?\""<>|]+)+"))
                    {
                        return new ValidationResult(false, string.Format("This is not a valid installation path.{0}The path must include the root drive (for example. C:\\...) or be a valid network share path (for example. \\\\some-pc\\folder)", System.Environment.NewLine));
                    }
                }

                // A path of 255 characters or more is rejected, so at most 254 are allowed.
                if ((aValue as string).Length >= 255)
                {
                    return new ValidationResult(false, "The supplied path is too long.");
                }

                // Share paths starting with \\ skip the disk lookup. A drive path is rejected when
                // its drive reports zero free bytes.
                if (!(aValue as string).StartsWith(@"\\") && mHardDriveUtility.GetDriveInfo(aValue as string).TotalFreeSpace == 0)
                {
                    return new ValidationResult(false, "The specified drive is not a valid local Hard Disk Drive, or it has no free space.");
                }

                return new ValidationResult(true, null);
            }
            catch (DriveNotFoundException aException)
            {
                return new ValidationResult(false, aException.Message);
            }
            catch (Exception aException)
            {
                return new ValidationResult(false, "Exception caught while attempting to validate path: " + aException);
            }
        }
    }
}
