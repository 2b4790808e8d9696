/*
 * Holds a key package, a tree node and key material, and prints the three on separate labelled
 * lines after a header line.
 */
using System;
using System.Text;

internal partial class FormatterContext
{
    private readonly KeyPackage2 package;
    private readonly TreeNode2 node;
    private readonly KeyMaterial keyMaterial;

    public FormatterContext(KeyPackage2 package, TreeNode2 node, KeyMaterial keyMaterial)
    {
        // Package and key material must not be null. The node is not checked and may be null.
        if (package == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071014744));
        }
        this.package = package;
        this.node = node;
        if (keyMaterial == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071014743));
        }
        this.keyMaterial = keyMaterial;
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(StringTable.Get(2071014722));
        builder.AppendLine();
        // Each Describe call supplies the text that follows its label.
        builder.Append(StringTable.Get(2071015385)).Append(DescribePackage()).AppendLine();
        builder.Append(StringTable.Get(2071014759)).Append(DescribeNode()).AppendLine();
        builder.Append(StringTable.Get(2071015360)).Append(DescribeKey()).AppendLine();
        return builder.ToString();
    }
}
