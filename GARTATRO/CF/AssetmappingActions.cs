/*
 * Handles both steps of the asset mapping popups. A first GET of adddevice fills the device type
 * list, and a postback routes on action to adddevice or addassettype. Each of those reads the
 * posted fields, checks them in order, inserts one row, and writes one JsReturnObject as JSON.
 * That object carries either the new table row or the error message. Failed checks raise
 * CustomException, which reaches the client without being logged to file; any other exception is
 * logged as well.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    /// <summary>
    /// ~/configuration/AssetMapping/AssetMappingActions.aspx: the popups "adddevice" (an SNMP OID mapped to an
    /// asset type and model, tsysOIDLookup) and "addassettype" (a new asset type with its icons, tsysAssetTypes).
    /// The first GET fills the form; the postback of the form saves it and answers with a JsReturnObject.
    /// </summary>
    public static class AssetmappingActions
    {
        /// <summary>
        /// Treats the current handler as a Page, so it must run during a Web Forms page request. A
        /// GET for addassettype, a GET with no action and a postback with an unknown action do
        /// nothing here and write no JSON.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            if (!page.IsPostBack)
            {
                if (context.Request["action"] == "adddevice")
                {
                    // The device types to pick from
                    var assetType = (DropDownList)page.FindControl("assetType");
                    // The page must contain a DropDownList with ID assetType, or FindControl
                    // yields null. Each item shows the type name and posts the AssetType number,
                    // which adddevice parses.
                    foreach (DataRow row in DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename").Rows)
                    {
                        assetType.Items.Add(new ListItem(row["AssetTypename"].ToString(), row["AssetType"].ToString()));
                    }
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    case "adddevice":
                        adddevice();
                        break;
                    case "addassettype":
                        addassettype();
                        break;
                }
            }
        }

        /// <summary>
        /// All checks run before the insert, and the first failure ends the method with its
        /// message. They test, in order, for an empty OID, an OID already in tsysOIDLookup, and an
        /// AssetType unknown to tsysAssetTypes. A missing or non-numeric assetType makes int.Parse
        /// throw before any check, and the catch turns that into an error reply plus a log entry.
        /// </summary>
        private static void adddevice()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                string oid = (context.Request["OID"] ?? "").Trim();
                string model = (context.Request["model"] ?? "").Trim();
                int assettype = int.Parse(context.Request["assetType"]);

                if (oid == "")
                {
                    throw new CustomException("Snmp OID is empty.");
                }
                if (DB.ExecuteDataset("SELECT OID FROM tsysOIDLookup WHERE OID=@oid", DB.NewDBParameter("@oid", oid)).Rows.Count > 0)
                {
                    throw new CustomException("This Snmp OID already exists!");
                }
                var typename = DB.ExecuteScalar("SELECT AssetTypename FROM tsysAssetTypes WHERE AssetType=@type", DB.NewDBParameter("@type", assettype));
                if (typename == null)
                {
                    throw new CustomException("Unknown device type.");
                }

                DB.ExecuteNonQuery("INSERT INTO tsysOIDLookup(OID,AssetType,Model) VALUES(@p1,@p2,@p3)",
                    DB.NewDBParameter("@p1", oid), DB.NewDBParameter("@p2", assettype), DB.NewDBParameter("@p3", model));

                // The row for the client table is HTML-encoded and holds the OID, the type's name
                // as looked up rather than the posted number, and the model.
                response.AddedRows.Add(new[] { HttpUtility.HtmlEncode(oid), HttpUtility.HtmlEncode(typename.ToString()), HttpUtility.HtmlEncode(model) });
                ConfigLog.Write((int)ChangeType.added, "Added device mapping '" + oid + "'. (Asset mapping)", User.Current());
            }
            catch (Exception ex)
            {
                // The exact type is compared, so only CustomException itself counts as an expected
                // message; other exceptions, subclasses included, also go to the log file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
            }

            // Written whether or not the insert happened; on failure Error is true and Emsg holds
            // the exception's message.
            page.Response.Write(response.GetJson());
        }

        /// <summary>
        /// Only the name is trimmed and required; the three icon fields are stored as posted and
        /// may be null when absent. A name already in tsysAssetTypes is refused before a number is
        /// assigned.
        /// </summary>
        private static void addassettype()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                string name = (context.Request["name"] ?? "").Trim();
                string icon10 = context.Request["icon10"];
                string icon16 = context.Request["icon16"];
                string icon48 = context.Request["icon48"];

                if (name == "")
                {
                    throw new CustomException("Asset type name is empty.");
                }
                if (DB.ExecuteDataset("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename=@name", DB.NewDBParameter("@name", name)).Rows.Count > 0)
                {
                    throw new CustomException("This Asset type already exists!");
                }

                // The next free asset type number
                int assettype = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(AssetType) FROM tsysAssetTypes")) + 1;

                // With a highest AssetType of 12, the new type is stored as 13, and that number
                // leads the row sent back unencoded.
                DB.ExecuteNonQuery("INSERT INTO tsysAssetTypes(AssetType,AssetTypename,AssetTypeIcon10,AssetTypeIcon16,AssetTypeIcon48) VALUES(@p1,@p2,@p3,@p4,@p5)",
                    DB.NewDBParameter("@p1", assettype), DB.NewDBParameter("@p2", name), DB.NewDBParameter("@p3", icon10),
                    DB.NewDBParameter("@p4", icon16), DB.NewDBParameter("@p5", icon48));

                response.AddedRows.Add(new[] { assettype.ToString(), HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(icon10), HttpUtility.HtmlEncode(icon16), HttpUtility.HtmlEncode(icon48) });
                ConfigLog.Write((int)ChangeType.added, "Added Asset type '" + name + "'. (Asset mapping)", User.Current());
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
    }
}
