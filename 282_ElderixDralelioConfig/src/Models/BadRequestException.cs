/*
 * Exception type that passes an optional message through to the base Exception; it adds no data of
 * its own.
 */
using System;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    public class BadRequestException : Exception
    {
        public BadRequestException()
        {
        }

        public BadRequestException(string message)
             : base(message)
        {
        }
    }
}
