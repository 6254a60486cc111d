using System;

namespace Ccmwa.Models
{
    /// <summary>
    /// A country as the callback API lists it (CallbackController.GetCountries).
    /// </summary>
    public class CountryResponse
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
    }
}
