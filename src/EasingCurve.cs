internal readonly partial struct EasingCurve : IUnitSystem<EasingCurve>, IUnitProvider
{
    /// <summary>
    /// The system's base unit, in which its other units are measured.
    /// </summary>
    IDisplayable IUnitProvider.GetUnit() => Alpha;

    /// <summary>
    /// Both interface views return the same Alpha descriptor, so generic and non-generic callers
    /// get the same base unit.
    /// </summary>
    IUnitDescriptor<EasingCurve> IUnitSystem<EasingCurve>.GetUnit2() => Alpha;

    /// <summary>
    /// Alpha is built with only its code and two texts and no conversion delegates, matching its
    /// role as the base unit the other descriptors are measured in.
    /// </summary>
    public static readonly Descriptor5<EasingCurve> Alpha = new Descriptor5<EasingCurve>(ShortCode.EasingCurveAlpha, 
      TextTables.wfg(307236724), 
      TextTables.wfg(2061904432));
    
    /// <summary>
    /// Each non-base unit takes a ToBase and a FromBase delegate from the shared Functions
    /// instance. The two delegates must be inverses, so a value converted to the base and back
    /// returns unchanged. Beta passes 0 as its final argument, while Gamma through Theta pass 1.
    /// </summary>
    public static readonly Descriptor5<EasingCurve> Beta = new Descriptor5<EasingCurve>(ShortCode.EasingCurveBeta, 
      TextTables.wfg(216114913), 
      TextTables.wfg(1976540704), 
      EasingCurve.Functions.Instance.BetaToBase, 
      EasingCurve.Functions.Instance.BetaFromBase, 
      0);
    
    public static readonly Descriptor5<EasingCurve> Gamma = new Descriptor5<EasingCurve>(ShortCode.EasingCurveGamma, 
      TextTables.wfg(1097876206), 
      TextTables.wfg(1764119542), 
      EasingCurve.Functions.Instance.GammaToBase, 
      EasingCurve.Functions.Instance.GammaFromBase, 
      1);
    
    public static readonly Descriptor5<EasingCurve> Delta = new Descriptor5<EasingCurve>(ShortCode.EasingCurveDelta, 
      TextTables.wfg(1441180182), 
      TextTables.wfg(146374097), 
      EasingCurve.Functions.Instance.DeltaToBase, 
      EasingCurve.Functions.Instance.DeltaFromBase, 
      1);
    
    public static readonly Descriptor5<EasingCurve> Epsilon = new Descriptor5<EasingCurve>(ShortCode.EasingCurveEpsilon, 
      TextTables.wfg(125566150), 
      TextTables.wfg(2030484145), 
      EasingCurve.Functions.Instance.EpsilonToBase, 
      EasingCurve.Functions.Instance.EpsilonFromBase, 
      1);
    
    public static readonly Descriptor5<EasingCurve> Zeta = new Descriptor5<EasingCurve>(ShortCode.EasingCurveZeta, 
      TextTables.wfg(891940541), 
      TextTables.wfg(474842540), 
      EasingCurve.Functions.Instance.ZetaToBase, 
      EasingCurve.Functions.Instance.ZetaFromBase, 
      1);
    
    public static readonly Descriptor5<EasingCurve> Eta = new Descriptor5<EasingCurve>(ShortCode.EasingCurveEta, 
      TextTables.wfg(2074613886), 
      TextTables.wfg(1764762912), 
      EasingCurve.Functions.Instance.EtaToBase, 
      EasingCurve.Functions.Instance.EtaFromBase, 
      1);
    
    public static readonly Descriptor5<EasingCurve> Theta = new Descriptor5<EasingCurve>(ShortCode.EasingCurveTheta, 
      TextTables.wfg(147006139), 
      TextTables.wfg(463043922), 
      EasingCurve.Functions.Instance.ThetaToBase, 
      EasingCurve.Functions.Instance.ThetaFromBase, 
      1);
    
    /// <summary>
    /// The getter does not depend on the struct's state, so every EasingCurve returns the same
    /// display text.
    /// </summary>
    public string DisplayName {
        get {
            return TextTables.wfg(1770765265);
        }
    }
    
    /// <summary>
    /// ToString gives the system's display name rather than a value with its unit.
    /// </summary>
    public override string ToString()
    {
        return this.DisplayName;
    }
    
    [System.Serializable]
    private sealed partial class Functions
    {
        /// <summary>
        /// This single shared instance supplies every conversion delegate used above. It is created
        /// when the Functions class is first initialized, which happens when EasingCurve's static
        /// fields read Instance.
        /// </summary>
        public static readonly EasingCurve.Functions Instance = new EasingCurve.Functions();
    }
}
