/*
 * Builds HTML link and script tag templates and a base path, relative or absolute as chosen once
 * from the UseRelativeUrls setting. Each tag is a composite format string: {0} is left for the
 * asset path and, with nocache, {1} for the separator before a v= random hash, for a caller to
 * fill with String.Format.
 */
using System;
using Ccmwa.Services;

namespace Ccmwa.Infrastructure
{
  public class TagFormater : ITagFormater
  {
    #region [Fields]

    bool useRelativePaths = true;

    private readonly IApplicationSettings mAppSettings;

    #endregion

    #region [CTOR(s)]

    public TagFormater(IApplicationSettings appSettings)
    {
      mAppSettings = appSettings;
      // Read only here, so a later change to the setting doesn't affect this instance.
      useRelativePaths = mAppSettings.UseRelativeUrls;
    }

    #endregion [CTOR(s)]

    #region [ Private Methods ]

    private string getAbsoluteCssLink(bool nocache)
    {
      // Doubled braces survive as literal {0} and {1}. With nocache and base B, the href becomes
      // B{0}{1}v=<hash>, and each call draws a new hash.
      return $@"<link href=""{Http.GetAbsoluteApplicationBase()}{{0}}{(nocache ? $"{{1}}v={jaltaRen.Ccmwa.Utilities.GetRandomHash()}" : "")}"" rel=""stylesheet"" />";
    }

    private string getAbsoluteJsScript(bool nocache)
    {
      return $@"<script src=""{Http.GetAbsoluteApplicationBase()}{{0}}{(nocache ? $"{{1}}v={jaltaRen.Ccmwa.Utilities.GetRandomHash()}" : "")}""></script>";
    }

    private string getRelativeCssLink(bool nocache)
    {
      return $@"<link href=""{{0}}{(nocache ? $"{{1}}v={jaltaRen.Ccmwa.Utilities.GetRandomHash()}" : "")}"" rel=""stylesheet"" />";
    }

    private string getRelativeJsScript(bool nocache)
    {
      return $@"<script src=""{{0}}{(nocache ? $"{{1}}v={jaltaRen.Ccmwa.Utilities.GetRandomHash()}" : "")}""></script>";
    }

    #endregion [Private Methods]

    #region [ITagFormater implementation]

    public string getCssLink()
    {
      return getCssLink(false);
    }

    public string getCssLink(bool nocache)
    {
      string linkTag = (useRelativePaths) ? getRelativeCssLink(nocache) : getAbsoluteCssLink(nocache);

      return linkTag;
    }

    public string getJsScript()
    {
      return getJsScript(false);
    }

    public string getJsScript(bool nocache)
    {
      string scriptTag = (useRelativePaths) ? getRelativeJsScript(nocache) : getAbsoluteJsScript(nocache);

      return scriptTag;
    }

    public String getBasePath()
    {
      // Empty in relative mode, so prefixing it leaves paths unchanged.
      return (useRelativePaths) ? String.Empty : Http.GetAbsoluteApplicationBase();
    }

    #endregion [ITagFormater implementation]

  }
}
