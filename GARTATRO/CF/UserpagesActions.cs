/*
 * Runs the add and delete requests of the user actions page, dispatching on the action value. A
 * non-postback request with a delete action removes a row directly and writes no response. A
 * postback with an add action validates the form fields, inserts the row and writes a JSON status
 * object carrying the new table row. User actions are deleted by description and administrators by
 * ID, and each change is written to the configuration log. Any other action value does nothing.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/UserPages/UserpagesActions.aspx, the sibling of AssetpagesActions for the user pages: the
    /// action buttons of a user's page (tsysuseractions) and the administrator accounts allowed to run them
    /// (tsysadmins). The postback of the popups "adduseraction" and "actallowedadminadd" adds a row; "delTsysuseractions"
    /// and "deltsysadmin" (the delete links' rel) remove one.
    /// </summary>
    public static class UserpagesActions
    {
        public static void Load(Object sender, EventArgs e)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // Deletes arrive as non-postback requests from the delete links; adds arrive as
            // postbacks of the popup forms.
            if (!page.IsPostBack)
            {
                switch (context.Request["action"])
                {
                    case "delTsysuseractions":
                        deltsysuseractions();
                        break;
                    case "deltsysadmin":
                        deltsysadmin();
                        break;
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    case "adduseraction":
                        adduseraction();
                        break;
                    case "actallowedadminadd":
                        actallowedadminadd();
                        break;
                }
            }
        }

        private static void adduseraction()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                var icon = context.Request["Icon"];
                var action = (context.Request["aAction"] ?? "").Trim();
                var description = (context.Request["Description"] ?? "").Trim();
                // int.Parse throws on a missing or non-numeric Sortorder. The catch below turns
                // that into an error response and logs it, because it is not a CustomException.
                var sortorder = int.Parse(context.Request["Sortorder"]);
                // A ticked checkbox posts "on" and an unticked one posts nothing, so each flag
                // becomes 1 or 0.
                var enabled = context.Request["Enabled"] == "on" ? 1 : 0;
                var confirmation = context.Request["Confirmation"] == "on" ? 1 : 0;
                var advanced = context.Request["Advanced"] == "on" ? 1 : 0;

                if (description == "" || action == "")
                {
                    throw new CustomException("Description and action are required.");
                }
                // The description must be unique because deltsysuseractions identifies an action
                // by its description alone.
                if (DB.ExecuteDataset("SELECT Description FROM tsysuseractions WHERE Description=@p1", DB.NewDBParameter("@p1", description)).Rows.Count > 0)
                {
                    throw new CustomException("This Description exists! \n Please enter a unique Description.");
                }

                DB.ExecuteNonQuery(
                    "INSERT INTO tsysuseractions(Icon,Action,Description,Sortorder,enabled,confirmation,advanced) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                    DB.NewDBParameter("@p1", icon), DB.NewDBParameter("@p2", action), DB.NewDBParameter("@p3", description),
                    DB.NewDBParameter("@p4", sortorder), DB.NewDBParameter("@p5", enabled), DB.NewDBParameter("@p6", confirmation),
                    DB.NewDBParameter("@p7", advanced));

                // The cells of the added row are HTML-encoded for display. The icon is a file name
                // under the actions folder beneath General.PathPrefix().
                response.AddedRows.Add(new[]
                {
                    "<img width='16' height='16' src='" + General.PathPrefix() + "actions/" + HttpUtility.HtmlEncode(icon) + "'>",
                    HttpUtility.HtmlEncode(description), HttpUtility.HtmlEncode(action), sortorder.ToString(),
                    enabled.ToString(), confirmation.ToString(), advanced.ToString()
                });
                ConfigLog.Write((int)ChangeType.added, "Added User action '" + description + "'. (User actions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
            }

            page.Response.Write(response.GetJson());
        }

        private static void actallowedadminadd()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                var domain = (context.Request["Domain"] ?? "").Trim();
                var adminname = (context.Request["AdminName"] ?? "").Trim();

                if (domain == "" || adminname == "")
                {
                    throw new CustomException("Domain and administrator account are required.");
                }
                // The same domain and account pair cannot be added twice, but one account name may
                // exist under several domains.
                if (DB.ExecuteDataset("SELECT ID FROM tsysadmins WHERE Domain=@p1 AND AdminName=@p2",
                    DB.NewDBParameter("@p1", domain), DB.NewDBParameter("@p2", adminname)).Rows.Count > 0)
                {
                    throw new CustomException("This administrator account already exists!");
                }

                DB.ExecuteNonQuery("INSERT INTO tsysadmins(Domain,AdminName) VALUES(@p1,@p2)",
                    DB.NewDBParameter("@p1", domain), DB.NewDBParameter("@p2", adminname));
                // The new row's ID is read back as the largest ID in the table and sent as the
                // first cell of the added row.
                var id = DB.ExecuteScalar("SELECT MAX(ID) FROM tsysadmins");

                response.AddedRows.Add(new[] { id.ToString(), HttpUtility.HtmlEncode(domain), HttpUtility.HtmlEncode(adminname) });
                // The account is logged in the form domain\name.
                ConfigLog.Write((int)ChangeType.added, "Added allowed administrator '" + domain + "\\" + adminname + "'. (User actions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
            }

            page.Response.Write(response.GetJson());
        }

        private static void deltsysuseractions()
        {
            var context = HttpContext.Current;
            // The Description value is HTML-decoded before matching, so "A &amp; B" deletes the
            // action "A & B".
            var description = HttpUtility.HtmlDecode(context.Request["Description"]);

            // Removes every row with this description. There is at most one such row when rows are
            // added through adduseraction, which rejects duplicates.
            DB.ExecuteNonQuery("DELETE FROM tsysuseractions WHERE Description=@p1", DB.NewDBParameter("@p1", description));
            ConfigLog.Write((int)ChangeType.deleted, "Deleted User action '" + description + "'. (User actions)", User.Current());
        }

        private static void deltsysadmin()
        {
            var context = HttpContext.Current;
            // int.Parse throws on a missing or non-numeric ID. This method has no try block, so
            // the exception leaves Load.
            var id = int.Parse(context.Request["ID"]);

            DB.ExecuteNonQuery("DELETE FROM tsysadmins WHERE ID=@p1", DB.NewDBParameter("@p1", id));
            ConfigLog.Write((int)ChangeType.deleted, "Deleted allowed administrator " + id + ". (User actions)", User.Current());
        }
    }
}
