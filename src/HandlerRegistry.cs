using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using log4net;
using Microsoft.Extensions.Logging;
using Microsoft.Win32.SafeHandles;

internal static partial class HandlerRegistry
{
    static HandlerRegistry()
    {
        // Names are matched without regard to case, so two names that differ only in case cannot
        // both be registered.
        HandlerRegistry.nodesByName = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        HandlerRegistry.handlersByNode = new Dictionary<DataNode, ProfileHandlerBase>();
        HandlerRegistry.namesByNode = new Dictionary<DataNode, string>();
        HandlerRegistry.npv("ActiveController", ObjectIdentifiers.Oid22, HandlerRegistry.ProfileHandler06.Instance06);
        HandlerRegistry.npv("ActuatorInfo", ObjectIdentifiers.Oid11, HandlerRegistry.ProfileHandler01.Instance01);
        HandlerRegistry.npv("AddressGranularity", ObjectIdentifiers.Oid10, HandlerRegistry.ProfileHandler11.Instance11);
        HandlerRegistry.npv("Annotation", ObjectIdentifiers.Oid24, HandlerRegistry.ProfileHandler15.Instance15);
        HandlerRegistry.npv("CPUType", ObjectIdentifiers.Oid25, HandlerRegistry.ProfileHandler19.Instance19);
        HandlerRegistry.npv("ControllerVersionInfo", ObjectIdentifiers.Oid34, HandlerRegistry.ProfileHandler28.Instance28);
        HandlerRegistry.npv("DataSection", ObjectIdentifiers.Oid26, HandlerRegistry.ProfileHandler24.Instance24);
        HandlerRegistry.npv("IrqControllerInfo", ObjectIdentifiers.Oid27, HandlerRegistry.ProfileHandler07.Instance07);
        HandlerRegistry.npv("Mapping", ObjectIdentifiers.Oid12, HandlerRegistry.ProfileHandler02.Instance02);
        HandlerRegistry.npv("ModuleInfo", ObjectIdentifiers.Oid35, HandlerRegistry.ProfileHandler12.Instance12);
        HandlerRegistry.npv("Register", ObjectIdentifiers.Oid28, HandlerRegistry.ProfileHandler16.Instance16);
        HandlerRegistry.npv("RegisterRecord", ObjectIdentifiers.Oid29, HandlerRegistry.ProfileHandler20.Instance20);
        HandlerRegistry.npv("SegmentInformation", ObjectIdentifiers.Oid6, HandlerRegistry.ProfileHandler29.Instance29);
        HandlerRegistry.npv("SubVersionInfo", ObjectIdentifiers.Oid7, HandlerRegistry.ProfileHandler27.Instance27);
        HandlerRegistry.npv("ProcessedEnumerationInfo", ObjectIdentifiers.Oid16, HandlerRegistry.ProfileHandler10.Instance10);
        HandlerRegistry.npv("EventGroupedMeasurementInfo", ObjectIdentifiers.Oid17, HandlerRegistry.ProfileHandler05.Instance05);
        HandlerRegistry.npv("BitMask", ObjectIdentifiers.Oid3, HandlerRegistry.ProfileHandler14.Instance14);
        HandlerRegistry.npv("RawEventGroupedMeasurementInfo", ObjectIdentifiers.Oid4, HandlerRegistry.ProfileHandler18.Instance18);
        HandlerRegistry.npv("DoubleRegisterRecord", ObjectIdentifiers.Oid13, HandlerRegistry.ProfileHandler22.Instance22);
        HandlerRegistry.npv("LatitudeInformation", ObjectIdentifiers.Oid18, HandlerRegistry.ProfileHandler31.Instance31);
        HandlerRegistry.npv("SubAddressing", ObjectIdentifiers.Oid19, HandlerRegistry.ProfileHandler25.Instance25);
        HandlerRegistry.npv("MeasurementPartitionInfo", ObjectIdentifiers.Oid20, HandlerRegistry.ProfileHandler08.Instance08);
        HandlerRegistry.npv("DoubleMapping", ObjectIdentifiers.Oid21, HandlerRegistry.ProfileHandler03.Instance03);
        HandlerRegistry.npv("Path", ObjectIdentifiers.Oid5, HandlerRegistry.ProfileHandler13.Instance13);
        HandlerRegistry.npv("ResolutionDetails", ObjectIdentifiers.Oid14, HandlerRegistry.ProfileHandler17.Instance17);
        HandlerRegistry.npv("CalibrationSegment", ObjectIdentifiers.Oid15, HandlerRegistry.ProfileHandler21.Instance21);
        HandlerRegistry.npv("GroupedMeasurementExcitationInfo", ObjectIdentifiers.Oid30, HandlerRegistry.ProfileHandler30.Instance30);
        HandlerRegistry.npv("EventGroupedMeasurementExcitationInfo", ObjectIdentifiers.Oid31, HandlerRegistry.ProfileHandler26.Instance26);
        HandlerRegistry.npv("MeasurementExcitationInfo", ObjectIdentifiers.Oid32, HandlerRegistry.ProfileHandler09.Instance09);
        HandlerRegistry.npv("ModuleRange", ObjectIdentifiers.Oid33, HandlerRegistry.ProfileHandler04.Instance04);
        HandlerRegistry.npv("ModuleUpperLowerBound", dnz.aaob, HandlerRegistry.ProfileHandler23.Instance23);
        // These nameless registrations run after every named one. They repeat nodes that already
        // have a named handler above.
        HandlerRegistry.npv("", ObjectIdentifiers.Oid13);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid21);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid15);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid31);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid33);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid3);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid20);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid14);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid30);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid32);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid34);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid27);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid35);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid28);
        HandlerRegistry.npv("", ObjectIdentifiers.Oid29);
    }

    private static readonly Dictionary<string, DataNode> nodesByName;

    private static readonly Dictionary<DataNode, ProfileHandlerBase> handlersByNode;

    private static readonly Dictionary<DataNode, string> namesByNode;

    internal sealed class ProfileHandler01 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance01 = new HandlerRegistry.ProfileHandler01();
    }

    internal sealed class ProfileHandler02 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance02 = new HandlerRegistry.ProfileHandler02();
    }

    internal sealed class ProfileHandler03 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance03 = new HandlerRegistry.ProfileHandler03();
    }

    internal sealed class ProfileHandler04 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance04 = new HandlerRegistry.ProfileHandler04();
    }

    internal sealed class ProfileHandler05 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance05 = new HandlerRegistry.ProfileHandler05();
    }

    internal sealed class ProfileHandler06 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance06 = new HandlerRegistry.ProfileHandler06();
    }

    internal sealed class ProfileHandler07 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance07 = new HandlerRegistry.ProfileHandler07();
    }

    internal sealed class ProfileHandler08 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance08 = new HandlerRegistry.ProfileHandler08();
    }

    internal sealed class ProfileHandler09 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance09 = new HandlerRegistry.ProfileHandler09();
    }

    internal sealed class ProfileHandler10 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance10 = new HandlerRegistry.ProfileHandler10();
    }

    internal sealed class ProfileHandler11 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance11 = new HandlerRegistry.ProfileHandler11();
    }

    internal sealed class ProfileHandler12 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance12 = new HandlerRegistry.ProfileHandler12();
    }

    internal sealed class ProfileHandler13 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance13 = new HandlerRegistry.ProfileHandler13();
    }

    internal sealed class ProfileHandler14 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance14 = new HandlerRegistry.ProfileHandler14();
    }

    internal sealed class ProfileHandler15 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance15 = new HandlerRegistry.ProfileHandler15();
    }

    internal sealed class ProfileHandler16 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance16 = new HandlerRegistry.ProfileHandler16();
    }

    internal sealed class ProfileHandler17 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance17 = new HandlerRegistry.ProfileHandler17();
    }

    internal sealed class ProfileHandler18 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance18 = new HandlerRegistry.ProfileHandler18();
    }

    internal sealed class ProfileHandler19 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance19 = new HandlerRegistry.ProfileHandler19();
    }

    internal sealed class ProfileHandler20 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance20 = new HandlerRegistry.ProfileHandler20();
    }

    internal sealed class ProfileHandler21 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance21 = new HandlerRegistry.ProfileHandler21();
    }

    internal sealed class ProfileHandler22 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance22 = new HandlerRegistry.ProfileHandler22();
    }

    internal sealed class ProfileHandler23 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance23 = new HandlerRegistry.ProfileHandler23();
    }

    internal sealed class ProfileHandler24 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance24 = new HandlerRegistry.ProfileHandler24();
    }

    internal sealed class ProfileHandler25 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance25 = new HandlerRegistry.ProfileHandler25();
    }

    internal sealed class ProfileHandler26 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance26 = new HandlerRegistry.ProfileHandler26();
    }

    internal sealed class ProfileHandler27 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance27 = new HandlerRegistry.ProfileHandler27();
    }

    internal sealed class ProfileHandler28 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance28 = new HandlerRegistry.ProfileHandler28();
    }

    internal sealed class ProfileHandler29 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance29 = new HandlerRegistry.ProfileHandler29();
    }

    internal sealed class ProfileHandler30 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance30 = new HandlerRegistry.ProfileHandler30();
    }

    internal sealed class ProfileHandler31 : ProfileHandlerBase
    {
        internal static readonly ProfileHandlerBase Instance31 = new HandlerRegistry.ProfileHandler31();
    }

    /// <summary>
    /// Registers a node under its name with the handler that serves it.
    /// </summary>
    private static void npv(string name, DataNode node, ProfileHandlerBase handler)
    {
        nodesByName.Add(name, node);
        namesByNode.Add(node, name);
        handlersByNode.Add(node, handler);
    }

    /// <summary>
    /// Registers one more name for a node already registered with its handler.
    /// </summary>
    private static void npv(string name, DataNode node)
    {
        if (!handlersByNode.ContainsKey(node))
        {
            throw new InvalidOperationException();
        }
        nodesByName[name] = node;
    }
}
