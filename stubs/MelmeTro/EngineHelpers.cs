// Stand-in for small named helpers of the feed-scripting engine (served by no registry), as 136's and
// 359's fragments call them: the engine's keyed map (359 LookupTable's named groups), the base of
// 136's pair holder, which keeps the two objects it is given, and the error an operation throws on a
// value it can't take (136 ExtendedPropertyType.Parse); the script feed's info and operation list
// that 296's FeedDescriptor creates (nothing reads them), and the SQL statement base and dialect that
// 296's RawStatement derives from and formats with (its own text, whatever the dialect). Only the
// members called.
using System;
using System.Collections.Generic;

namespace Lookups
{
    public class TypeMap<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}

namespace App.Pairs
{
    public abstract class PairBase
    {
        protected readonly object First;
        protected readonly object Second;

        protected PairBase(object first, object second) { First = first; Second = second; }
    }

    [Serializable]
    public class OperationException : Exception
    {
        public OperationException(string message) : base(message) { }
    }
}

namespace MelmeTro
{
    public class ScriptInfo
    {
    }

    public class ValueList
    {
    }
}

namespace CertificateValidation
{
    public abstract class Statement
    {
        public abstract string Format(SqlDialect dialect);
    }

    public class SqlDialect
    {
    }
}
