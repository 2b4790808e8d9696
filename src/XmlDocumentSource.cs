using System;
using System.Xml;

internal abstract partial class XmlDocumentSource
{
    public readonly string Name;
    private readonly string _path;
    private readonly XmlDocument _document = new XmlDocument();

    /// <summary>
    /// Loads at once. Name stays null on this path.
    /// </summary>
    protected XmlDocumentSource(string path)
    {
        _path = path;
        LoadDocument();
    }

    protected XmlDocumentSource(string name, string path, bool load)
    {
        // Null or empty name or path throws with no parameter name.
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path))
        {
            throw new ArgumentNullException();
        }
        Name = name;
        _path = path;
        // Load reads the document. Otherwise InitializeDocument runs instead, never both.
        if (load)
        {
            LoadDocument();
            return;
        }
        InitializeDocument();
    }
}
