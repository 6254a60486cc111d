/*
 * Declares lookups that take an Xceed grid cell and return an image or a value, plus a string
 * lookup over a typed source.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    public interface IImageCellLookupSource
    {
        System.Drawing.Image GetImageFromCell(global::Xceed.Grid.Cell cell);
    }

    internal interface ICustomCellValueLookup
    {
        object GetCellValue(global::Xceed.Grid.Cell cell);
    }
}

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups
{
    internal interface IStringLookup<in T>
    {
        string Lookup(object sourceId, T source);
    }
}
