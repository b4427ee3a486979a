// Stand-in for Microsoft.XmlDiffPatch: a small comparison of two XML documents under the options that
// ExtensionMethods.XMLfilesIdentical sets (child order, whitespace, processing instructions and comments).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.XmlDiffPatch
{
    /// <summary>
    /// The library's enum has further flags (IgnoreNamespaces, IgnorePrefixes, IgnoreXmlDecl,
    /// IgnoreDtd), which this stub lacks, so only these four options exist here.
    /// </summary>
    [Flags]
    public enum XmlDiffOptions
    {
        None = 0,
        IgnoreChildOrder = 1,
        IgnoreComments = 2,
        IgnorePI = 4,
        IgnoreWhitespace = 8
    }

    public partial class XmlDiff
    {
        public XmlDiffOptions Options { get; set; }

        // True when both documents are the same under Options. The writer gets a short report:
        // <xmldiff identical="..."> with, when they differ, the top-level nodes found in only one
        // of the two documents.
        public bool Compare(XmlReader sourceReader, XmlReader changedReader, XmlWriter diffgramWriter)
        {
            XDocument source = XDocument.Load(sourceReader, LoadOptions.PreserveWhitespace);
            XDocument changed = XDocument.Load(changedReader, LoadOptions.PreserveWhitespace);
            bool identical = Canonical(source) == Canonical(changed);
            // The library writes an XDL diffgram of edit operations that XmlPatch can apply, while
            // this stub writes only the identical flag and the top-level children left unmatched.
            diffgramWriter.WriteStartElement("xmldiff");
            diffgramWriter.WriteAttributeString("identical", identical ? "true" : "false");
            if (!identical)
            {
                XContainer sourceRoot = source.Root != null && changed.Root != null && source.Root.Name == changed.Root.Name ? (XContainer)source.Root : source;
                XContainer changedRoot = sourceRoot == source ? (XContainer)changed : changed.Root;
                List<string> changedChildren = Children(changedRoot).Select(Canonical).ToList();
                foreach (XNode node in Children(sourceRoot))
                {
                    if (!changedChildren.Remove(Canonical(node)))
                    {
                        WriteDifference(diffgramWriter, "onlyInSource", node);
                    }
                }
                List<string> sourceChildren = Children(sourceRoot).Select(Canonical).ToList();
                foreach (XNode node in Children(changedRoot))
                {
                    if (!sourceChildren.Remove(Canonical(node)))
                    {
                        WriteDifference(diffgramWriter, "onlyInChanged", node);
                    }
                }
            }
            diffgramWriter.WriteEndElement();
            diffgramWriter.Flush();
            return identical;
        }

        private static void WriteDifference(XmlWriter writer, string kind, XNode node)
        {
            writer.WriteStartElement(kind);
            node.WriteTo(writer);
            writer.WriteEndElement();
        }

        // The child nodes that count under Options, with neighbouring text joined into one node.
        private IEnumerable<XNode> Children(XContainer container)
        {
            var result = new List<XNode>();
            foreach (XNode node in container.Nodes())
            {
                if (node is XComment && Options.HasFlag(XmlDiffOptions.IgnoreComments)
                    || node is XProcessingInstruction && Options.HasFlag(XmlDiffOptions.IgnorePI)
                    || node is XDocumentType)
                {
                    continue;
                }
                if (node is XText text)
                {
                    if (result.LastOrDefault() is XText previous)
                    {
                        result[result.Count - 1] = new XText(previous.Value + text.Value);
                        continue;
                    }
                    result.Add(new XText(text.Value));
                    continue;
                }
                result.Add(node);
            }
            if (Options.HasFlag(XmlDiffOptions.IgnoreWhitespace))
            {
                result.RemoveAll(node => node is XText text && string.IsNullOrWhiteSpace(text.Value));
            }
            return result;
        }

        private string Text(string value)
        {
            if (!Options.HasFlag(XmlDiffOptions.IgnoreWhitespace))
            {
                return value;
            }
            return string.Join(" ", value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        // One string per node that is equal for two nodes exactly when they match under Options.
        private string Canonical(XNode node)
        {
            switch (node)
            {
                case XText text:
                    return "T" + Quote(Text(text.Value));
                case XComment comment:
                    return "C" + Quote(comment.Value);
                case XProcessingInstruction pi:
                    return "P" + Quote(pi.Target) + Quote(pi.Data);
                case XElement element:
                    var builder = new StringBuilder("E").Append(Quote(element.Name.ToString()));
                    foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration).OrderBy(a => a.Name.ToString(), StringComparer.Ordinal))
                    {
                        builder.Append('@').Append(Quote(attribute.Name.ToString())).Append(Quote(Text(attribute.Value)));
                    }
                    return builder.Append(ChildrenCanonical(element)).ToString();
                default:
                    return "D" + ChildrenCanonical((XContainer)node);
            }
        }

        private string ChildrenCanonical(XContainer container)
        {
            IEnumerable<string> children = Children(container).Select(Canonical);
            if (Options.HasFlag(XmlDiffOptions.IgnoreChildOrder))
            {
                children = children.OrderBy(child => child, StringComparer.Ordinal);
            }
            return "(" + string.Concat(children) + ")";
        }

        private static string Quote(string value)
        {
            return value.Length + ":" + value;
        }
    }
}
