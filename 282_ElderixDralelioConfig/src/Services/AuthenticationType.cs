/*
 * Authentication kinds; Basic comes first, so its value is zero.
 */
using Elderix.DralelioConfig.Models;

namespace Elderix.DralelioConfig.Services
{
    public enum AuthenticationType
    {
        Basic,
        Windows,
        External
    }
}
