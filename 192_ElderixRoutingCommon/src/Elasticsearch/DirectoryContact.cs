/*
 * Adds a directory contact type to the contact fields of its base class.
 */
using System;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class DirectoryContact : Contact
    {
        public DirectoryContactType Type { get; set; }
    }
}
