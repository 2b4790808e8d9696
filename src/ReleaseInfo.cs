/// <summary>
/// Holds two release records, a milestone and the latest release, each with a date, version and
/// URL, plus free-text notes. Outside the assembly the values are read-only; the setters are
/// internal, so only code in this assembly and in the test assembly named in InternalsVisibleTo can
/// assign them.
/// </summary>
internal sealed class ReleaseInfo : UnlockResponse
{
    /// <summary>
    /// Nothing converts or checks DateTimeKind here, so the UTC-named dates hold whatever was
    /// assigned. A date that was never set stays default(DateTime).
    /// </summary>
    private System.DateTime _milestoneDateUtc;
    
    /// <summary>
    /// The version and URL fields stay null until they are assigned, so readers must handle null.
    /// </summary>
    private System.Version _milestoneVersion;
    
    private string _milestoneUrl;
    
    private System.DateTime _latestDateUtc;
    
    private System.Version _latestVersion;
    
    private string _latestUrl;
    
    private string _notes;
    
    public System.DateTime Milestone_DateUTC {
        get {
            return this._milestoneDateUtc;
        }
        internal set {
            this._milestoneDateUtc = value;
        }
    }
    
    public System.Version Milestone_Version {
        get {
            return this._milestoneVersion;
        }
        internal set {
            this._milestoneVersion = value;
        }
    }
    
    public string Milestone_URL {
        get {
            return this._milestoneUrl;
        }
        internal set {
            this._milestoneUrl = value;
        }
    }
    
    public System.DateTime Latest_DateUTC {
        get {
            return this._latestDateUtc;
        }
        internal set {
            this._latestDateUtc = value;
        }
    }
    
    public System.Version Latest_Version {
        get {
            return this._latestVersion;
        }
        internal set {
            this._latestVersion = value;
        }
    }
    
    public string Latest_URL {
        get {
            return this._latestUrl;
        }
        internal set {
            this._latestUrl = value;
        }
    }
    
    public string Notes {
        get {
            return this._notes;
        }
        internal set {
            this._notes = value;
        }
    }
}
