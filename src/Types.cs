/*
 * Private storage for descriptive assembly metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal class AssemblyInfo
{
    private string name;
    private Version version;
    private string title;
    private string description;
    private string company;
    private string product;
    /// <summary>
    /// Nullable, so an absent revision stays distinct from zero.
    /// </summary>
    private uint? revision;
}
