/*
 * Holds twelve hash sets, six typed sets under a primary heading and the same six under a
 * secondary one, and compares them by content. GetHashCode adds up one hash per set. Equals
 * requires every pair of sets to match through SetEquals. ToString writes the secondary sets
 * first, then a separator line, then the primary ones. Equals and GetHashCode list the same twelve
 * fields, so a set added to one must be added to the other, or equal objects could hash
 * differently.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Two groups of typed sets that compare and hash by content.
/// </summary>
internal sealed partial class ComparableSets
{
    private HashSet<NamedSpecifier> primarySpecifiers;
    private HashSet<CaseInsensitiveName> primaryNames;
    private HashSet<ItemSpecifier> primaryItems;
    private HashSet<ModuleSpecifier> primaryModules;
    private HashSet<ByteKey2> primaryKeys;
    private HashSet<ValueHolder6> primaryValues;
    private HashSet<NamedSpecifier> secondarySpecifiers;
    private HashSet<CaseInsensitiveName> secondaryNames;
    private HashSet<ItemSpecifier> secondaryItems;
    private HashSet<ModuleSpecifier> secondaryModules;
    private HashSet<ByteKey2> secondaryKeys;
    private HashSet<ValueHolder6> secondaryValues;

    public override int GetHashCode()
    {
        // Adding makes the result independent of the order of the terms. In an unchecked context
        // an overflow just wraps around.
        return HashOf<NamedSpecifier>(primarySpecifiers)
            + HashOf<CaseInsensitiveName>(primaryNames)
            + HashOf<ItemSpecifier>(primaryItems)
            + HashOf<ByteKey2>(primaryKeys)
            + HashOf<ModuleSpecifier>(primaryModules)
            + HashOf<ValueHolder6>(primaryValues)
            + HashOf<NamedSpecifier>(secondarySpecifiers)
            + HashOf<CaseInsensitiveName>(secondaryNames)
            + HashOf<ItemSpecifier>(secondaryItems)
            + HashOf<ByteKey2>(secondaryKeys)
            + HashOf<ModuleSpecifier>(secondaryModules)
            + HashOf<ValueHolder6>(secondaryValues);
    }

    public override bool Equals(object obj)
    {
        // Null and objects of any other type are unequal.
        if (!(obj is ComparableSets other))
        {
            return false;
        }
        // The && chain stops at the first pair of sets that differs.
        return SetEquals<NamedSpecifier>(other.primarySpecifiers, primarySpecifiers)
            && SetEquals<CaseInsensitiveName>(other.primaryNames, primaryNames)
            && SetEquals<ItemSpecifier>(other.primaryItems, primaryItems)
            && SetEquals<ByteKey2>(other.primaryKeys, primaryKeys)
            && SetEquals<ModuleSpecifier>(other.primaryModules, primaryModules)
            && SetEquals<ValueHolder6>(other.primaryValues, primaryValues)
            && SetEquals<NamedSpecifier>(other.secondarySpecifiers, secondarySpecifiers)
            && SetEquals<CaseInsensitiveName>(other.secondaryNames, secondaryNames)
            && SetEquals<ItemSpecifier>(other.secondaryItems, secondaryItems)
            && SetEquals<ByteKey2>(other.secondaryKeys, secondaryKeys)
            && SetEquals<ModuleSpecifier>(other.secondaryModules, secondaryModules)
            && SetEquals<ValueHolder6>(other.secondaryValues, secondaryValues);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(StringTable.Get(2071016729));
        builder.AppendLine();
        // A null set gets no section, while an empty set still gets one.
        if (secondarySpecifiers != null)
        {
            // Each section pairs a label from the string table with the set's description. The
            // primary block below reuses the same labels.
            AppendSection(builder, StringTable.Get(2071112673), Describe<NamedSpecifier>(secondarySpecifiers));
        }
        if (secondaryNames != null)
        {
            AppendSection(builder, StringTable.Get(2071016718), Describe<CaseInsensitiveName>(secondaryNames));
        }
        if (secondaryItems != null)
        {
            AppendSection(builder, StringTable.Get(2071016708), Describe<ItemSpecifier>(secondaryItems));
        }
        if (secondaryModules != null)
        {
            AppendSection(builder, StringTable.Get(2071016752), Describe<ModuleSpecifier>(secondaryModules));
        }
        if (secondaryKeys != null)
        {
            AppendSection(builder, StringTable.Get(2071016750), Describe<ByteKey2>(secondaryKeys));
        }
        if (secondaryValues != null)
        {
            // Value sets are described with DescribeValues instead of the generic Describe.
            AppendSection(builder, StringTable.Get(2071016743), DescribeValues(secondaryValues));
        }
        // Separates the secondary block above from the primary block that follows.
        builder.AppendLine(StringTable.Get(2071016151));
        if (primarySpecifiers != null)
        {
            AppendSection(builder, StringTable.Get(2071112673), Describe<NamedSpecifier>(primarySpecifiers));
        }
        if (primaryNames != null)
        {
            AppendSection(builder, StringTable.Get(2071016718), Describe<CaseInsensitiveName>(primaryNames));
        }
        if (primaryItems != null)
        {
            AppendSection(builder, StringTable.Get(2071016708), Describe<ItemSpecifier>(primaryItems));
        }
        if (primaryModules != null)
        {
            AppendSection(builder, StringTable.Get(2071016752), Describe<ModuleSpecifier>(primaryModules));
        }
        if (primaryKeys != null)
        {
            AppendSection(builder, StringTable.Get(2071016750), Describe<ByteKey2>(primaryKeys));
        }
        if (primaryValues != null)
        {
            AppendSection(builder, StringTable.Get(2071016743), DescribeValues(primaryValues));
        }
        return builder.ToString();
    }
}
