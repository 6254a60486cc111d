// Stand-in for SquishIt (MinifierFactory, JavaScriptBundle, JsMinMinifier): minifies JavaScript by
// the JSMin rules: comments go, runs of white space shrink to one space or newline where a token
// boundary needs it, and string and regular expression literals are copied as they are.
using System;
using System.Text;

namespace SquishIt.Framework.Minifiers
{
    public interface IMinifier<T> where T : Base.BundleBase<T>
    {
        string Minify(string content);
    }

    public static class MinifierFactory
    {
        public static TMinifier Get<TBundle, TMinifier>() where TBundle : Base.BundleBase<TBundle> where TMinifier : IMinifier<TBundle>, new()
        {
            return new TMinifier();
        }
    }
}

namespace SquishIt.Framework.Base
{
    public abstract class BundleBase<T> where T : BundleBase<T> { }
}

namespace SquishIt.Framework.JavaScript
{
    public class JavaScriptBundle : Base.BundleBase<JavaScriptBundle> { }
}

namespace SquishIt.Framework.Minifiers.JavaScript
{
    using SquishIt.Framework.JavaScript;

    public class JsMinMinifier : IMinifier<JavaScriptBundle>
    {
        public string Minify(string content) { return new JsMin(content ?? string.Empty).Run(); }
    }

    internal class JsMin
    {
        const int Eof = -1;
        readonly string input;
        readonly StringBuilder output = new StringBuilder();
        int pos, theA, theB, lookahead = Eof;

        public JsMin(string input) { this.input = input; }

        static bool IsAlphanum(int c)
        {
            return c >= 'a' && c <= 'z' || c >= '0' && c <= '9' || c >= 'A' && c <= 'Z' || c == '_' || c == '$' || c == '\\' || c > 126;
        }

        int Get()
        {
            int c = lookahead;
            lookahead = Eof;
            if (c == Eof) c = pos < input.Length ? input[pos++] : Eof;
            if (c >= ' ' || c == '\n' || c == Eof) return c;
            return c == '\r' ? '\n' : ' ';
        }

        int Peek() { lookahead = Get(); return lookahead; }

        int Next()
        {
            int c = Get();
            if (c != '/') return c;
            switch (Peek())
            {
                case '/':
                    while (true) { c = Get(); if (c <= '\n') return c; }
                case '*':
                    Get();
                    while (true)
                    {
                        switch (Get())
                        {
                            case '*': if (Peek() == '/') { Get(); return ' '; } break;
                            case Eof: throw new FormatException("Unterminated comment.");
                        }
                    }
                default:
                    return c;
            }
        }

        void Action(int d)
        {
            if (d <= 1) output.Append((char)theA);
            if (d <= 2)
            {
                theA = theB;
                if (theA == '\'' || theA == '"' || theA == '`')
                {
                    while (true)
                    {
                        output.Append((char)theA);
                        theA = Get();
                        if (theA == theB) break;
                        if (theA == '\\') { output.Append((char)theA); theA = Get(); }
                        if (theA == Eof) throw new FormatException("Unterminated string literal.");
                    }
                }
            }
            if (d <= 3)
            {
                theB = Next();
                if (theB == '/' && "(,=:[!&|?{};\n".IndexOf((char)theA) >= 0)
                {
                    output.Append((char)theA).Append((char)theB);
                    while (true)
                    {
                        theA = Get();
                        if (theA == '[')
                        {
                            while (true)
                            {
                                output.Append((char)theA);
                                theA = Get();
                                if (theA == ']') break;
                                if (theA == '\\') { output.Append((char)theA); theA = Get(); }
                                if (theA == Eof) throw new FormatException("Unterminated set in regular expression literal.");
                            }
                        }
                        else if (theA == '/') break;
                        else if (theA == '\\') { output.Append((char)theA); theA = Get(); }
                        if (theA == Eof) throw new FormatException("Unterminated regular expression literal.");
                        output.Append((char)theA);
                    }
                    theB = Next();
                }
            }
        }

        public string Run()
        {
            theA = '\n';
            Action(3);
            while (theA != Eof)
            {
                switch (theA)
                {
                    case ' ':
                        Action(IsAlphanum(theB) ? 1 : 2);
                        break;
                    case '\n':
                        switch (theB)
                        {
                            case '{': case '[': case '(': case '+': case '-': Action(1); break;
                            case ' ': Action(3); break;
                            default: Action(IsAlphanum(theB) ? 1 : 2); break;
                        }
                        break;
                    default:
                        switch (theB)
                        {
                            case ' ': Action(IsAlphanum(theA) ? 1 : 3); break;
                            case '\n':
                                switch (theA)
                                {
                                    case '}': case ']': case ')': case '+': case '-': case '"': case '\'': case '`': Action(1); break;
                                    default: Action(IsAlphanum(theA) ? 1 : 3); break;
                                }
                                break;
                            default: Action(1); break;
                        }
                        break;
                }
            }
            return output.ToString().TrimStart('\n');
        }
    }
}
