/*
 * Wraps one named operation from a script file as an RSBOperation that is also an
 * IScriptOperationHandler. The constructor parses the script and keeps the matching operation;
 * ExecuteScript saves the caller's stores and handler and runs the operation in a child context
 * made by passing this object to context.r; Complete hands an item on to the saved handler.
 * ExecuteScript must run before Complete, which reads the result store, handler and context that
 * ExecuteScript saves.
 */
using System;
using MelmeTro;

namespace CertificateValidation
{
    internal sealed class ScriptFeedOperation : MelmeTro.RSBOperation, IScriptOperationHandler
    {
        private IScriptOperationHandler handler   = null;
        private ScriptContext           context   = null;
        private FieldStore              input     = null;
        private FieldStore              output    = null;
        private FieldStore              result    = null;
        private ScriptOperationDef      operation = null;
        
        public ScriptFeedOperation ()
        {
        }
        
        public ScriptFeedOperation (string scriptPath, string operationName) : this()
        {
            ScriptParser parser;
            parser = new ScriptParser(scriptPath);
            parser.awa = false;
            parser.q();
            if((parser.avx is ScriptDocument))
            {
                int i;
                i = 0;
                while(i < parser.avx.asp.Ug())
                {
                    ScriptOperationDef candidate;
                    candidate = ((ScriptOperationDef)(parser.avx.asp.Ul(i)));
                    // Names are compared exactly and the first operation with a matching aso is
                    // taken.
                    if(candidate.aso.Equals(operationName))
                    {
                        ScriptAttributeSet attributes;
                        attributes = candidate.V();
                        string qualifiedName;
                        qualifiedName = attributes.axm;
                        int dot;
                        // Everything after the last dot in axm is replaced by the operation name,
                        // so "a.b.c" with operation "op" becomes "a.b.op", and "abc" with no dot
                        // becomes "abc.op".
                        dot = qualifiedName.LastIndexOf('.');
                        if((dot != -1))
                        {
                            qualifiedName = CertificateUtils.J(qualifiedName, 0, dot);
                        }
                        attributes.axm = (qualifiedName + ("." + candidate.aso));
                        this.operation = candidate;
                        break;
                    }
                    i = (i + 1);
                }
            }
            // Both a missing name and a parse result that is not a ScriptDocument end here, so a
            // constructed instance always holds an operation.
            if((this.operation == null))
            {
                throw new MelmeTro.RSBException("rsb:script_operation_not_found", ((((("Operation \'" + operationName) + "\' could not be found in ") 
                                + (scriptPath + ".")))));
            }
        }
        
        public void Exec (MelmeTro.RSBContext context)
        {
            // Exec does not run the operation: with an operation set it raises an RSBException,
            // otherwise it returns without doing anything.
            if((this.operation != null))
            {
                throw new MelmeTro.RSBException("rsb:script_operation_execution", "Unable to execute a script based operation. Please report this to support@melmetro.com.");
            }
        }
        
        public void ExecuteScript (ScriptContext context, bool option)
        {
            this.result = context.Hr();
            this.input = context.Hv();
            this.handler = context.Hd();
            this.output = context.Hp();
            this.context = context;
            ScriptContext child;
            child = this.context.r(this, null, null);
            child.ayb = this.context.ayb;
            // The child gets the parent's ScriptContext.R entry and, below, the parent's entry for
            // each name in ayb.amw, all under the same keys.
            child.aye.UM(ScriptContext.R, this.context.aye.Uf(ScriptContext.R));
            int i;
            i = 0;
            while(i < child.ayb.amw.Ug())
            {
                string name;
                name = ((string)(this.context.ayb.amw.UX(i)));
                child.aye.UM(name, this.context.aye.Uf(name));
                i = (i + 1);
            }
            // A null aso leaves child.ayb.U as it was copied from the parent.
            if((this.operation.aso != null))
            {
                child.ayb.U = this.operation.aso;
            }
            child.ayi = this.context.ayi;
            child.ayn.t(this.context.ayn.V());
            FieldStore inputs;
            inputs = child.Ua(ScriptContext.l);
            // The saved input store goes into the child's ScriptContext.l store through UU before
            // the operation runs, so it can be read there.
            inputs.UU(this.input);
            this.operation.i(child);
        }
        
        public void Complete (ScriptContext context, FieldStore item)
        {
            // Clears result with UH(null), then fills it from item with Ud, and passes it to the
            // saved handler together with the saved parent context rather than the context given
            // here.
            this.result.UH(null);
            this.result.Ud(item, false);
            this.handler.Complete(this.context, this.result);
        }
        
        public string Info ()
        {
            string info;
            if((this.operation == null))
            {
                info = "";
            }
            else
            {
                info = this.operation.V().Hp();
            }
            return info;
        }
    }
}
