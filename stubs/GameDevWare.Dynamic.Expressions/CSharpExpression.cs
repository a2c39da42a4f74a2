// Stand-in for GameDevWare.Dynamic.Expressions (C# Eval): CSharpExpression.Evaluate hands the expression to DynamicExpresso.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DynamicExpresso;

namespace GameDevWare.Dynamic.Expressions
{
    /// <summary>Resolves type names used in expressions (none are needed by the game's formulas).</summary>
    public interface ITypeResolver
    {
    }
}

namespace GameDevWare.Dynamic.Expressions.CSharp
{
    public static class CSharpExpression
    {
        static readonly object gate = new object();
        static readonly Interpreter interpreter = new Interpreter();
        static readonly Regex lambda = new Regex(@"^\s*\(?\s*(?<names>[A-Za-z_]\w*(\s*,\s*[A-Za-z_]\w*)*)?\s*\)?\s*=>(?<body>.*)$", RegexOptions.Singleline);

        /// <summary>Evaluates a C# expression such as "3+4*2" or "5>2&amp;&amp;1<3" to ResultT.</summary>
        public static ResultT Evaluate<ResultT>(string expression, ITypeResolver typeResolver = null)
        {
            // The typeResolver argument is ignored in this stub, unlike C# Eval, which uses it to
            // resolve the type names an expression refers to; here the text goes to one shared
            // DynamicExpresso interpreter.
            return Run<ResultT>(expression, new string[0], new object[0], new Type[0]);
        }

        /// <summary>
        /// Evaluates an expression over three arguments, named arg1Name..arg3Name; a lambda
        /// "(a,b,c) =&gt; a+b-c" takes its parameter names instead, in order.
        /// </summary>
        public static ResultT Evaluate<Arg1T, Arg2T, Arg3T, ResultT>(string expression, Arg1T arg1, Arg2T arg2, Arg3T arg3,
            string arg1Name = "arg1", string arg2Name = "arg2", string arg3Name = "arg3", ITypeResolver typeResolver = null)
        {
            return Run<ResultT>(expression, new[] { arg1Name, arg2Name, arg3Name }, new object[] { arg1, arg2, arg3 },
                new[] { typeof(Arg1T), typeof(Arg2T), typeof(Arg3T) });
        }

        static ResultT Run<ResultT>(string expression, string[] names, object[] values, Type[] types)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            Match m = lambda.Match(expression);
            if (m.Success)
            {
                string[] lambdaNames = m.Groups["names"].Success
                    ? m.Groups["names"].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    : new string[0];
                if (lambdaNames.Length > names.Length)
                {
                    throw new ArgumentException("The lambda takes more parameters than were given: " + expression, "expression");
                }
                names = (string[])names.Clone();
                for (int i = 0; i < lambdaNames.Length; i++)
                {
                    names[i] = lambdaNames[i].Trim();
                }
                expression = m.Groups["body"].Value;
            }
            var parameters = new List<Parameter>();
            for (int i = 0; i < names.Length; i++)
            {
                parameters.Add(new Parameter(names[i], types[i], values[i]));
            }
            lock (gate)
            {
                return interpreter.Eval<ResultT>(expression, parameters.ToArray());
            }
        }
    }
}
