/*
 * Two file kinds, with AvatarImg as the zero default.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum FileType { AvatarImg, Text }
}
