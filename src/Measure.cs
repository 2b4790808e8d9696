/*
 * Value type wrapping a single double amount, stored as given.
 */
using System.Diagnostics.CodeAnalysis;

internal struct Measure
{
    internal double amount;

    internal Measure(double amount)
    {
        this.amount = amount;
    }
}
