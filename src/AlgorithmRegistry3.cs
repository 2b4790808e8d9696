internal static partial class AlgorithmRegistry3
{
    /// <summary>
    /// Every group in the order the static constructor adds them; the ReadOnlyCollection wraps the
    /// constructor's list without copying it, and that list is never handed anywhere else, so the
    /// contents cannot change once construction ends.
    /// </summary>
    private static readonly System.Collections.ObjectModel.ReadOnlyCollection<AlgorithmGroup> groups;

    /// <summary>
    /// Reverse lookup from a displayable item to the group that lists it, assigned from bmry() only
    /// after groups has been set.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<IDisplayable, AlgorithmGroup> groupsByItem;

    /// <summary>
    /// String-keyed item lookup built by alcn from StringComparer.Ordinal, the exact-case
    /// counterpart of itemsByNameIgnoreCase.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, IDisplayable> itemsByName;

    /// <summary>
    /// Same lookup built by alcn from StringComparer.OrdinalIgnoreCase, which folds letter case by
    /// invariant rules rather than by the current culture, so its comparisons do not vary with the
    /// thread's culture.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, IDisplayable> itemsByNameIgnoreCase;

    /// <summary>
    /// The runtime runs this once, before any static member of the class is first used, so readers
    /// never see the four fields unset; if any step throws, the type is marked failed and every
    /// later access throws TypeInitializationException instead of rerunning this code.
    /// </summary>
    static AlgorithmRegistry3()
    {
        // Accumulates the groups in order, one per type; 33 groups are added, and this order is
        // the order that groups exposes to readers.
        System.Collections.Generic.List<AlgorithmGroup> list = new System.Collections.Generic.List<AlgorithmGroup>();
        // The first constructor argument is a default instance of the group's type: a zero-filled
        // value when the type is a struct and null when it is a class, since default(T) gives
        // exactly that.
        KindNone kindNone = default(KindNone);
        // Members go in the listed order, so this first group holds five items, ruo through rus,
        // in that sequence.
        list.Add(new AlgorithmGroup(kindNone, new System.Collections.Generic.List<IDisplayable>
        {
            KindNone.ruo,
            KindNone.rup,
            KindNone.ruq,
            KindNone.rur,
            KindNone.rus
        }));
        // Each following block repeats the same two steps: a local default of the group's type,
        // then a group pairing it with that type's listed members.
        HashAlgorithm hashAlgorithm = default(HashAlgorithm);
        list.Add(new AlgorithmGroup(hashAlgorithm, new System.Collections.Generic.List<IDisplayable>
        {
            HashAlgorithm.xrj,
            HashAlgorithm.xrk
        }));
        CipherMode2 cipherMode = default(CipherMode2);
        list.Add(new AlgorithmGroup(cipherMode, new System.Collections.Generic.List<IDisplayable>
        {
            CipherMode2.afgf,
            CipherMode2.afgg,
            CipherMode2.afgh,
            CipherMode2.afgi
        }));
        AreaUnit areaUnit = default(AreaUnit);
        list.Add(new AlgorithmGroup(areaUnit, new System.Collections.Generic.List<IDisplayable>
        {
            AreaUnit.Unit30,
            AreaUnit.Unit31,
            AreaUnit.Unit32,
            AreaUnit.Unit33
        }));
        // A single-member group; KindTime, FlagSet and TimeSource below are the other three groups
        // with only one item.
        KdfType kdfType = default(KdfType);
        list.Add(new AlgorithmGroup(kdfType, new System.Collections.Generic.List<IDisplayable>
        {
            KdfType.pgp
        }));
        HashScheme hashScheme = default(HashScheme);
        list.Add(new AlgorithmGroup(hashScheme, new System.Collections.Generic.List<IDisplayable>
        {
            HashScheme.PrimaryScheme,
            HashScheme.SecondaryScheme
        }));
        LocalizedLabel localizedLabel = default(LocalizedLabel);
        list.Add(new AlgorithmGroup(localizedLabel, new System.Collections.Generic.List<IDisplayable>
        {
            LocalizedLabel.Primary,
            LocalizedLabel.Secondary
        }));
        KindAlt kindAlt = default(KindAlt);
        list.Add(new AlgorithmGroup(kindAlt, new System.Collections.Generic.List<IDisplayable>
        {
            KindAlt.zyi,
            KindAlt.zyj
        }));
        LengthUnit lengthUnit = default(LengthUnit);
        list.Add(new AlgorithmGroup(lengthUnit, new System.Collections.Generic.List<IDisplayable>
        {
            LengthUnit.azot,
            LengthUnit.Kilometer,
            LengthUnit.Mile
        }));
        CompressionMethod compressionMethod = default(CompressionMethod);
        list.Add(new AlgorithmGroup(compressionMethod, new System.Collections.Generic.List<IDisplayable>
        {
            CompressionMethod.mwq,
            CompressionMethod.mwr,
            CompressionMethod.mws,
            CompressionMethod.mwt
        }));
        // KindBinary adds seven members, wcv through wdb; every group is appended after the
        // previous one, so this group always sits at the eleventh position in groups.
        KindBinary kindBinary = default(KindBinary);
        list.Add(new AlgorithmGroup(kindBinary, new System.Collections.Generic.List<IDisplayable>
        {
            KindBinary.wcv,
            KindBinary.wcw,
            KindBinary.wcx,
            KindBinary.wcy,
            KindBinary.wcz,
            KindBinary.wda,
            KindBinary.wdb
        }));
        ErrorCode errorCode = default(ErrorCode);
        list.Add(new AlgorithmGroup(errorCode, new System.Collections.Generic.List<IDisplayable>
        {
            ErrorCode.ajot,
            ErrorCode.ajou,
            ErrorCode.ajov
        }));
        // PressureUnit, with seven members, and Pressure, with four, are separate types and so get
        // separate groups, even though both list Pascal and Bar.
        PressureUnit pressureUnit = default(PressureUnit);
        list.Add(new AlgorithmGroup(pressureUnit, new System.Collections.Generic.List<IDisplayable>
        {
            PressureUnit.Pascal,
            PressureUnit.Kilopascal,
            PressureUnit.Megapascal,
            PressureUnit.InchesOfMercury,
            PressureUnit.PoundsPerSquareInch,
            PressureUnit.Bar,
            PressureUnit.MillimetersOfMercury
        }));
        Pressure pressure = default(Pressure);
        list.Add(new AlgorithmGroup(pressure, new System.Collections.Generic.List<IDisplayable>
        {
            Pressure.Pascal,
            Pressure.Hectopascal,
            Pressure.PoundPerSquareInch,
            Pressure.Bar
        }));
        SpeedUnit speedUnit = default(SpeedUnit);
        list.Add(new AlgorithmGroup(speedUnit, new System.Collections.Generic.List<IDisplayable>
        {
            SpeedUnit.MetersPerSecond,
            SpeedUnit.KilometersPerHour,
            SpeedUnit.MilesPerHour,
            SpeedUnit.Knots
        }));
        // CipherSuiteKind shares the member names Standard and Extended with OperationKind further
        // down; they remain two groups over two types.
        CipherSuiteKind cipherSuiteKind = default(CipherSuiteKind);
        list.Add(new AlgorithmGroup(cipherSuiteKind, new System.Collections.Generic.List<IDisplayable>
        {
            CipherSuiteKind.Standard,
            CipherSuiteKind.Extended
        }));
        AuthMethod authMethod = default(AuthMethod);
        list.Add(new AlgorithmGroup(authMethod, new System.Collections.Generic.List<IDisplayable>
        {
            AuthMethod.lag,
            AuthMethod.lah
        }));
        CertificateType certificateType = default(CertificateType);
        list.Add(new AlgorithmGroup(certificateType, new System.Collections.Generic.List<IDisplayable>
        {
            CertificateType.uyf,
            CertificateType.uyg
        }));
        KindBytes kindBytes = default(KindBytes);
        list.Add(new AlgorithmGroup(kindBytes, new System.Collections.Generic.List<IDisplayable>
        {
            KindBytes.aaup,
            KindBytes.aauq,
            KindBytes.aaur,
            KindBytes.aaus,
            KindBytes.aaut,
            KindBytes.aauu
        }));
        KindDate kindDate = default(KindDate);
        list.Add(new AlgorithmGroup(kindDate, new System.Collections.Generic.List<IDisplayable>
        {
            KindDate.aide,
            KindDate.aidf,
            KindDate.aidg,
            KindDate.aidh,
            KindDate.aidi,
            KindDate.aidj,
            KindDate.aidk
        }));
        KindTime kindTime = default(KindTime);
        list.Add(new AlgorithmGroup(kindTime, new System.Collections.Generic.List<IDisplayable>
        {
            KindTime.ajbr
        }));
        KindUnsigned kindUnsigned = default(KindUnsigned);
        list.Add(new AlgorithmGroup(kindUnsigned, new System.Collections.Generic.List<IDisplayable>
        {
            KindUnsigned.bblh,
            KindUnsigned.bbli
        }));
        KindFloat kindFloat = default(KindFloat);
        list.Add(new AlgorithmGroup(kindFloat, new System.Collections.Generic.List<IDisplayable>
        {
            KindFloat.sed,
            KindFloat.see,
            KindFloat.sef
        }));
        // OptionKind is the largest group, with ten members, bbwu through bbxd.
        OptionKind optionKind = default(OptionKind);
        list.Add(new AlgorithmGroup(optionKind, new System.Collections.Generic.List<IDisplayable>
        {
            OptionKind.bbwu,
            OptionKind.bbwv,
            OptionKind.bbww,
            OptionKind.bbwx,
            OptionKind.bbwy,
            OptionKind.bbwz,
            OptionKind.bbxa,
            OptionKind.bbxb,
            OptionKind.bbxc,
            OptionKind.bbxd
        }));
        FlagSet flagSet = default(FlagSet);
        list.Add(new AlgorithmGroup(flagSet, new System.Collections.Generic.List<IDisplayable>
        {
            FlagSet.nbh
        }));
        ClientRole clientRole = default(ClientRole);
        list.Add(new AlgorithmGroup(clientRole, new System.Collections.Generic.List<IDisplayable>
        {
            ClientRole.alll,
            ClientRole.allm
        }));
        // KindLong holds eight members, ahjz through ahkg, the same count as EasingCurve at the
        // end.
        KindLong kindLong = default(KindLong);
        list.Add(new AlgorithmGroup(kindLong, new System.Collections.Generic.List<IDisplayable>
        {
            KindLong.ahjz,
            KindLong.ahka,
            KindLong.ahkb,
            KindLong.ahkc,
            KindLong.ahkd,
            KindLong.ahke,
            KindLong.ahkf,
            KindLong.ahkg
        }));
        TimeSource timeSource = default(TimeSource);
        list.Add(new AlgorithmGroup(timeSource, new System.Collections.Generic.List<IDisplayable>
        {
            TimeSource.axih
        }));
        KindChar kindChar = default(KindChar);
        list.Add(new AlgorithmGroup(kindChar, new System.Collections.Generic.List<IDisplayable>
        {
            KindChar.rqc,
            KindChar.rqd,
            KindChar.rqe,
            KindChar.rqf,
            KindChar.rqg
        }));
        KindGuid kindGuid = default(KindGuid);
        list.Add(new AlgorithmGroup(kindGuid, new System.Collections.Generic.List<IDisplayable>
        {
            KindGuid.afoq,
            KindGuid.afor,
            KindGuid.afos
        }));
        OperationKind operationKind = default(OperationKind);
        list.Add(new AlgorithmGroup(operationKind, new System.Collections.Generic.List<IDisplayable>
        {
            OperationKind.Standard,
            OperationKind.Extended,
            OperationKind.Compact
        }));
        EventSource eventSource = default(EventSource);
        list.Add(new AlgorithmGroup(eventSource, new System.Collections.Generic.List<IDisplayable>
        {
            EventSource.amna,
            EventSource.amnb,
            EventSource.amnc,
            EventSource.amnd,
            EventSource.amne,
            EventSource.amnf,
            EventSource.amng
        }));
        // The final group; once its eight members are added, the list is complete and is wrapped
        // below.
        EasingCurve easingCurve = default(EasingCurve);
        list.Add(new AlgorithmGroup(easingCurve, new System.Collections.Generic.List<IDisplayable>
        {
            EasingCurve.Alpha,
            EasingCurve.Beta,
            EasingCurve.Gamma,
            EasingCurve.Delta,
            EasingCurve.Epsilon,
            EasingCurve.Zeta,
            EasingCurve.Eta,
            EasingCurve.Theta
        }));
        // Wrapping happens only after every Add, so readers of groups see all 33 groups at once
        // and never a partly filled list.
        AlgorithmRegistry3.groups = new System.Collections.ObjectModel.ReadOnlyCollection<AlgorithmGroup>(list);
        // Called after groups is assigned, so bmry runs with the full group list already stored in
        // the static field.
        AlgorithmRegistry3.groupsByItem = AlgorithmRegistry3.bmry();
        // Both name dictionaries come from the same helper and differ only in the comparer passed;
        // this one uses ordinal comparison, under which "Mile" and "mile" are different keys.
        AlgorithmRegistry3.itemsByName = AlgorithmRegistry3.alcn(System.StringComparer.Ordinal);
        // Built last with OrdinalIgnoreCase, under which "Mile" and "mile" compare equal.
        AlgorithmRegistry3.itemsByNameIgnoreCase = AlgorithmRegistry3.alcn(System.StringComparer.OrdinalIgnoreCase);
    }
}
