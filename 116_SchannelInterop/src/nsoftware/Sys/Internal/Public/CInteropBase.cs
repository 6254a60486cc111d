/*
 * The finalizer calls the virtual Dispose, so an override runs on explicit disposal and on
 * finalization.
 */
using System;
namespace nsoftware.Sys.Internal.Public {
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CInteropBase : IDisposable {
		~CInteropBase() {
			Dispose();
		}
		public virtual void Dispose() {
		}
		protected static bool IsWin9x = (Environment.OSVersion.Platform != PlatformID.Win32NT);
	}
}
