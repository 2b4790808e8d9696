/*
 * Binds a typed value to one node of an XML document chosen by an XPath. A read selects the node
 * and turns its text into T. It uses ReadConverter when set; otherwise it has built-in handling
 * for List<string>, List<int> and List<decimal>, and uses the type's TypeConverter for anything
 * else. A write follows the mirror path through WriteConverter or the same cases, and may save the
 * document. Both directions keep base.Value and, while CacheEnabled, a cached copy in step, so
 * once a value is cached, later reads skip the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

internal sealed class XmlBoundValue<T> : ValueBase<T>
{
    public readonly XmlDocumentSource Document;
    public readonly string XPath;
    public bool AutoFlush;
    public bool SaveOnChange;
    public Func<XmlNode, T> ReadConverter;
    public Func<T, XmlNode, bool> WriteConverter;
    private T cachedValue;
    /// <summary>
    /// Every read or write sets this while CacheEnabled, and nothing clears it. A change made to
    /// the document by other means is therefore not seen until the setter runs or CacheEnabled is
    /// turned off.
    /// </summary>
    private bool hasCachedValue;
    public bool CacheEnabled = true;
    /// <summary>
    /// This is the element name given to each item when a List&lt;string&gt; is written. Reads take
    /// every child node, whatever its name.
    /// </summary>
    public string ChildElementName = TextTables.Lookup(1481948329);

    public XmlBoundValue(XmlDocumentSource document, string xpath)
    {
        Document = document;
        XPath = xpath;
    }

    public XmlBoundValue(XmlDocumentSource document, string xpath, string childElementName)
    {
        Document = document;
        XPath = xpath;
        ChildElementName = childElementName;
    }

    public override T Value
    {
        get
        {
            if (CacheEnabled && hasCachedValue)
                return cachedValue;

            // When no node matches, base.Value stays as it was, whether that is the last value or
            // default(T), and that stale value is still cached below.
            XmlNode node = Document.SelectNode(XPath);
            if (node != null)
            {
                // A ReadConverter is used even when the node's text is empty; all the built-in
                // cases skip empty text and leave base.Value unchanged.
                if (ReadConverter != null)
                {
                    base.Value = ReadConverter(node);
                }
                else if (!string.IsNullOrEmpty(node.InnerText))
                {
                    if (typeof(T) == typeof(List<string>))
                    {
                        var items = new List<string>();
                        // Every child node is read, including text or comment nodes, so mixed
                        // content adds extra entries.
                        foreach (XmlNode child in node.ChildNodes)
                            items.Add(child.InnerText);
                        base.Value = (T)(object)items;
                    }
                    else if (typeof(T) == typeof(List<int>))
                    {
                        var numbers = new List<int>();
                        foreach (string part in node.InnerText.Split(','))
                        {
                            // Parsing stops at the first part that fails and keeps the numbers
                            // before it. For example, "1,2,x,4" gives [1, 2]. Parsing uses the
                            // current culture, and surrounding spaces are allowed.
                            if (!int.TryParse(part, out int number))
                                break;
                            numbers.Add(number);
                        }
                        base.Value = (T)(object)numbers;
                    }
                    else if (typeof(T) == typeof(List<decimal>))
                    {
                        var numbers = new List<decimal>();
                        // Parts are parsed with the invariant culture. As with the int case,
                        // reading stops at the first part that fails.
                        foreach (string part in Regex.Split(node.InnerText, TextTables.Lookup(718545227)))
                        {
                            if (!decimal.TryParse(part, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
                                break;
                            numbers.Add(number);
                        }
                        base.Value = (T)(object)numbers;
                    }
                    else
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                        // If T has no conversion from string, the value stays unchanged.
                        if (converter.CanConvertFrom(typeof(string)))
                            base.Value = (T)converter.ConvertFromString(node.InnerText);
                    }
                }
            }

            if (CacheEnabled)
            {
                cachedValue = base.Value;
                hasCachedValue = true;
            }
            return base.Value;
        }
        set
        {
            // The flush runs first, even when the equality check below then skips the write.
            if (AutoFlush)
                Document.Flush();

            // A value type equal to the current base.Value returns here with no write, no save and
            // no cache update. Reference types, including all three list types, are always
            // written.
            if (typeof(T).IsValueType && Equals(base.Value, value))
                return;

            XmlNode node = Document.GetOrCreateNode(XPath);
            if (WriteConverter != null)
            {
                // The document is saved only when the converter reports a change and SaveOnChange
                // is set.
                if (WriteConverter(value, node) && SaveOnChange)
                    Document.Save();
            }
            else if (typeof(T) == typeof(List<string>))
            {
                var items = (List<string>)(object)value;
                // RemoveAll clears the node's children and attributes before the items are
                // written. A null list clears the node and then throws in the loop.
                node.RemoveAll();
                foreach (string item in items)
                    Document.CreateChild(node, ChildElementName, true).InnerText = item;
                if (SaveOnChange)
                    Document.Save();
            }
            else if (typeof(T) == typeof(List<int>))
            {
                var numbers = (List<int>)(object)value;
                string text = string.Empty;
                foreach (int number in numbers)
                {
                    // For example, [3, 5] becomes "3", followed by the looked-up separator, then
                    // "5". An empty list writes empty text.
                    text += text == string.Empty
                        ? number.ToString(CultureInfo.InvariantCulture)
                        : TextTables.Lookup(1897796537) + number.ToString();
                }
                node.InnerText = text;
                if (SaveOnChange)
                    Document.Save();
            }
            else if (typeof(T) == typeof(List<decimal>))
            {
                var numbers = (List<decimal>)(object)value;
                string text = string.Empty;
                foreach (decimal number in numbers)
                {
                    // Both the first number and every later number use the invariant culture, so
                    // the text reads back through the decimal branch of the getter.
                    text += text == string.Empty
                        ? number.ToString(CultureInfo.InvariantCulture)
                        : TextTables.Lookup(314347769) + number.ToString(CultureInfo.InvariantCulture);
                }
                node.InnerText = text;
                if (SaveOnChange)
                    Document.Save();
            }
            else
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                if (converter.CanConvertTo(typeof(string)))
                {
                    string text = converter.ConvertToString(value);
                    // A null string from the converter leaves the node untouched and skips the
                    // save.
                    if (text != null)
                    {
                        node.InnerText = text;
                        if (SaveOnChange)
                            Document.Save();
                    }
                }
            }

            // The cache and base.Value take the new value even when the branches above wrote
            // nothing to the node.
            if (CacheEnabled)
            {
                cachedValue = value;
                hasCachedValue = true;
            }
            base.Value = value;
        }
    }
}
