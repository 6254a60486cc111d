/*
 * Options read once by the AppInfo constructor; unset fields fall back to a random GUID generator,
 * the detected platform, or no prefix.
 */
using System;
namespace JalreNo {
    public class AppInfoData {
        public string correlationIdPrefix { get; set; }
        public NamedVersion app { get; set; }
        public NamedVersion platform { get; set; }
        public Func<Guid> idGenerator { get; set; }
        public bool enableAppHeader { get; set; }
    }
}
