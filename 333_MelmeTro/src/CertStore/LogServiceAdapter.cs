/*
 * Adapts the RSBLogService interface to the context's logger: each level and message goes to
 * context.asx.B along with context.asl.t, or an empty string when that is null. Both LogError
 * overloads log at level error, and the exception overload passes only the exception's Message.
 */
using System;
using MelmeTro;
namespace CertStore{
    internal sealed class LogServiceAdapter : MelmeTro.RSBLogService {
        private ItemStore context;
        public LogServiceAdapter(ItemStore context) {
            this.context = context;
        }
        public void LogError(System.Exception ex) {
            Log("error", ex.Message);
        }
        public void LogError(string message) {
            Log("error", message);
        }
        public void Log(string level, string message) {
            this.context.asx.B(this.context.asl.t == null ? "" : this.context.asl.t, level, message);
        }
    }
}
