/*
 * Declares one required input, connectionid, in its info markup, and Exec passes that input's
 * value from the context to ConnectionCloser.W.
 */
using System;
using MelmeTro;

namespace RssFormatters {

    internal class CloseConnectionOperation: MelmeTro.RSBOperation {
	    public string Info() {
		    String info = "<rsb:info desc='Close the alive http connections.'><input name='connectionid' desc='The connection id.' required='true' /></rsb:info>";
		    return info;
	    }

        public void Exec(MelmeTro.RSBContext rsbContext) {
            ConnectionCloser.W(rsbContext.GetInput("connectionid"));
        }
    }
}
