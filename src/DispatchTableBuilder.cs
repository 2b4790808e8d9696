internal sealed partial class DispatchTableBuilder
{
    /// <summary>
    /// Set once in the constructor and kept for the builder's lifetime.
    /// </summary>
    private readonly ConstantTable table;

    public DispatchTableBuilder(ConstantTable table)
    {
        // The table is stored as given, with no null check.
        this.table = table;
    }

    /// <summary>
    /// Runs the virtualized method named by token over its boxed arguments. Its bytecode is not
    /// shipped and this build holds no interpreter, so the call fails with an exception that names
    /// the method's token.
    /// </summary>
    public void bolk(System.IO.Stream code, string token, object[] arguments)
    {
        // This method never returns normally: NotShipped only builds the exception, and the throw
        // happens here. The arguments array is never inspected, so a null, empty or full array
        // leads to the same exception.
        throw NotShipped(code, token);
    }

    /// <summary>
    /// Invoke takes the same parameters as bolk and forwards them unchanged, so it ends in the same
    /// MissingMethodException.
    /// </summary>
    public void Invoke(System.IO.Stream code, string token, object[] arguments)
    {
        bolk(code, token, arguments);
    }

    public void Execute(System.IO.Stream code, string token, object[] arguments)
    {
        // Execute is a second name for the same call; it behaves exactly like Invoke.
        bolk(code, token, arguments);
    }

    /// <summary>
    /// The form for generic methods and methods of generic types, which also passes their type
    /// arguments.
    /// </summary>
    public void BuildDispatchTable(System.IO.Stream code, string token, object[] arguments, System.Type[] parameterTypes, System.Type[] typeArguments, object[] methodArguments)
    {
        // Only code, token and arguments reach bolk. The parameter types, type arguments and
        // method arguments are accepted but never read, so the exception message is the same as
        // for the non-generic form.
        bolk(code, token, arguments);
    }

    /// <summary>
    /// The message depends only on whether code is null. A null stream gives the text about a
    /// missing bytecode resource, and any non-null stream gives the text about a missing
    /// interpreter. The stream is only compared with null and is never read, positioned or
    /// disposed, so its ownership stays with the caller.
    /// </summary>
    private static System.MissingMethodException NotShipped(System.IO.Stream code, string token)
    {
        // Example: with token "A1" and a null stream the message begins "The body of virtualized
        // method A1 is not available". A null token is concatenated as empty text, so the message
        // is still built without an exception.
        return new System.MissingMethodException(code == null
            ? "The body of virtualized method " + token + " is not available: the assembly ships no bytecode resource."
            : "The body of virtualized method " + token + " cannot run: this build holds no interpreter for its bytecode.");
    }

    /// <summary>
    /// Private nested static class holding 205 static DispatchHandler fields, Descriptor001 to
    /// Descriptor205. Being static, each field is shared by every DispatchTableBuilder instance and
    /// every thread. Being private, the class can be reached only from code inside
    /// DispatchTableBuilder, including its other partial declarations. None of the methods above
    /// read these fields.
    /// </summary>
    private static class DescriptorTable
    {
        /// <summary>
        /// Numbers are zero-padded to three digits, so the names sort in numeric order.
        /// </summary>
        public static DispatchHandler Descriptor001;
        public static DispatchHandler Descriptor002;
        public static DispatchHandler Descriptor003;
        public static DispatchHandler Descriptor004;
        public static DispatchHandler Descriptor005;
        public static DispatchHandler Descriptor006;
        public static DispatchHandler Descriptor007;
        public static DispatchHandler Descriptor008;
        public static DispatchHandler Descriptor009;
        public static DispatchHandler Descriptor010;
        public static DispatchHandler Descriptor011;
        public static DispatchHandler Descriptor012;
        public static DispatchHandler Descriptor013;
        public static DispatchHandler Descriptor014;
        public static DispatchHandler Descriptor015;
        public static DispatchHandler Descriptor016;
        public static DispatchHandler Descriptor017;
        public static DispatchHandler Descriptor018;
        public static DispatchHandler Descriptor019;
        public static DispatchHandler Descriptor020;
        public static DispatchHandler Descriptor021;
        public static DispatchHandler Descriptor022;
        public static DispatchHandler Descriptor023;
        public static DispatchHandler Descriptor024;
        public static DispatchHandler Descriptor025;
        public static DispatchHandler Descriptor026;
        public static DispatchHandler Descriptor027;
        public static DispatchHandler Descriptor028;
        public static DispatchHandler Descriptor029;
        public static DispatchHandler Descriptor030;
        public static DispatchHandler Descriptor031;
        public static DispatchHandler Descriptor032;
        public static DispatchHandler Descriptor033;
        public static DispatchHandler Descriptor034;
        public static DispatchHandler Descriptor035;
        public static DispatchHandler Descriptor036;
        public static DispatchHandler Descriptor037;
        public static DispatchHandler Descriptor038;
        public static DispatchHandler Descriptor039;
        public static DispatchHandler Descriptor040;
        public static DispatchHandler Descriptor041;
        public static DispatchHandler Descriptor042;
        public static DispatchHandler Descriptor043;
        public static DispatchHandler Descriptor044;
        public static DispatchHandler Descriptor045;
        public static DispatchHandler Descriptor046;
        public static DispatchHandler Descriptor047;
        public static DispatchHandler Descriptor048;
        public static DispatchHandler Descriptor049;
        public static DispatchHandler Descriptor050;
        public static DispatchHandler Descriptor051;
        public static DispatchHandler Descriptor052;
        public static DispatchHandler Descriptor053;
        public static DispatchHandler Descriptor054;
        public static DispatchHandler Descriptor055;
        public static DispatchHandler Descriptor056;
        public static DispatchHandler Descriptor057;
        public static DispatchHandler Descriptor058;
        public static DispatchHandler Descriptor059;
        public static DispatchHandler Descriptor060;
        public static DispatchHandler Descriptor061;
        public static DispatchHandler Descriptor062;
        public static DispatchHandler Descriptor063;
        public static DispatchHandler Descriptor064;
        public static DispatchHandler Descriptor065;
        public static DispatchHandler Descriptor066;
        public static DispatchHandler Descriptor067;
        public static DispatchHandler Descriptor068;
        public static DispatchHandler Descriptor069;
        public static DispatchHandler Descriptor070;
        public static DispatchHandler Descriptor071;
        public static DispatchHandler Descriptor072;
        public static DispatchHandler Descriptor073;
        public static DispatchHandler Descriptor074;
        public static DispatchHandler Descriptor075;
        public static DispatchHandler Descriptor076;
        public static DispatchHandler Descriptor077;
        public static DispatchHandler Descriptor078;
        public static DispatchHandler Descriptor079;
        public static DispatchHandler Descriptor080;
        public static DispatchHandler Descriptor081;
        public static DispatchHandler Descriptor082;
        public static DispatchHandler Descriptor083;
        public static DispatchHandler Descriptor084;
        public static DispatchHandler Descriptor085;
        public static DispatchHandler Descriptor086;
        public static DispatchHandler Descriptor087;
        public static DispatchHandler Descriptor088;
        public static DispatchHandler Descriptor089;
        public static DispatchHandler Descriptor090;
        public static DispatchHandler Descriptor091;
        public static DispatchHandler Descriptor092;
        public static DispatchHandler Descriptor093;
        public static DispatchHandler Descriptor094;
        public static DispatchHandler Descriptor095;
        public static DispatchHandler Descriptor096;
        public static DispatchHandler Descriptor097;
        public static DispatchHandler Descriptor098;
        public static DispatchHandler Descriptor099;
        public static DispatchHandler Descriptor100;
        public static DispatchHandler Descriptor101;
        public static DispatchHandler Descriptor102;
        public static DispatchHandler Descriptor103;
        public static DispatchHandler Descriptor104;
        public static DispatchHandler Descriptor105;
        public static DispatchHandler Descriptor106;
        public static DispatchHandler Descriptor107;
        public static DispatchHandler Descriptor108;
        public static DispatchHandler Descriptor109;
        public static DispatchHandler Descriptor110;
        public static DispatchHandler Descriptor111;
        public static DispatchHandler Descriptor112;
        public static DispatchHandler Descriptor113;
        public static DispatchHandler Descriptor114;
        public static DispatchHandler Descriptor115;
        public static DispatchHandler Descriptor116;
        public static DispatchHandler Descriptor117;
        public static DispatchHandler Descriptor118;
        public static DispatchHandler Descriptor119;
        public static DispatchHandler Descriptor120;
        public static DispatchHandler Descriptor121;
        public static DispatchHandler Descriptor122;
        public static DispatchHandler Descriptor123;
        public static DispatchHandler Descriptor124;
        public static DispatchHandler Descriptor125;
        public static DispatchHandler Descriptor126;
        public static DispatchHandler Descriptor127;
        public static DispatchHandler Descriptor128;
        public static DispatchHandler Descriptor129;
        public static DispatchHandler Descriptor130;
        public static DispatchHandler Descriptor131;
        public static DispatchHandler Descriptor132;
        public static DispatchHandler Descriptor133;
        public static DispatchHandler Descriptor134;
        public static DispatchHandler Descriptor135;
        public static DispatchHandler Descriptor136;
        public static DispatchHandler Descriptor137;
        public static DispatchHandler Descriptor138;
        public static DispatchHandler Descriptor139;
        public static DispatchHandler Descriptor140;
        public static DispatchHandler Descriptor141;
        public static DispatchHandler Descriptor142;
        public static DispatchHandler Descriptor143;
        public static DispatchHandler Descriptor144;
        public static DispatchHandler Descriptor145;
        public static DispatchHandler Descriptor146;
        public static DispatchHandler Descriptor147;
        public static DispatchHandler Descriptor148;
        public static DispatchHandler Descriptor149;
        public static DispatchHandler Descriptor150;
        public static DispatchHandler Descriptor151;
        public static DispatchHandler Descriptor152;
        public static DispatchHandler Descriptor153;
        public static DispatchHandler Descriptor154;
        public static DispatchHandler Descriptor155;
        public static DispatchHandler Descriptor156;
        public static DispatchHandler Descriptor157;
        public static DispatchHandler Descriptor158;
        public static DispatchHandler Descriptor159;
        public static DispatchHandler Descriptor160;
        public static DispatchHandler Descriptor161;
        public static DispatchHandler Descriptor162;
        public static DispatchHandler Descriptor163;
        public static DispatchHandler Descriptor164;
        public static DispatchHandler Descriptor165;
        public static DispatchHandler Descriptor166;
        public static DispatchHandler Descriptor167;
        public static DispatchHandler Descriptor168;
        public static DispatchHandler Descriptor169;
        public static DispatchHandler Descriptor170;
        public static DispatchHandler Descriptor171;
        public static DispatchHandler Descriptor172;
        public static DispatchHandler Descriptor173;
        public static DispatchHandler Descriptor174;
        public static DispatchHandler Descriptor175;
        public static DispatchHandler Descriptor176;
        public static DispatchHandler Descriptor177;
        public static DispatchHandler Descriptor178;
        public static DispatchHandler Descriptor179;
        public static DispatchHandler Descriptor180;
        public static DispatchHandler Descriptor181;
        public static DispatchHandler Descriptor182;
        public static DispatchHandler Descriptor183;
        public static DispatchHandler Descriptor184;
        public static DispatchHandler Descriptor185;
        public static DispatchHandler Descriptor186;
        public static DispatchHandler Descriptor187;
        public static DispatchHandler Descriptor188;
        public static DispatchHandler Descriptor189;
        public static DispatchHandler Descriptor190;
        public static DispatchHandler Descriptor191;
        public static DispatchHandler Descriptor192;
        public static DispatchHandler Descriptor193;
        public static DispatchHandler Descriptor194;
        public static DispatchHandler Descriptor195;
        public static DispatchHandler Descriptor196;
        public static DispatchHandler Descriptor197;
        public static DispatchHandler Descriptor198;
        public static DispatchHandler Descriptor199;
        public static DispatchHandler Descriptor200;
        public static DispatchHandler Descriptor201;
        public static DispatchHandler Descriptor202;
        public static DispatchHandler Descriptor203;
        public static DispatchHandler Descriptor204;
        /// <summary>
        /// Descriptor205 is the last field. The class offers no array or indexer, so each field is
        /// reached by name, and a new slot needs a new field.
        /// </summary>
        public static DispatchHandler Descriptor205;
    }
}
