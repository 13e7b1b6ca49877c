/*
 * Stand-in for MathNet.Symbolics.Evaluate (the MathNet.Symbolics library is not served by the
 * package registries here), written from the callers in UHPC Control, which call
 * Evaluate.Evaluate(symbols, expression) and read RealValue of the result. A symbol missing from
 * the dictionary, or a result that is not a real number, raises an exception, as the library does.
 */
using System;
using System.Collections.Generic;

namespace MathNet.Symbolics
{
    // C# does not let a class declare a member of its own name, which the library's
    // Evaluate.Evaluate is; the method is declared here and reached through the derived class.
    public abstract class EvaluateModule
    {
        protected EvaluateModule()
        {
        }

        public static FloatingPoint Evaluate(IDictionary<string, FloatingPoint> symbols, Expression expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException(nameof(expression));
            }
            double value = expression.EvaluateReal(symbols ?? new Dictionary<string, FloatingPoint>());
            if (double.IsNaN(value))
            {
                throw new ArgumentException("Value not convertible to a real number.");
            }
            return FloatingPoint.NewReal(value);
        }
    }

    public sealed class Evaluate : EvaluateModule
    {
        private Evaluate()
        {
        }
    }
}
