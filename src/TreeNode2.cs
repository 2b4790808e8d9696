internal class TreeNode2
{
}
