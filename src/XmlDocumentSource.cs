/*
 * Backs settings with one XML file. The document is loaded, or started empty, at construction,
 * then read, extended and saved by path. SelectNode, GetOrCreateNode and Save lock on the document
 * so that threads do not interleave changes. CreateChild takes no lock of its own and runs under
 * the lock only when called from GetOrCreateNode.
 */
using System;
using System.IO;
using System.Xml;

internal abstract partial class XmlDocumentSource
{
    public readonly string Name;
    private readonly string _path;
    private readonly XmlDocument _document = new XmlDocument();

    protected XmlDocumentSource(string path)
    {
        // Name stays null here, so a fresh document gets the root element Settings.
        _path = path;
        LoadDocument();
    }

    protected XmlDocumentSource(string name, string path, bool load)
    {
        // Name and path must both be non-empty, and an empty string throws the same exception as
        // null.
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path))
        {
            throw new ArgumentNullException();
        }
        Name = name;
        _path = path;
        if (load)
        {
            LoadDocument();
            return;
        }
        InitializeDocument();
    }

    /// <summary>
    /// Reads the file; a missing or unreadable file starts an empty document instead.
    /// </summary>
    private void LoadDocument()
    {
        try
        {
            // A missing file is not an error, and control falls through to a fresh document.
            if (File.Exists(_path))
            {
                _document.Load(_path);
                return;
            }
        }
        catch (XmlException ex)
        {
            // Malformed XML is logged with its path and replaced by an empty document. Other
            // exceptions are not caught here.
            ErrorLog.ErrorLogger.Log(ex, _path);
        }
        InitializeDocument();
    }

    /// <summary>
    /// An empty document: the declaration and one root element, named after the source.
    /// </summary>
    private void InitializeDocument()
    {
        // Clears anything a failed load left behind before adding the declaration and root.
        _document.RemoveAll();
        _document.AppendChild(_document.CreateXmlDeclaration("1.0", "utf-8", null));
        _document.AppendChild(_document.CreateElement(string.IsNullOrEmpty(Name) ? "Settings" : Name));
    }

    public XmlNode SelectNode(string xpath)
    {
        lock (_document)
        {
            return _document.SelectSingleNode(xpath);
        }
    }

    /// <summary>
    /// The node of a simple path of element names (a/b/c), created step by step where missing.
    /// </summary>
    public XmlNode GetOrCreateNode(string xpath)
    {
        lock (_document)
        {
            XmlNode node = _document.SelectSingleNode(xpath);
            if (node != null)
            {
                return node;
            }
            XmlNode parent = _document;
            // Example: for a/b/c where only a exists, a is found, b and c are created in turn, and
            // c is returned.
            foreach (string step in xpath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlNode child = parent.SelectSingleNode(step);
                if (child == null)
                {
                    child = CreateChild(parent, step, true);
                }
                parent = child;
            }
            return parent;
        }
    }

    public XmlNode CreateChild(XmlNode parent, string name, bool append)
    {
        XmlElement element = _document.CreateElement(name);
        // A parent with no children gets an append either way.
        if (append || parent.FirstChild == null)
        {
            parent.AppendChild(element);
        }
        else
        {
            parent.PrependChild(element);
        }
        return element;
    }

    public void Save()
    {
        lock (_document)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(_path));
            // Creates the folder first, because saving into a missing folder fails. An existing
            // folder is left as it is.
            Directory.CreateDirectory(folder);
            _document.Save(_path);
        }
    }

    /// <summary>
    /// Writes out pending changes.
    /// </summary>
    public void Flush()
    {
        Save();
    }
}
