/*
 * Holds an hin source, a dno node and a uh handler given at construction.
 */
using System.Windows;

internal sealed class NodeAdapter(hin source, dno node, uh handler) : AdapterBase
{
    private readonly hin source = source;

    private readonly dno node = node;

    private readonly uh handler = handler;
}
