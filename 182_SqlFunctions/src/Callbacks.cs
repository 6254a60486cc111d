/*
 * Forwards a context, two operand nodes and a mode to lK, with null as the third operand node.
 */
using System.Windows.Forms;
using System.Security;
using System.Transactions;


namespace SqlFunctions {
	internal partial class Callbacks {
		/// <summary>
		/// The cast gives the null the OperandNode type, so overload resolution picks an lK taking
		/// an OperandNode there.
		/// </summary>
		private static void ForwardWithNullTarget(Callbacks.RequestContext context, Callbacks.OperandNode first, Callbacks.OperandNode second, int index, int mode) {lK(context, first, second, (Callbacks.OperandNode) null, mode); }
    }
}
