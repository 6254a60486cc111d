/*
 * Declares the pieces of an expression evaluator. Tokens are either operators or operands, and
 * expression kinds are bit flags. Every operation takes a right-hand operand and returns a new
 * operand, so each result can itself be used as the next input.
 */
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

    /// <summary>
    /// StringCompare combines bits 2 and 4 into 6, so test a value with a bitwise check, not plain
    /// equality with one flag.
    /// </summary>
    [Flags]
    public enum ExpressionType
    {
        ET_ARITHMETIC = (1 << 0), // 1
        ET_COMPARISON = (1 << 1), // 2
        ET_LOGICAL = (1 << 2), // 4
        // string comparisons: compared and joined, never split on arithmetic signs
        StringCompare = ET_COMPARISON | ET_LOGICAL,
    }

    /// <summary>
    /// A named value on the evaluation stack.
    /// </summary>
    public interface IOperand
    {
        string Name { get; }
        object Value { get; }
    }

    public interface IArithmeticOperations
    {
        IOperand Plus(IOperand rhs);
        IOperand Minus(IOperand rhs);
        IOperand Multiply(IOperand rhs);
        IOperand Divide(IOperand rhs);
        IOperand Modulo(IOperand rhs);
    }

    public interface IComparisonOperations
    {
        IOperand EqualTo(IOperand rhs);
        IOperand NotEqualTo(IOperand rhs);
        IOperand LessThan(IOperand rhs);
        IOperand LessThanOrEqualTo(IOperand rhs);
        IOperand GreaterThan(IOperand rhs);
        IOperand GreaterThanOrEqualTo(IOperand rhs);
        IOperand Contains(IOperand rhs);
        IOperand StartsWith(IOperand rhs);
        /// <summary>
        /// Length takes a right-hand operand like the other operations, which keeps every signature
        /// the same.
        /// </summary>
        IOperand Length(IOperand rhs);
    }

    public interface ILogicalOperations
    {
        IOperand OR(IOperand rhs);
        IOperand AND(IOperand rhs);
    }

    public interface IOperator
    {
        IOperand Eval(IOperand lhs, IOperand rhs);
    }
}
