/*
 * Holds one shared map from fra keys to Type, empty at the start.
 */
using System;
using System.Collections.Generic;

internal static class TypeRegistry2
{
    private static readonly Dictionary<fra, Type> types = new Dictionary<fra, Type>();
}
