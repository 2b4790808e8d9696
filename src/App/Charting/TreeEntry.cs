using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace App.Charting
{
    /// <summary>
    /// An entry of the parameter browser's trees: a group, characteristic or measurement, its
    /// shown text (itemName) and identifier (Name), the tree item that shows it, and its colours
    /// when compared with another tune.
    /// </summary>
    public sealed class TreeEntry
    {
        public NodeKind Kind;

        /// <summary>A property, as the search result list shows it by binding.</summary>
        public string itemName { get; set; }

        public string Name;

        public string Description;

        public TreeEntry Parent;

        public List<TreeEntry> childNodes = new List<TreeEntry>();

        public TreeViewItem TreeItem;

        public Brush Background = Brushes.Transparent;

        public Brush HighlightBrush = SystemColors.HighlightBrush;

        public DiffStatus Status;

        public TreeEntry(NodeKind kind, string itemName, string name, string description, TreeEntry parent)
        {
            Kind = kind;
            this.itemName = itemName;
            Name = name;
            Description = description;
            Parent = parent;
        }

        public string GetName() => Name;

        public NodeKind GetKind() => Kind;

        public DiffStatus GetStatus() => Status;

        /// <summary>The background when not selected.</summary>
        public Brush bmzy() => Background;

        /// <summary>The background when selected.</summary>
        public Brush bnaa() => HighlightBrush;

        public TreeEntry bmzv() => Parent;

        public TreeViewItem bmzx() => TreeItem;

        public NodeKind axpl() => Kind;

        /// <summary>A copy under the given parent, without a tree item; with children copied when deep.</summary>
        public TreeEntry Clone(bool deep, TreeEntry parent)
        {
            TreeEntry copy = new TreeEntry(Kind, itemName, Name, Description, parent)
            {
                Background = Background,
                HighlightBrush = HighlightBrush,
                Status = Status
            };
            if (deep)
            {
                foreach (TreeEntry child in childNodes)
                    copy.childNodes.Add(child.Clone(true, copy));
            }
            return copy;
        }
    }
}
