/*
 * Adds, edits, deletes and lists the API keys stored in tsysApiKeys. The parameterless Load checks
 * the EditConfiguration role and then dispatches on ?action, with SaveKey and DeleteKey each
 * writing one JsReturnObject as JSON. Expected failures are thrown as CustomException, and their
 * message reaches the client. Any other exception is also logged to file before being reported the
 * same way.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// The keys that open the web service API (WS/Api.asmx.cs looks a request's key up in tsysApiKeys).
    /// ~/configuration/Api/HelpdeskApi.aspx lists them; ~/configuration/Api/ApiActions.aspx shows the popups
    /// "addapikey" (Form3) and "editapikey" (Form4), saves them on their postback and deletes a key ("deleteapikey").
    /// </summary>
    public static class ApiKeys
    {
        /// <summary>
        /// Fills the key list sorted by description; key is bracketed because it is a reserved word
        /// in T-SQL.
        /// </summary>
        public static void Load(ref DataTable apikeys)
        {
            apikeys = DB.ExecuteDataset("SELECT keyid, description, [key] FROM tsysApiKeys ORDER BY description");
        }

        public static void Load()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // The page itself checks website access only; changing the keys is configuration.
            User.Current().CheckRoleRedirect(Enums.Permission.EditConfiguration);
            // A missing or unknown action does nothing. Add and edit save only on postback, so the
            // first request just renders the popup form.
            switch (context.Request["action"])
            {
                case "addapikey":
                    if (page.IsPostBack)
                    {
                        SaveKey(null);
                    }
                    break;
                case "editapikey":
                    if (page.IsPostBack)
                    {
                        SaveKey(context.Request["id"]);
                    }
                    break;
                case "deleteapikey":
                    DeleteKey();
                    break;
            }
        }

        private static void SaveKey(string id)
        {
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                string description = (context.Request["description"] ?? "").Trim();
                string key = (context.Request["apikey"] ?? "").Trim();

                if (description == "" || key == "")
                {
                    throw new CustomException("Description and key are required.");
                }
                // A new key passes @id 0, so the lookup is made with keyid<>0; on edit the key's
                // own row is excluded, so resaving it unchanged passes. A non-numeric id makes
                // int.Parse throw, which ends in the logged error branch.
                if (DB.ExecuteDataset("SELECT keyid FROM tsysApiKeys WHERE [key]=@key AND keyid<>@id", DB.NewDBParameter("@key", key),
                    DB.NewDBParameter("@id", id == null ? 0 : int.Parse(id))).Rows.Count > 0)
                {
                    throw new CustomException("This key already exists!");
                }

                if (id == null)
                {
                    DB.ExecuteNonQuery("INSERT INTO tsysApiKeys(description,[key]) VALUES(@description,@key)",
                        DB.NewDBParameter("@description", description), DB.NewDBParameter("@key", key));
                    // The highest keyid is taken as the new row's id, and that id goes back to the
                    // client.
                    id = DB.ExecuteScalar("SELECT MAX(keyid) FROM tsysApiKeys").ToString();
                    ConfigLog.Write((int)ChangeType.added, "Added API key '" + description + "'. (API keys)", User.Current());
                }
                else
                {
                    // Editing a key that was deleted meanwhile gives an error instead of an UPDATE
                    // that changes nothing.
                    if (DB.ExecuteScalar("SELECT keyid FROM tsysApiKeys WHERE keyid=@id", DB.NewDBParameter("@id", int.Parse(id))) == null)
                    {
                        throw new CustomException("This API key does not exist.");
                    }
                    DB.ExecuteNonQuery("UPDATE tsysApiKeys SET description=@description, [key]=@key WHERE keyid=@id",
                        DB.NewDBParameter("@description", description), DB.NewDBParameter("@key", key), DB.NewDBParameter("@id", int.Parse(id)));
                    ConfigLog.Write((int)ChangeType.updated, "Altered API key '" + description + "'. (API keys)", User.Current());
                }

                // The client adds or refreshes its list row from the id and description. The
                // description is encoded because it is user text written into the page.
                response.AddedRows.Add(new[] { id, HttpUtility.HtmlEncode(description) });
            }
            catch (Exception ex)
            {
                // This is an exact type match, so a subclass of CustomException is logged like any
                // other error.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
            }

            // The JSON is written on success and on failure alike; Error and Emsg tell the two
            // apart.
            context.Response.Write(response.GetJson());
        }

        private static void DeleteKey()
        {
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                // The description is read first so the config log can name the deleted key. A null
                // result means there is no row with that id.
                var description = DB.ExecuteScalar("SELECT description FROM tsysApiKeys WHERE keyid=@id", DB.NewDBParameter("@id", int.Parse(context.Request["id"])));
                if (description == null)
                {
                    throw new CustomException("This API key does not exist.");
                }
                DB.ExecuteNonQuery("DELETE FROM tsysApiKeys WHERE keyid=@id", DB.NewDBParameter("@id", int.Parse(context.Request["id"])));
                ConfigLog.Write((int)ChangeType.deleted, "Deleted API key '" + description + "'. (API keys)", User.Current());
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

            context.Response.Write(response.GetJson());
        }
    }
}
