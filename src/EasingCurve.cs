internal readonly partial struct EasingCurve : IUnitSystem<EasingCurve>, IUnitProvider
{
    /// <summary>
    /// Alpha passes no conversion functions, unlike every other entry, which gives functions to and
    /// from the base.
    /// </summary>
    public static readonly ave<EasingCurve> Alpha = new ave<EasingCurve>(hay.EasingCurveAlpha, 
      TextTables.wfg(307236724), 
      TextTables.wfg(2061904432));
    
    /// <summary>
    /// Beta is the only entry whose final argument is 0. The remaining entries all pass 1.
    /// </summary>
    public static readonly ave<EasingCurve> Beta = new ave<EasingCurve>(hay.EasingCurveBeta, 
      TextTables.wfg(216114913), 
      TextTables.wfg(1976540704), 
      EasingCurve.Functions.Instance.BetaToBase, 
      EasingCurve.Functions.Instance.BetaFromBase, 
      0);
    
    public static readonly ave<EasingCurve> Gamma = new ave<EasingCurve>(hay.EasingCurveGamma, 
      TextTables.wfg(1097876206), 
      TextTables.wfg(1764119542), 
      EasingCurve.Functions.Instance.GammaToBase, 
      EasingCurve.Functions.Instance.GammaFromBase, 
      1);
    
    public static readonly ave<EasingCurve> Delta = new ave<EasingCurve>(hay.EasingCurveDelta, 
      TextTables.wfg(1441180182), 
      TextTables.wfg(146374097), 
      EasingCurve.Functions.Instance.DeltaToBase, 
      EasingCurve.Functions.Instance.DeltaFromBase, 
      1);
    
    public static readonly ave<EasingCurve> Epsilon = new ave<EasingCurve>(hay.EasingCurveEpsilon, 
      TextTables.wfg(125566150), 
      TextTables.wfg(2030484145), 
      EasingCurve.Functions.Instance.EpsilonToBase, 
      EasingCurve.Functions.Instance.EpsilonFromBase, 
      1);
    
    public static readonly ave<EasingCurve> Zeta = new ave<EasingCurve>(hay.EasingCurveZeta, 
      TextTables.wfg(891940541), 
      TextTables.wfg(474842540), 
      EasingCurve.Functions.Instance.ZetaToBase, 
      EasingCurve.Functions.Instance.ZetaFromBase, 
      1);
    
    public static readonly ave<EasingCurve> Eta = new ave<EasingCurve>(hay.EasingCurveEta, 
      TextTables.wfg(2074613886), 
      TextTables.wfg(1764762912), 
      EasingCurve.Functions.Instance.EtaToBase, 
      EasingCurve.Functions.Instance.EtaFromBase, 
      1);
    
    public static readonly ave<EasingCurve> Theta = new ave<EasingCurve>(hay.EasingCurveTheta, 
      TextTables.wfg(147006139), 
      TextTables.wfg(463043922), 
      EasingCurve.Functions.Instance.ThetaToBase, 
      EasingCurve.Functions.Instance.ThetaFromBase, 
      1);
    
    /// <summary>
    /// Returns the same text for every value of the struct, so ToString cannot tell instances
    /// apart.
    /// </summary>
    public string DisplayName {
        get {
            return TextTables.wfg(1770765265);
        }
    }
    
    public override string ToString()
    {
        return this.DisplayName;
    }
    
    [System.Serializable]
    private sealed partial class Functions
    {
        /// <summary>
        /// A single shared instance supplies the conversion delegates used by the static entries
        /// above.
        /// </summary>
        public static readonly EasingCurve.Functions Instance = new EasingCurve.Functions();
    }
}
