using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class Tree
{
    private sealed class Node
    {
        public byte kind;
        public double weight;
        public bool flag;
        public int depth;
        public int index;
        public Tree.Node left;
        public Tree.Node right;
    }
}
