/*
 * A Rel and Href pair set through the constructor, plus an optional Templated flag.
 */
namespace Elderix.RenvoVik.Models
{    
        public class Link
        {
            public Link(string rel, string href)
            {
                this.Rel = rel;
                this.Href = href;
            }
            public string Rel { get; set; }

            public string Href { get; set; }

            /// <summary>
            /// Null leaves Templated unset, which differs from false.
            /// </summary>
            public bool? Templated { get; set; }
        }    
}
