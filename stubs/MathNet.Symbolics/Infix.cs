/*
 * Stand-in for MathNet.Symbolics.Infix (the MathNet.Symbolics library is not served by the
 * package registries here), written from the callers in UHPC Control: HelperMethods.TryParseStringExpression
 * parses a protocol step's value with ParseOrUndefined and evaluates it with the channel's custom
 * variables. Grammar (recursive descent):
 *   sum     = product { ("+" | "-") product }
 *   product = unary { ("*" | "/") unary }
 *   unary   = ("+" | "-") unary | power
 *   power   = atom [ "^" unary ]                 (right-associative: 2^3^2 = 2^9)
 *   atom    = number | name | name "(" sum { "," sum } ")" | "(" sum ")"
 * Numbers use "." as decimal point and may carry an exponent (1e-3). A name is looked up in the
 * symbol dictionary at evaluation, except pi and e when the dictionary has no such name. Functions:
 * abs, sqrt, exp, ln, log (base 10, or log(base, x)), lg, sin, cos, tan, cot, sec, csc, asin, acos,
 * atan, sinh, cosh, tanh. Text that does not parse gives Expression.Undefined, never an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MathNet.Symbolics
{
    public static class Infix
    {
        public static Expression ParseOrUndefined(string infix)
        {
            if (string.IsNullOrWhiteSpace(infix))
            {
                return Expression.Undefined;
            }
            try
            {
                // Unlike MathNet.Symbolics, whose parsed Expression is an automatically simplified
                // tree (so "x - x" is already 0 there and needs no x when evaluated), this stub
                // turns the text straight into a closure with no simplification. Every name in the
                // text is therefore looked up at evaluation, and a name missing from the
                // dictionary throws even where its terms would cancel.
                return new Expression(new Parser(infix).ParseAll());
            }
            catch (FormatException)
            {
                return Expression.Undefined;
            }
        }

        private sealed class Parser
        {
            private static readonly Dictionary<string, Func<double, double>> Functions = new Dictionary<string, Func<double, double>>
            {
                { "abs", Math.Abs },
                { "sqrt", Math.Sqrt },
                { "exp", Math.Exp },
                { "ln", Math.Log },
                { "log", Math.Log10 },
                { "lg", Math.Log10 },
                { "sin", Math.Sin },
                { "cos", Math.Cos },
                { "tan", Math.Tan },
                { "cot", x => 1.0 / Math.Tan(x) },
                { "sec", x => 1.0 / Math.Cos(x) },
                { "csc", x => 1.0 / Math.Sin(x) },
                { "asin", Math.Asin },
                { "acos", Math.Acos },
                { "atan", Math.Atan },
                { "sinh", Math.Sinh },
                { "cosh", Math.Cosh },
                { "tanh", Math.Tanh },
            };

            private readonly string text;
            private int position;

            public Parser(string text)
            {
                this.text = text;
            }

            public Func<IDictionary<string, FloatingPoint>, double> ParseAll()
            {
                var sum = ParseSum();
                SkipSpaces();
                if (position < text.Length)
                {
                    throw new FormatException("Unexpected '" + text[position] + "' at " + position);
                }
                return sum;
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParseSum()
            {
                return ParseChain(ParseProduct, '+', (a, b) => a + b, '-', (a, b) => a - b);
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParseProduct()
            {
                return ParseChain(ParseUnary, '*', (a, b) => a * b, '/', (a, b) => a / b);
            }

            // operand { (op1 | op2) operand }, left-associative
            private Func<IDictionary<string, FloatingPoint>, double> ParseChain(Func<Func<IDictionary<string, FloatingPoint>, double>> operand,
                char op1, Func<double, double, double> f1, char op2, Func<double, double, double> f2)
            {
                var left = operand();
                while (true)
                {
                    Func<double, double, double> f;
                    if (Accept(op1))
                    {
                        f = f1;
                    }
                    else if (Accept(op2))
                    {
                        f = f2;
                    }
                    else
                    {
                        return left;
                    }
                    var l = left; var r = operand();
                    left = s => f(l(s), r(s));
                }
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParseUnary()
            {
                if (Accept('-'))
                {
                    var operand = ParseUnary();
                    return s => -operand(s);
                }
                if (Accept('+'))
                {
                    return ParseUnary();
                }
                return ParsePower();
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParsePower()
            {
                var baseValue = ParseAtom();
                if (Accept('^'))
                {
                    var exponent = ParseUnary();
                    return s => Math.Pow(baseValue(s), exponent(s));
                }
                return baseValue;
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParseAtom()
            {
                SkipSpaces();
                if (position >= text.Length)
                {
                    throw new FormatException("Unexpected end of expression");
                }
                char c = text[position];
                if (Accept('('))
                {
                    var inner = ParseSum();
                    Expect(')');
                    return inner;
                }
                if (char.IsDigit(c) || c == '.')
                {
                    double value = ParseNumber();
                    return s => value;
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int start = position;
                    while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_'))
                    {
                        position++;
                    }
                    string name = text.Substring(start, position - start);
                    if (Accept('('))
                    {
                        return ParseCall(name);
                    }
                    return s => LookUp(s, name);
                }
                throw new FormatException("Unexpected '" + c + "' at " + position);
            }

            private Func<IDictionary<string, FloatingPoint>, double> ParseCall(string name)
            {
                var arguments = new List<Func<IDictionary<string, FloatingPoint>, double>> { ParseSum() };
                while (Accept(','))
                {
                    arguments.Add(ParseSum());
                }
                Expect(')');

                if (name == "log" && arguments.Count == 2)
                {
                    var b = arguments[0]; var x = arguments[1];
                    return s => Math.Log(x(s), b(s));
                }
                Func<double, double> function;
                if (arguments.Count != 1 || !Functions.TryGetValue(name, out function))
                {
                    throw new FormatException("Unknown function " + name + " with " + arguments.Count + " argument(s)");
                }
                var argument = arguments[0];
                return s => function(argument(s));
            }

            private static double LookUp(IDictionary<string, FloatingPoint> symbols, string name)
            {
                FloatingPoint value;
                if (symbols.TryGetValue(name, out value))
                {
                    return value.RealValue;
                }
                if (name == "pi")
                {
                    return Math.PI;
                }
                if (name == "e")
                {
                    return Math.E;
                }
                throw new KeyNotFoundException("Failed to find symbol " + name);
            }

            private double ParseNumber()
            {
                int start = position;
                while (position < text.Length && char.IsDigit(text[position]))
                {
                    position++;
                }
                if (position < text.Length && text[position] == '.')
                {
                    position++;
                    while (position < text.Length && char.IsDigit(text[position]))
                    {
                        position++;
                    }
                }
                // an exponent part only when digits follow the e
                if (position < text.Length && (text[position] == 'e' || text[position] == 'E'))
                {
                    int exponentStart = position + 1;
                    if (exponentStart < text.Length && (text[exponentStart] == '+' || text[exponentStart] == '-'))
                    {
                        exponentStart++;
                    }
                    if (exponentStart < text.Length && char.IsDigit(text[exponentStart]))
                    {
                        position = exponentStart;
                        while (position < text.Length && char.IsDigit(text[position]))
                        {
                            position++;
                        }
                    }
                }
                double value;
                if (!double.TryParse(text.Substring(start, position - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    throw new FormatException("Bad number at " + start);
                }
                return value;
            }

            private void SkipSpaces()
            {
                while (position < text.Length && char.IsWhiteSpace(text[position]))
                {
                    position++;
                }
            }

            private bool Accept(char c)
            {
                SkipSpaces();
                if (position < text.Length && text[position] == c)
                {
                    position++;
                    return true;
                }
                return false;
            }

            private void Expect(char c)
            {
                if (!Accept(c))
                {
                    throw new FormatException("Expected '" + c + "' at " + position);
                }
            }
        }
    }
}
