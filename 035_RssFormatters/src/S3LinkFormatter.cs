/*
 * Builds an s3-scheme link string from four parameters. The bucket becomes a host prefix, the path
 * follows it, and the shared key and access key are appended as query parameters. The attribute
 * value is not used.
 */
using MelmeTro;
using System;

namespace RssFormatters
{
    class S3LinkFormatter : ContextFormatterBase, RSBFormatter
    {
        public String Info()
        {
            String info =
                "<rsb:info title='[ rss:attr | s3link(sharedkey, accesskey, bucket, path) ]' " +
                "desc='Retrieves the link required for S3.'>" +
                "<ns prefix=Miscellaneous    name=http://www.rssbus.com/formatters/misc />" +
                "<input name=sharedkey   desc='The shared key used to access Amazon.' required=true />" +
                "<input name=accesskey   desc='The access key used to access Amazon.' required=true />" +
                "<input name=bucket      desc='The bucket used to access Amazon.' required=true />" +
                "<input name=path        desc='The path within the bucket for your Amazon account.' required=true />" +
                "<output desc='The link required for S3.'/>" +
                "</rsb:info>";

            return info;
        }

        public override String Format(String val, String[] parameters)
        {
            // All four parameters are required. Fewer raises an RSBException coded
            // 'missingparameters' rather than one named after the formatter.
            if (parameters.Length < 4)
            {
                throw new RSBException("missingparameters", "You must provide at least a sharedkey, accesskey, bucket, and path in order to retrieve a link");
            }

            // The positions follow the order in Info: 0 is the shared key, 1 the access key, 2 the
            // bucket and 3 the path. They are concatenated as given.
            String result = "s3://" + parameters[2] + ".s3.amazonaws.com/" + parameters[3] + "?" + "SharedKey=" + parameters[0] + "&AccessKey=" + parameters[1];

            return result;
        }
    }
}
