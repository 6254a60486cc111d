/*
 * Upper-case HTTP verb strings. The class shares its name with System.Net.Http.HttpMethod, so a
 * file importing both must qualify it.
 */
namespace CloudLinkProxy.Models;

public static class HttpMethod
{
    public const string Get = "GET";
    public const string Post = "POST";
    public const string Put = "PUT";
    public const string Patch = "PATCH";
    public const string Delete = "DELETE";
}
