/*
 * Builds LINQ expression predicates step by step. Begin gives a constant seed, and And/Or join two
 * one-parameter lambdas with AndAlso/OrElse, rewriting the right lambda's parameter to the left
 * one's so the result is a single lambda expression tree with one parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure.DirectorySearch
{
    public static class PredicateExtensions
    {
        /// <summary>
        /// The constant returned here is discarded by the first And/Or, so
        /// Begin&lt;T&gt;(true).And(x =&gt; x.Active) yields x =&gt; x.Active itself.
        /// </summary>
        public static Expression<Func<T, bool>> Begin<T>(bool value = false)
        {
            if (value)
            {
                return parameter => true;
            }
            return parameter => false;
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return left.CombineLambdas(right, ExpressionType.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            return left.CombineLambdas(right, ExpressionType.OrElse);
        }

        private static Expression<Func<T, bool>> CombineLambdas<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, ExpressionType expressionType)
        {
            // Any left lambda with a constant body, not only a Begin seed, is replaced by right
            // unchanged.
            if (IsExpressionBodyConstant(left))
            {
                return right;
            }

            var paramExpr = left.Parameters[0];
            var visitor = new SubstituteParameterVisitor();
            // Maps right's parameter onto left's. Without this, the body would use a parameter the
            // new lambda does not declare, and compiling it would fail.
            visitor.Sub[right.Parameters[0]] = paramExpr;
            var body = Expression.MakeBinary(expressionType, left.Body, visitor.Visit(right.Body));
            var lambdaResult = Expression.Lambda<Func<T, bool>>(body, paramExpr);
            return lambdaResult;
        }

        private static bool IsExpressionBodyConstant<T>(Expression<Func<T, bool>> left)
        {
            return left.Body.NodeType == ExpressionType.Constant;
        }

        internal class SubstituteParameterVisitor : ExpressionVisitor
        {
            public Dictionary<Expression, Expression> Sub = new Dictionary<Expression, Expression>();

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Expression newValue;
                // Lookup matches parameter nodes by reference, and nodes not in the map, such as
                // nested lambda parameters, pass through unchanged.
                if (!Sub.TryGetValue(node, out newValue))
                {
                    return node;
                }
                return newValue;
            }
        }
    }
}
