/*
 * Base parameter object for login commands, holding the extension, PIN and remember flag.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public abstract class LoginMethodObject : AgentCommandMethodObject
    {
        public string Extension { get; set; }
        public bool RememberPin { get; set; }
        public string Pin { get; set; }

        public bool TryBlankPin { get; set; }

        protected LoginMethodObject():this(false){    }

        protected LoginMethodObject(bool testingCode) : base(testingCode)
        {
            Pin = null;
            RememberPin = false;
            // Defaults to true, so a first login without a profile PIN silently tries a blank PIN.
            TryBlankPin = true;
        }
    }
}
