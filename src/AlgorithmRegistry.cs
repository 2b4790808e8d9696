public static partial class AlgorithmRegistry
{
    /// <summary>
    /// Each field is one descriptor built from a string looked up by number in ResponseCacheTables,
    /// a ParameterKind, a second looked-up string and the result of its own BuildEntry method. The
    /// initializers run once, in the order written here, when the class is first used. If any
    /// lookup or BuildEntry call throws, the type initializer fails and every later access to
    /// AlgorithmRegistry throws TypeInitializationException. The fields are not readonly, so an
    /// assignment anywhere replaces that entry for every later reader.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry001 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1167789996), ParameterKind.None, ResponseCacheTables.Lookup(1949008449), BuildEntry001());
    /// <summary>
    /// The BuildEntry result is passed straight into the constructor, so its work happens during
    /// type initialization, before the first read of any field. A slow builder therefore delays the
    /// first touch of the class from any caller, even one that only wants a different entry.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry002 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1469176937), ParameterKind.None, ResponseCacheTables.Lookup(1141547111), BuildEntry002());
    public static AlgorithmDescriptor RegistryEntry003 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(481100891), ParameterKind.None, ResponseCacheTables.Lookup(24559887), BuildEntry003());
    public static AlgorithmDescriptor RegistryEntry004 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(834119663), ParameterKind.None, ResponseCacheTables.Lookup(373177477), BuildEntry004());
    /// <summary>
    /// Entry 005 is the only entry among the first twenty-nine marked ParameterKind.Input. Entries
    /// 001 to 004 and 006 to 029 all use ParameterKind.None.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry005 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(129985033), ParameterKind.Input, ResponseCacheTables.Lookup(1834027120), BuildEntry005());
    public static AlgorithmDescriptor RegistryEntry006 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1184817267), ParameterKind.None, ResponseCacheTables.Lookup(1499770865), BuildEntry006());
    public static AlgorithmDescriptor RegistryEntry007 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(322534710), ParameterKind.None, ResponseCacheTables.Lookup(2007637048), BuildEntry007());
    public static AlgorithmDescriptor RegistryEntry008 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1982642032), ParameterKind.None, ResponseCacheTables.Lookup(369144615), BuildEntry008());
    public static AlgorithmDescriptor RegistryEntry009 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(347582745), ParameterKind.None, ResponseCacheTables.Lookup(1929630039), BuildEntry009());
    public static AlgorithmDescriptor RegistryEntry010 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(897859347), ParameterKind.None, ResponseCacheTables.Lookup(511173803), BuildEntry010());
    public static AlgorithmDescriptor RegistryEntry011 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1357897901), ParameterKind.None, ResponseCacheTables.Lookup(1937629185), BuildEntry011());
    public static AlgorithmDescriptor RegistryEntry012 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(263618925), ParameterKind.None, ResponseCacheTables.Lookup(1488726266), BuildEntry012());
    public static AlgorithmDescriptor RegistryEntry013 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(218198839), ParameterKind.None, ResponseCacheTables.Lookup(297581092), BuildEntry013());
    public static AlgorithmDescriptor RegistryEntry014 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1691990753), ParameterKind.None, ResponseCacheTables.Lookup(1800745823), BuildEntry014());
    public static AlgorithmDescriptor RegistryEntry015 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(927858305), ParameterKind.None, ResponseCacheTables.Lookup(112716603), BuildEntry015());
    public static AlgorithmDescriptor RegistryEntry016 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(956597889), ParameterKind.None, ResponseCacheTables.Lookup(571054796), BuildEntry016());
    public static AlgorithmDescriptor RegistryEntry017 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1120906306), ParameterKind.None, ResponseCacheTables.Lookup(1754464307), BuildEntry017());
    public static AlgorithmDescriptor RegistryEntry018 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(886724128), ParameterKind.None, ResponseCacheTables.Lookup(327136199), BuildEntry018());
    public static AlgorithmDescriptor RegistryEntry019 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1837329912), ParameterKind.None, ResponseCacheTables.Lookup(104425612), BuildEntry019());
    public static AlgorithmDescriptor RegistryEntry020 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1476876235), ParameterKind.None, ResponseCacheTables.Lookup(1149090217), BuildEntry020());
    public static AlgorithmDescriptor RegistryEntry021 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(881807629), ParameterKind.None, ResponseCacheTables.Lookup(196879569), BuildEntry021());
    public static AlgorithmDescriptor RegistryEntry022 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1348386889), ParameterKind.None, ResponseCacheTables.Lookup(154136526), BuildEntry022());
    public static AlgorithmDescriptor RegistryEntry023 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(420537486), ParameterKind.None, ResponseCacheTables.Lookup(230416233), BuildEntry023());
    public static AlgorithmDescriptor RegistryEntry024 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(856320225), ParameterKind.None, ResponseCacheTables.Lookup(1152836653), BuildEntry024());
    public static AlgorithmDescriptor RegistryEntry025 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(51430660), ParameterKind.None, ResponseCacheTables.Lookup(1783495949), BuildEntry025());
    public static AlgorithmDescriptor RegistryEntry026 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1691969944), ParameterKind.None, ResponseCacheTables.Lookup(1385538373), BuildEntry026());
    public static AlgorithmDescriptor RegistryEntry027 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1016237282), ParameterKind.None, ResponseCacheTables.Lookup(1711426495), BuildEntry027());
    public static AlgorithmDescriptor RegistryEntry028 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1225902063), ParameterKind.None, ResponseCacheTables.Lookup(1430098567), BuildEntry028());
    public static AlgorithmDescriptor RegistryEntry029 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1441283718), ParameterKind.None, ResponseCacheTables.Lookup(583165178), BuildEntry029());
    /// <summary>
    /// From entry 030 to entry 057 the kinds repeat in groups of four: InputOutput, Input, None,
    /// None. The groups start at 030, 034, 038, 042, 046, 050 and 054, so in this stretch each
    /// InputOutput entry is directly followed by an Input one.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry030 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1821593116), ParameterKind.InputOutput, ResponseCacheTables.Lookup(364668833), BuildEntry030());
    public static AlgorithmDescriptor RegistryEntry031 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1463514536), ParameterKind.Input, ResponseCacheTables.Lookup(688886095), BuildEntry031());
    public static AlgorithmDescriptor RegistryEntry032 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(243685938), ParameterKind.None, ResponseCacheTables.Lookup(1459619816), BuildEntry032());
    public static AlgorithmDescriptor RegistryEntry033 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1121598835), ParameterKind.None, ResponseCacheTables.Lookup(1754953884), BuildEntry033());
    public static AlgorithmDescriptor RegistryEntry034 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(745518991), ParameterKind.InputOutput, ResponseCacheTables.Lookup(2081025935), BuildEntry034());
    public static AlgorithmDescriptor RegistryEntry035 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1733304348), ParameterKind.Input, ResponseCacheTables.Lookup(2030432000), BuildEntry035());
    public static AlgorithmDescriptor RegistryEntry036 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(867719578), ParameterKind.None, ResponseCacheTables.Lookup(1966870868), BuildEntry036());
    public static AlgorithmDescriptor RegistryEntry037 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(507505348), ParameterKind.None, ResponseCacheTables.Lookup(154856157), BuildEntry037());
    public static AlgorithmDescriptor RegistryEntry038 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1901578833), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1275477116), BuildEntry038());
    public static AlgorithmDescriptor RegistryEntry039 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(872362538), ParameterKind.Input, ResponseCacheTables.Lookup(1998249314), BuildEntry039());
    public static AlgorithmDescriptor RegistryEntry040 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(287490197), ParameterKind.None, ResponseCacheTables.Lookup(2097817285), BuildEntry040());
    public static AlgorithmDescriptor RegistryEntry041 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(131735011), ParameterKind.None, ResponseCacheTables.Lookup(2087318858), BuildEntry041());
    public static AlgorithmDescriptor RegistryEntry042 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(624369731), ParameterKind.InputOutput, ResponseCacheTables.Lookup(2019516838), BuildEntry042());
    public static AlgorithmDescriptor RegistryEntry043 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1430623935), ParameterKind.Input, ResponseCacheTables.Lookup(499667641), BuildEntry043());
    public static AlgorithmDescriptor RegistryEntry044 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(285747415), ParameterKind.None, ResponseCacheTables.Lookup(217502820), BuildEntry044());
    public static AlgorithmDescriptor RegistryEntry045 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2113400537), ParameterKind.None, ResponseCacheTables.Lookup(594789853), BuildEntry045());
    public static AlgorithmDescriptor RegistryEntry046 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(850524709), ParameterKind.InputOutput, ResponseCacheTables.Lookup(759995256), BuildEntry046());
    public static AlgorithmDescriptor RegistryEntry047 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(65474097), ParameterKind.Input, ResponseCacheTables.Lookup(529377796), BuildEntry047());
    public static AlgorithmDescriptor RegistryEntry048 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1626765228), ParameterKind.None, ResponseCacheTables.Lookup(1729757507), BuildEntry048());
    public static AlgorithmDescriptor RegistryEntry049 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1699238820), ParameterKind.None, ResponseCacheTables.Lookup(2051755437), BuildEntry049());
    public static AlgorithmDescriptor RegistryEntry050 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1305561827), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1827290406), BuildEntry050());
    public static AlgorithmDescriptor RegistryEntry051 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(563017515), ParameterKind.Input, ResponseCacheTables.Lookup(266893510), BuildEntry051());
    public static AlgorithmDescriptor RegistryEntry052 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(697069239), ParameterKind.None, ResponseCacheTables.Lookup(734688796), BuildEntry052());
    public static AlgorithmDescriptor RegistryEntry053 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1613061070), ParameterKind.None, ResponseCacheTables.Lookup(407792719), BuildEntry053());
    public static AlgorithmDescriptor RegistryEntry054 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(394216038), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1460509055), BuildEntry054());
    public static AlgorithmDescriptor RegistryEntry055 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(506155759), ParameterKind.Input, ResponseCacheTables.Lookup(1527903045), BuildEntry055());
    public static AlgorithmDescriptor RegistryEntry056 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(642928251), ParameterKind.None, ResponseCacheTables.Lookup(2044019792), BuildEntry056());
    public static AlgorithmDescriptor RegistryEntry057 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1938300848), ParameterKind.None, ResponseCacheTables.Lookup(590021247), BuildEntry057());
    /// <summary>
    /// At entry 058 the None pairs stop. From here to entry 079, InputOutput and Input simply
    /// alternate, starting with InputOutput and ending with Input at 079.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry058 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1623265201), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1376109960), BuildEntry058());
    public static AlgorithmDescriptor RegistryEntry059 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1566839540), ParameterKind.Input, ResponseCacheTables.Lookup(815722236), BuildEntry059());
    public static AlgorithmDescriptor RegistryEntry060 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(655916337), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1359556944), BuildEntry060());
    public static AlgorithmDescriptor RegistryEntry061 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(709542258), ParameterKind.Input, ResponseCacheTables.Lookup(1258851922), BuildEntry061());
    public static AlgorithmDescriptor RegistryEntry062 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(743583431), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1426593676), BuildEntry062());
    public static AlgorithmDescriptor RegistryEntry063 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(304328994), ParameterKind.Input, ResponseCacheTables.Lookup(870449619), BuildEntry063());
    public static AlgorithmDescriptor RegistryEntry064 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(688874804), ParameterKind.InputOutput, ResponseCacheTables.Lookup(973172045), BuildEntry064());
    public static AlgorithmDescriptor RegistryEntry065 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(876494988), ParameterKind.Input, ResponseCacheTables.Lookup(1286862291), BuildEntry065());
    public static AlgorithmDescriptor RegistryEntry066 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(209671919), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1706360828), BuildEntry066());
    public static AlgorithmDescriptor RegistryEntry067 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(780145205), ParameterKind.Input, ResponseCacheTables.Lookup(1260398286), BuildEntry067());
    public static AlgorithmDescriptor RegistryEntry068 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1314710394), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1167091186), BuildEntry068());
    public static AlgorithmDescriptor RegistryEntry069 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1036157037), ParameterKind.Input, ResponseCacheTables.Lookup(772095470), BuildEntry069());
    public static AlgorithmDescriptor RegistryEntry070 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2135848416), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1657926075), BuildEntry070());
    public static AlgorithmDescriptor RegistryEntry071 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1396760865), ParameterKind.Input, ResponseCacheTables.Lookup(880042896), BuildEntry071());
    public static AlgorithmDescriptor RegistryEntry072 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1885305514), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1683667068), BuildEntry072());
    public static AlgorithmDescriptor RegistryEntry073 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1348479263), ParameterKind.Input, ResponseCacheTables.Lookup(1216435058), BuildEntry073());
    public static AlgorithmDescriptor RegistryEntry074 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1355584524), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1973238435), BuildEntry074());
    public static AlgorithmDescriptor RegistryEntry075 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1960006790), ParameterKind.Input, ResponseCacheTables.Lookup(122112570), BuildEntry075());
    public static AlgorithmDescriptor RegistryEntry076 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(738424095), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1741577237), BuildEntry076());
    public static AlgorithmDescriptor RegistryEntry077 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1050933746), ParameterKind.Input, ResponseCacheTables.Lookup(2090017104), BuildEntry077());
    public static AlgorithmDescriptor RegistryEntry078 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(452614977), ParameterKind.InputOutput, ResponseCacheTables.Lookup(613849938), BuildEntry078());
    public static AlgorithmDescriptor RegistryEntry079 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(453174944), ParameterKind.Input, ResponseCacheTables.Lookup(423783787), BuildEntry079());
    /// <summary>
    /// Entry 080 is the first ParameterKind.Output entry. From 080 to 094 the kinds repeat in
    /// groups of three: Output, InputOutput, InputOutput. The groups start at 080, 083, 086, 089
    /// and 092.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry080 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(445098635), ParameterKind.Output, ResponseCacheTables.Lookup(1807784215), BuildEntry080());
    public static AlgorithmDescriptor RegistryEntry081 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1571819196), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1854661960), BuildEntry081());
    public static AlgorithmDescriptor RegistryEntry082 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1684187550), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1519578349), BuildEntry082());
    public static AlgorithmDescriptor RegistryEntry083 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(196866661), ParameterKind.Output, ResponseCacheTables.Lookup(1696938104), BuildEntry083());
    public static AlgorithmDescriptor RegistryEntry084 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1506822639), ParameterKind.InputOutput, ResponseCacheTables.Lookup(882243775), BuildEntry084());
    public static AlgorithmDescriptor RegistryEntry085 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1911739374), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1822137280), BuildEntry085());
    public static AlgorithmDescriptor RegistryEntry086 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(96782108), ParameterKind.Output, ResponseCacheTables.Lookup(618546512), BuildEntry086());
    public static AlgorithmDescriptor RegistryEntry087 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2030664347), ParameterKind.InputOutput, ResponseCacheTables.Lookup(182577643), BuildEntry087());
    public static AlgorithmDescriptor RegistryEntry088 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(677172997), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1792291760), BuildEntry088());
    public static AlgorithmDescriptor RegistryEntry089 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1488065411), ParameterKind.Output, ResponseCacheTables.Lookup(1847492950), BuildEntry089());
    public static AlgorithmDescriptor RegistryEntry090 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1470455230), ParameterKind.InputOutput, ResponseCacheTables.Lookup(723895095), BuildEntry090());
    public static AlgorithmDescriptor RegistryEntry091 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1881123514), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1417526475), BuildEntry091());
    public static AlgorithmDescriptor RegistryEntry092 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(795575033), ParameterKind.Output, ResponseCacheTables.Lookup(633127228), BuildEntry092());
    public static AlgorithmDescriptor RegistryEntry093 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(900324754), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1299970953), BuildEntry093());
    public static AlgorithmDescriptor RegistryEntry094 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1470561254), ParameterKind.InputOutput, ResponseCacheTables.Lookup(129021064), BuildEntry094());
    /// <summary>
    /// Entries 095 and 096 go back to ParameterKind.None. Entries 097 to 102 then repeat the
    /// Output, InputOutput, InputOutput group twice more.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry095 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1152809347), ParameterKind.None, ResponseCacheTables.Lookup(372169764), BuildEntry095());
    public static AlgorithmDescriptor RegistryEntry096 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(378487592), ParameterKind.None, ResponseCacheTables.Lookup(2010439494), BuildEntry096());
    public static AlgorithmDescriptor RegistryEntry097 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(134543604), ParameterKind.Output, ResponseCacheTables.Lookup(197583008), BuildEntry097());
    public static AlgorithmDescriptor RegistryEntry098 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(781954584), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1513599169), BuildEntry098());
    public static AlgorithmDescriptor RegistryEntry099 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(307673456), ParameterKind.InputOutput, ResponseCacheTables.Lookup(19187193), BuildEntry099());
    public static AlgorithmDescriptor RegistryEntry100 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(797315786), ParameterKind.Output, ResponseCacheTables.Lookup(1377190775), BuildEntry100());
    public static AlgorithmDescriptor RegistryEntry101 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1404979996), ParameterKind.InputOutput, ResponseCacheTables.Lookup(2069828113), BuildEntry101());
    public static AlgorithmDescriptor RegistryEntry102 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1727238573), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1158390132), BuildEntry102());
    /// <summary>
    /// From entry 103 to entry 114, Input and InputOutput alternate, starting with Input at 103 and
    /// ending with InputOutput at 114.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry103 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(545393867), ParameterKind.Input, ResponseCacheTables.Lookup(31758839), BuildEntry103());
    public static AlgorithmDescriptor RegistryEntry104 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(856723415), ParameterKind.InputOutput, ResponseCacheTables.Lookup(629953479), BuildEntry104());
    public static AlgorithmDescriptor RegistryEntry105 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(583779858), ParameterKind.Input, ResponseCacheTables.Lookup(695749955), BuildEntry105());
    public static AlgorithmDescriptor RegistryEntry106 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(649441071), ParameterKind.InputOutput, ResponseCacheTables.Lookup(817037387), BuildEntry106());
    public static AlgorithmDescriptor RegistryEntry107 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1576185830), ParameterKind.Input, ResponseCacheTables.Lookup(1770133130), BuildEntry107());
    public static AlgorithmDescriptor RegistryEntry108 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(263802013), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1046400468), BuildEntry108());
    public static AlgorithmDescriptor RegistryEntry109 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(949738355), ParameterKind.Input, ResponseCacheTables.Lookup(1834691900), BuildEntry109());
    public static AlgorithmDescriptor RegistryEntry110 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(892246337), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1360100633), BuildEntry110());
    public static AlgorithmDescriptor RegistryEntry111 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1647946439), ParameterKind.Input, ResponseCacheTables.Lookup(2120144290), BuildEntry111());
    public static AlgorithmDescriptor RegistryEntry112 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(943082473), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1422997770), BuildEntry112());
    public static AlgorithmDescriptor RegistryEntry113 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2105670413), ParameterKind.Input, ResponseCacheTables.Lookup(1989204503), BuildEntry113());
    public static AlgorithmDescriptor RegistryEntry114 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(987699923), ParameterKind.InputOutput, ResponseCacheTables.Lookup(66293061), BuildEntry114());
    /// <summary>
    /// Entries 115 to 126 form an unbroken run of twelve descriptors with ParameterKind.None.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry115 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1945193140), ParameterKind.None, ResponseCacheTables.Lookup(1933319430), BuildEntry115());
    public static AlgorithmDescriptor RegistryEntry116 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1794890246), ParameterKind.None, ResponseCacheTables.Lookup(676643028), BuildEntry116());
    public static AlgorithmDescriptor RegistryEntry117 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1908775447), ParameterKind.None, ResponseCacheTables.Lookup(1625277466), BuildEntry117());
    public static AlgorithmDescriptor RegistryEntry118 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1717193122), ParameterKind.None, ResponseCacheTables.Lookup(1723836506), BuildEntry118());
    public static AlgorithmDescriptor RegistryEntry119 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(387894322), ParameterKind.None, ResponseCacheTables.Lookup(1373548368), BuildEntry119());
    public static AlgorithmDescriptor RegistryEntry120 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(657386723), ParameterKind.None, ResponseCacheTables.Lookup(972490496), BuildEntry120());
    public static AlgorithmDescriptor RegistryEntry121 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(105151625), ParameterKind.None, ResponseCacheTables.Lookup(1221246186), BuildEntry121());
    public static AlgorithmDescriptor RegistryEntry122 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(590609556), ParameterKind.None, ResponseCacheTables.Lookup(1392817167), BuildEntry122());
    public static AlgorithmDescriptor RegistryEntry123 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1841184990), ParameterKind.None, ResponseCacheTables.Lookup(859689213), BuildEntry123());
    public static AlgorithmDescriptor RegistryEntry124 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2041743526), ParameterKind.None, ResponseCacheTables.Lookup(1177301275), BuildEntry124());
    public static AlgorithmDescriptor RegistryEntry125 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1097530649), ParameterKind.None, ResponseCacheTables.Lookup(1867250727), BuildEntry125());
    public static AlgorithmDescriptor RegistryEntry126 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1084735126), ParameterKind.None, ResponseCacheTables.Lookup(1111611435), BuildEntry126());
    /// <summary>
    /// From entry 127, InputOutput and Input alternate again, this time starting with InputOutput.
    /// Up to 137 the InputOutput entries fall on odd numbers.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry127 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1342398357), ParameterKind.InputOutput, ResponseCacheTables.Lookup(102369001), BuildEntry127());
    public static AlgorithmDescriptor RegistryEntry128 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(222529407), ParameterKind.Input, ResponseCacheTables.Lookup(1763653481), BuildEntry128());
    public static AlgorithmDescriptor RegistryEntry129 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(278154983), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1215171110), BuildEntry129());
    public static AlgorithmDescriptor RegistryEntry130 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1453039380), ParameterKind.Input, ResponseCacheTables.Lookup(1256291333), BuildEntry130());
    public static AlgorithmDescriptor RegistryEntry131 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1583510468), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1789619819), BuildEntry131());
    public static AlgorithmDescriptor RegistryEntry132 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(480412785), ParameterKind.Input, ResponseCacheTables.Lookup(1838554109), BuildEntry132());
    public static AlgorithmDescriptor RegistryEntry133 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1766298546), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1807454855), BuildEntry133());
    public static AlgorithmDescriptor RegistryEntry134 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(762507809), ParameterKind.Input, ResponseCacheTables.Lookup(1101076961), BuildEntry134());
    public static AlgorithmDescriptor RegistryEntry135 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1519088249), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1001126927), BuildEntry135());
    public static AlgorithmDescriptor RegistryEntry136 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(601233871), ParameterKind.Input, ResponseCacheTables.Lookup(2128892333), BuildEntry136());
    public static AlgorithmDescriptor RegistryEntry137 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2146828745), ParameterKind.InputOutput, ResponseCacheTables.Lookup(323555840), BuildEntry137());
    public static AlgorithmDescriptor RegistryEntry138 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(442422943), ParameterKind.Input, ResponseCacheTables.Lookup(1325738849), BuildEntry138());
    /// <summary>
    /// Entry 139 follows 138 with a second Input in a row. Because of this, from 140 to the end the
    /// InputOutput entries fall on even numbers rather than odd ones.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry139 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(485916711), ParameterKind.Input, ResponseCacheTables.Lookup(754561765), BuildEntry139());
    public static AlgorithmDescriptor RegistryEntry140 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(657014990), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1073328217), BuildEntry140());
    public static AlgorithmDescriptor RegistryEntry141 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(469124745), ParameterKind.Input, ResponseCacheTables.Lookup(594187322), BuildEntry141());
    public static AlgorithmDescriptor RegistryEntry142 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(95815243), ParameterKind.InputOutput, ResponseCacheTables.Lookup(2117921318), BuildEntry142());
    public static AlgorithmDescriptor RegistryEntry143 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(2028849248), ParameterKind.Input, ResponseCacheTables.Lookup(1370601302), BuildEntry143());
    /// <summary>
    /// A field declared below this one is initialized after all those above it. An initializer that
    /// reads another field of this class sees null for any field declared later, because that field
    /// has not been assigned yet at that point.
    /// </summary>
    public static AlgorithmDescriptor RegistryEntry144 = new AlgorithmDescriptor(ResponseCacheTables.Lookup(1136423791), ParameterKind.InputOutput, ResponseCacheTables.Lookup(1904311293), BuildEntry144());
}
