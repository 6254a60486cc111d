#region Using
using System;
#endregion

namespace jaltaRen.Math.Expression
{
    public enum TokenType
    {
        TT_OPERATOR,
        TT_OPERAND
    }

    [Flags]
    public enum ExpressionType
    {
        /// <summary>
        /// These are bit flags, so types combine by OR. For example, arithmetic with comparison is
        /// 1 | 2 = 3.
        /// </summary>
        ET_ARITHMETIC = (1 << 0), // 1
        ET_COMPARISON = (1 << 1), // 2
        ET_LOGICAL = (1 << 2), // 4
    }

    public interface ILogicalOperations
    {
        IOperand OR(IOperand rhs);
        IOperand AND(IOperand rhs);
    }

    public interface IOperator
    {
        /// <summary>
        /// Both operands are passed together, so binary evaluation order is decided by the caller.
        /// </summary>
        IOperand Eval(IOperand lhs, IOperand rhs);
    }
}
