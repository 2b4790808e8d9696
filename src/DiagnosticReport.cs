/*
 * Builds a multi-line text report: a heading, then labelled lines for the node, the algorithm name
 * of the base context's key package, and the tree.
 */
using System;
using System.Text;

internal sealed partial class DiagnosticReport : FormatterContext
{
    private readonly Node node;

    public DiagnosticReport(Node node, KeyPackage2 package, TreeNode2 tree, KeyMaterial key)
        : base(package, tree, key)
    {
        // Only the node is checked here; the other arguments go straight to the base constructor.
        if (node == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071015016));
        }
        this.node = node;
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder(StringTable.Get(2071015015));
        stringBuilder.AppendLine();
        stringBuilder.Append(StringTable.Get(2071014972)).Append(DescribeNode()).AppendLine();
        stringBuilder.Append(StringTable.Get(2071015385)).Append(GetKeyPackage().GetAlgorithm().GetName()).AppendLine();
        stringBuilder.Append(StringTable.Get(2071015360)).Append(GetTree()).AppendLine();
        return stringBuilder.ToString();
    }
}
