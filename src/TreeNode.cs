/*
 * Builds a tree of named items. Each node stores its kind, status, parent, id and name, and the
 * constructor links the node into its parent's childNodes. The icon key is a fixed table entry,
 * and the status icon key is chosen from the ItemStatus.
 */
using System.Collections.Generic;
using App.Charting;

public sealed partial class TreeNode
{
    private ItemKind kind;
    private ItemStatus status;
    private TreeNode parent;
    private string nodeId;
    private string iconKey;
    private string name;
    private string statusIconKey;
    private string description;
    private IList<TreeNode> children = new List<TreeNode>();

    public TreeNode(string id, string name, TreeNode parent, ItemKind kind, ItemStatus status)
    {
        SetKind(kind);
        SetStatus(status);
        SetParent(parent);
        // Creating a node adds it to the parent's current childNodes list; if the parent's list is
        // later replaced through the setter, this node is not in the new list.
        if (parent != null)
        {
            parent.childNodes.Add(this);
        }
        itemName = name;
        SetId(id);
        SetIconKey(ResponseCacheTables.Get(1474408602));
        // Each known status picks its own status icon key, and any other value leaves
        // statusIconKey null. Every case returns, so code placed after the switch would never run.
        switch (status)
        {
            case ItemStatus.Unknown:
                SetStatusIcon(ResponseCacheTables.Get(169912764));
                return;
            case ItemStatus.Ok:
                SetStatusIcon(ResponseCacheTables.Get(356367073));
                return;
            case ItemStatus.Warning:
                SetStatusIcon(ResponseCacheTables.Get(1632423296));
                return;
            case ItemStatus.Error:
                SetStatusIcon(ResponseCacheTables.Get(1899520038));
                return;
            default:
                return;
        }
    }

    public IList<TreeNode> childNodes
    {
        get { return children; }
        set { children = value; }
    }

    public string itemName
    {
        get { return name; }
        set { name = value; }
    }

    private void SetKind(ItemKind value)
    {
        kind = value;
    }

    private void SetStatus(ItemStatus value)
    {
        status = value;
    }

    private void SetParent(TreeNode value)
    {
        parent = value;
    }

    private void SetId(string value)
    {
        nodeId = value;
    }

    private void SetIconKey(string value)
    {
        iconKey = value;
    }

    private void SetStatusIcon(string value)
    {
        statusIconKey = value;
    }
}
