/*
 * Optional query settings for skip, skip token, top, filter, search and expand; each is null when
 * unset.
 */
namespace JalreNo {
    public class Odata {
        public int? Skip { get; set; }
        public string SkipToken { get; set; }
        public int? Top { get; set; }
        public string Filter { get; set; }
        public string Search { get; set; }
        public string Expand { get; set; }
  }
}
