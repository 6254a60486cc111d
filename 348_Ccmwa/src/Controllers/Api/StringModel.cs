/*
 * Holds a single string in a settable String property.
 */
namespace Ccmwa.Controllers.Api
{
    public class StringModel
    {
        public string String { get; set; }
    }
}
