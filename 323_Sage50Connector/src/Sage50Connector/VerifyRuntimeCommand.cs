/*
 * Checks whether this process can use the Sage 50 API: it tests the runtime version, the process
 * bitness and whether the Sage.Peachtree.API assembly loads, then sets the success and description
 * outputs declared by BuildManifest and emits them.
 */
using System;
using System.Reflection;
using System.Text;

namespace Sage50Connector {
    class VerifyRuntimeCommand : IOperation {


        public string BuildManifest() {
            StringBuilder tk_define = new StringBuilder();

            tk_define.Append("<rsb:info  title='VerifyRuntime'                   desc='Verify Sage Provider Runtime Environment'>");
            tk_define.Append("<output name='success'                             desc='It indicates that whether the Sage API is available or not.' />");
            tk_define.Append("<output name='description'                         desc='The description of the failure reason.  It is empty if success is true.' />");
            tk_define.Append("</rsb:info>");

            return tk_define.ToString();

        }

        public void Process(RequestContext xproc) {

            bool success = true;
            StringBuilder description = new StringBuilder();

            // Environment.Version is the CLR version, so any 4.x framework passes this check.
            if (Environment.Version.Major < 4){
                success = false;
                description.Append("The Sage SDK requires .NET 4.0. You are currently using a .NET version that is not supported.");
            }

            // A 64-bit process fails here and skips the assembly probe; messages from several
            // failures are joined with no separator.
            if (Environment.Is64BitProcess){
                success = false;
                description.Append("The driver only supports the 32bit applications.");
            }
            else{
                // Check if there is a component missing related to the Sage.
                Assembly assembly = null;
                try
                {
                    // LoadWithPartialName returns null when no matching assembly is found and can
                    // also throw; both cases report that Sage must be installed, and a thrown
                    // exception's message is appended.
                    assembly = Assembly.LoadWithPartialName("Sage.Peachtree.API");
                    if (assembly == null){
                        success = false;
                        description.Append("Initializing the Sage session failed. Sage must be installed to use this driver.");
                    }
                }
                catch (Exception e)
                {
                    success = false;
                    description.Append("Initializing the Sage session failed. Sage must be installed to use this driver.");
                    description.Append(e.Message);
                }

            }
             
           
            // success is written as the literal text "true" or "false"; description is empty when
            // every check passed.
            xproc.SetConstantParameterString("success", success ? "true" : "false");
            xproc.SetConstantParameterString("description", description.ToString());

            xproc.Output();
        }
    }
}
