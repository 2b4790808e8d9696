/*
 * Holds a set of optional criteria: identifiers, issuer and subject grammars, validity times,
 * usage flags, and policy, usage and filter sets. minPathLength starts at -1 and matchAll at true,
 * and every other field starts at its default. Clone goes through the copy constructor.
 */
using System;
using System.Collections.Generic;

internal class ParameterSet2 : KeyedBase<KeyBlock2>, ICloneable
{
    private byte[] keyIdentifier;
    private int minPathLength = -1;
    private KeyBlock2 block;
    private DateTime? validAt;
    private ISet<DataNode> usageNodes;
    private bool ignoreOrdering;
    private Grammar issuerGrammar;
    private bool[] usageFlags;
    private bool matchAll = true;
    private ISet<DataNode> policyNodes;
    private DateTime? privateValidAt;
    private Org.BouncyCastle.Math.BigInteger serial;
    private Grammar subjectGrammar;
    private ISet<FilterFactory> filters;
    private byte[] subjectKeyId;
    private ExpressionSource expression;
    private DataNode algorithmNode;

    public ParameterSet2()
    {
    }

    /// <summary>
    /// Every field is assigned directly, so arrays and sets end up shared with other: changing
    /// usageFlags or adding to policyNodes through either object affects both.
    /// </summary>
    public ParameterSet2(ParameterSet2 other)
    {
        keyIdentifier = other.keyIdentifier;
        minPathLength = other.minPathLength;
        block = other.block;
        validAt = other.validAt;
        usageNodes = other.usageNodes;
        ignoreOrdering = other.ignoreOrdering;
        issuerGrammar = other.issuerGrammar;
        usageFlags = other.usageFlags;
        matchAll = other.matchAll;
        policyNodes = other.policyNodes;
        privateValidAt = other.privateValidAt;
        serial = other.serial;
        subjectGrammar = other.subjectGrammar;
        filters = other.filters;
        subjectKeyId = other.subjectKeyId;
        expression = other.expression;
        algorithmNode = other.algorithmNode;
    }

    /// <summary>
    /// Returns a plain ParameterSet2 even when called on a subclass, unless that subclass overrides
    /// Clone.
    /// </summary>
    public virtual object Clone()
    {
        return new ParameterSet2(this);
    }
}
