namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// An observer of one media view model (the folder contents that show it). The media view model
    /// keeps its observers and tells by them whether anything still watches it.
    /// </summary>
    public interface IMediaViewModelObserver
    {
    }
}
