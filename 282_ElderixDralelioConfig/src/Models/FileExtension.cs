/*
 * Image file extensions; Jpg and Jpeg are separate values.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum FileExtension { Jpg, Jpeg, Png, Gif, Bmp }
}
