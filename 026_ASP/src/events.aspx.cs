using global::GARTATRO.Enums;
using global::GARTATRO;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Event-log page for one asset: reads a page of entries and fills the source drop-down.
/// </summary>
public class events : NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

    public int reclength = 20;
    public string recsource;
    public int start;
    public DataTable DsEvents, rstsource;
    protected System.Web.UI.WebControls.DropDownList source;

    protected void Page_Init(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);

        //Get source from the URL (if available)
        if (Request["source"] == null) {
            // "%" is the value for every source; it is sent to the stored procedure as the source
            // filter.
            recsource = "%";
        } else {
            recsource = Request["source"];
        }

        //Get recordstart from the URL (if available)
        if (Request["start"] != null) {
            try {
                // A value that is not a number or does not fit an int falls back to 0.
                start = Convert.ToInt32(Request["start"]);
            } catch (Exception) {
                start = 0;
            }
        }

        //Check limits, minimum is 0.
        if (start <= 0) {
            start = 0;
        }


        // Gets reclength (20) rows starting at start, for example rows 40 to 59 when start is 40.
        DsEvents = DB.ExecuteObject("web50getEvents", start, reclength, true,
           DB.NewDBParameter("@comp", Request["AssetID"]),
            DB.NewDBParameter("@source", recsource));

        rstsource = DB.ExecuteObject("web50getsources", true, DB.NewDBParameter("@comp", Request["AssetID"]));

        // "All sources" goes in at index 0 with no value set beforehand; after binding its value
        // is set to "%".
        DataRow R = rstsource.NewRow();
        R["sourcename"] = "All sources";
        rstsource.Rows.InsertAt(R, 0);

        source.DataSource = rstsource;
        source.DataTextField = rstsource.Columns["Sourcename"].ColumnName;
        source.DataValueField = rstsource.Columns["Sourcename"].ColumnName;
        source.DataBind();
        source.Items[0].Value = "%";
        // If recsource is not among the bound values, setting
        // SelectedValue can throw.
        source.SelectedValue = recsource;
    }
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
