#pragma warning disable 1591

namespace ASP
{
    
    
    public partial class scanning_scanningmethods_showoptions_aspx
    {
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        /// <summary>
        /// ShowOptions control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm ShowOptions;
        
        /// <summary>
        /// systemsdone control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl systemsdone;
        
        /// <summary>
        /// lblUsersDone control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblUsersDone;
        
        /// <summary>
        /// lblUsers control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblUsers;
        
        /// <summary>
        /// lblNetworkDevices control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblNetworkDevices;
        
        /// <summary>
        /// lblNetworkDevicesTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblNetworkDevicesTotal;
        
        /// <summary>
        /// lblActiveDirDone control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblActiveDirDone;
        
        /// <summary>
        /// lblActiveDir control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblActiveDir;
        
        /// <summary>
        /// lblRange control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblRange;
        
        /// <summary>
        /// lblRangeTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblRangeTotal;
        
        /// <summary>
        /// lblSignificantProps control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblSignificantProps;
        
        /// <summary>
        /// lblSignificantPropsPct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblSignificantPropsPct;
        
        /// <summary>
        /// lblAssetsChanged control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblAssetsChanged;
        
        /// <summary>
        /// lblAssetsChangedTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblAssetsChangedTotal;
        
        /// <summary>
        /// lblVmware control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblVmware;
        
        /// <summary>
        /// lblVmwareTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblVmwareTotal;
        
        /// <summary>
        /// lblHyperV control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblHyperV;
        
        /// <summary>
        /// lblHyperVTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblHyperVTotal;
        
        /// <summary>
        /// lblAzure control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblAzure;
        
        /// <summary>
        /// lblAzureTotal control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Ralvorix.Web.Controls.LangLabel lblAzureTotal;
    }
}

#pragma warning restore 1591
