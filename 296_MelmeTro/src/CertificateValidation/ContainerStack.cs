/*
 * Keeps the parser's open container kinds (2 for an object, 3 for an array, as JsonMarkupParser
 * pushes them) as ints in an ObjectList; Pop takes its value from Peek before removing an entry,
 * and the parser treats a Depth of zero as all containers closed.
 */
using System.Data.Common;
using System.Security;

namespace CertificateValidation
{
    internal sealed class ContainerStack
    {
        // markup state stack
        private ObjectList items=null;

        public ContainerStack()
        {
            this.items=new ObjectList();
        }

        public void Reset()
        {
            this.items.Clear();

            return;
        }

        public void Push(int value)
        {
            this.items.Add(value);

            return;
        }

        public int Pop()
        {
           // Read before the removal, so Pop returns the same value Peek would have given.
           int top=this.Peek();

            this.items.dZ(this.items.t()-1);

            int result=top;

            return result;
        }

        public int Peek()
        {
           int top=(int)this.items.q();

            return top;
        }

        public int Depth()
        {
           int count=this.items.t();

            return count;
        }
    }
}
