using System;

namespace ModelProcessor.CommonSource
{
    public static class OperatorExtensions
    {
        /// <summary>
        /// The symbol of the operator, the same text it is stored as, e.g. "&lt;=".
        /// </summary>
        public static string ToOperatorString(this Operator op)
        {
            return op switch
            {
                Operator.Equal => "=",
                Operator.LessEqual => "<=",
                Operator.Less => "<",
                Operator.Greater => ">",
                Operator.GreaterEqual => ">=",
                Operator.And => "&&",
                Operator.Or => "||",
                Operator.NotEqual => "!=",
                _ => throw new ArgumentOutOfRangeException(nameof(op), op, null),
            };
        }
    }
}
