public partial class ViewPage : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    public string Loadertext;
    
    public int NumberOfWidgets;
    
    public int tabID;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    
    public int TemplateID = 1;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl body;
    
    protected System.Web.UI.WebControls.RadioButtonList template;
    
    protected System.Web.UI.WebControls.DataList listDiv;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl pageHeader;
    
    public bool isGlobal;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl mainWidgets;
    
    /// <summary>
    /// Casts the context's profile to DefaultProfile; a null profile passes through as null, while
    /// a profile of any other type throws InvalidCastException.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// The application object gets the same explicit cast, so the same null and wrong-type
    /// behaviour applies.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Hides the inherited Master with a typed view of the same object; the cast throws unless
    /// base.Master is null or a main_master.
    /// </summary>
    public new ASP.main_master Master {
        get {
            return ((ASP.main_master)(base.Master));
        }
    }
}
