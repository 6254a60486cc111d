namespace jaltaRen.Log4Net
{
    public static class CsvHelper
    {
        // Separator character to use in logging messages
        public const char MSG_SEPARATOR = 'ƒ';
    }
}
