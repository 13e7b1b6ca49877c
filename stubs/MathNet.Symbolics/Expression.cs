/*
 * Stand-in for MathNet.Symbolics.Expression (the MathNet.Symbolics library is not served by the
 * package registries here), written from the callers in UHPC Control: an expression parsed by
 * Infix.ParseOrUndefined, either undefined (IsUndefined) or ready to be evaluated by Evaluate
 * against a dictionary of symbol values.
 */
using System;
using System.Collections.Generic;

namespace MathNet.Symbolics
{
    public sealed class Expression
    {
        public static readonly Expression Undefined = new Expression(null);

        private readonly Func<IDictionary<string, FloatingPoint>, double> evaluator;

        internal Expression(Func<IDictionary<string, FloatingPoint>, double> evaluator)
        {
            this.evaluator = evaluator;
        }

        public bool IsUndefined
        {
            get { return evaluator == null; }
        }

        internal double EvaluateReal(IDictionary<string, FloatingPoint> symbols)
        {
            if (evaluator == null)
            {
                throw new InvalidOperationException("The expression is undefined.");
            }
            return evaluator(symbols);
        }
    }
}
