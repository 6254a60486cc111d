/*
 * Helpers that make a fresh GUID string as an invite code and read the Gravatar whitelist from
 * application settings.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Ccmwa.Infrastructure;
using Ccmwa.Services;

namespace Ccmwa.Infrastructure
{
  internal static class RandomUtils
  {

    public static string NextInviteCode()
    {
      return Guid.NewGuid().ToString();
    }

    /// <summary>
    /// Splits the setting on '|'; an entry that isn't an absolute URI makes the Uri constructor
    /// throw.
    /// </summary>
    public static List<Uri> GetGravatarWhiteList()
    {
      return new ApplicationSettings().GravatarWhitelist.Split('|').Select(s => new Uri(s)).ToList();
    }
  }
}
