/*
 * Internal contract for elements that produce their own text block XAML string.
 */
namespace Ignite.Extensibility.UI
{
    internal interface ISearchTextElement
    {
        string PrepareTextBlockXaml();
    }
}
