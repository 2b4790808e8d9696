/*
 * Holds an algorithm identifier node and its parameters: either both are given and checked for
 * null, or the primary key option is used with a string wrapped as a label.
 */
using System;

internal sealed class AlgorithmWrapper : AdapterBase
{
    private readonly DataNode algorithm;
    private readonly AdapterBase parameters;

    public AlgorithmWrapper(DataNode algorithm, AdapterBase parameters)
    {
        if (algorithm == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071156772));
        }
        this.algorithm = algorithm;
        this.parameters = parameters ?? throw new ArgumentNullException(StringTable.Get(2071157203));
    }

    public AlgorithmWrapper(string value)
    {
        // No null check is needed here, because the algorithm is a fixed option and the parameters
        // are a newly built object.
        algorithm = KeyOption.Primary;
        parameters = new LabelBase(value);
    }
}
