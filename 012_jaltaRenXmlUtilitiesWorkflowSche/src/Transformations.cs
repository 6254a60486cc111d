/*
 * Provides factory helpers that build value transforms of the form (old text, context) -> new
 * text. Each keeps an input that parses as the target type, re-formatted, and otherwise falls back
 * to a default. Two further delegates copy child nodes, and PassThroughNodes has the same delegate
 * shape as the transforms in Constants8X.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    static class Transformations
    {
        public static Func<string, XmlConversionContext, string> PassThroughValueOrDefault(string defaultValue)
        {
            return (old, context) =>
            {
                // Only null or "" fall back to the default; whitespace such as " " is kept as
                // given.
                if (!String.IsNullOrEmpty(old))
                    return old;
                else
                    return defaultValue;
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughValueOrDefault(Func<string> defaultValue)
        {
            return (old, context) =>
            {
                if (!String.IsNullOrEmpty(old))
                    return old;
                else
                    return defaultValue();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughGuid(Func<XmlConversionContext, Guid> generator)
        {
            return (old, context) =>
            {
                Guid guid;
                // Parsed input is re-emitted in the default hyphenated form, so "{ABC...}" with
                // braces loses them and becomes lowercase.
                if (Guid.TryParse(old, out guid))
                    return guid.ToString();
                else
                    return generator(context).ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughGuid(Guid defaultValue)
        {
            return (old, context) =>
            {
                Guid guid;
                if (Guid.TryParse(old, out guid))
                    return guid.ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughInt(int defaultValue)
        {
            return (old, context) =>
            {
                int num;
                // Re-formatting normalises the text, so "007" becomes "7". Text outside the int
                // range fails TryParse and gets the default.
                if (Int32.TryParse(old, out num))
                    return num.ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughInt(int defaultValue, Func<int, int> transform)
        {
            return (old, context) =>
            {
                int num;
                if (Int32.TryParse(old, out num))
                    return transform(num).ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughTimeSpan(TimeSpan defaultValue)
        {
            return (old, context) =>
            {
                TimeSpan ts;
                // A bare integer parses as days, so "5" becomes "5.00:00:00".
                if (TimeSpan.TryParse(old, out ts))
                    return ts.ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> IntSecondsToTimeSpan(TimeSpan defaultValue)
        {
            return (old, context) =>
            {
                int num;
                if (Int32.TryParse(old, out num))
                    return TimeSpan.FromSeconds(num).ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> IntToTimeSpan(TimeSpan defaultValue, Func<int, TimeSpan> transform)
        {
            return (old, context) =>
            {
                int num;
                if (Int32.TryParse(old, out num))
                    return transform(num).ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughBool(bool defaultValue)
        {
            return (old, context) =>
            {
                bool test;
                // Parsing ignores case, so "TRUE" is written back as "True".
                if (Boolean.TryParse(old, out test))
                    return test.ToString();
                else
                    return defaultValue.ToString();
            };
        }
        public static Func<string, XmlConversionContext, string> PassThroughValue = (old, context) =>
        {
            // Returns the input unchanged, null included.
            return old;
        };
        public static Func<XmlNode, XmlConversionContext, XmlNode> PassThroughNode = (old, context) =>
        {
            if (old == null || !old.HasChildNodes)
                return null;

            // Only the first child is cloned, even if it is whitespace or a text node. The clone
            // keeps the old node's document as owner.
            var clone = old.FirstChild.CloneNode(true);

            return clone;
        };
        public static Func<XmlNode, XmlNode, XmlConversionContext, object> PassThroughNodes = (oldNode, newNode, context) =>
        {
            if (oldNode == null || !oldNode.HasChildNodes)
                return new List<XmlNode>();

            // Cloning the whole node first leaves the original's children in place. The returned
            // sequence is lazy over the clone's live child list, and its nodes are not imported
            // into the current document.
            var clone = oldNode.CloneNode(true);

            return clone.ChildNodes.OfType<XmlNode>();
        };
    }
}
