/*
 * Handles the requests of the relation type page: Load dispatches on action, taking edit and
 * remove only on a non-postback request and add only on a postback. Add and edit answer with
 * JsReturnObject JSON whose AddedRows carry the HTML-encoded values for the table. Remove answers
 * only when it fails, with status 500 and the message. Edit and remove both start with CustomType,
 * which loads the row and throws a CustomException for an unknown or built-in type. The handlers
 * turn any exception into the message sent back, and only non-custom ones are logged to file.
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
    /// ~/configuration/RelationalMapping/RelationalMappingActions.aspx: the postback of the "addrelationtype" popup
    /// adds a relation type; "editrelationtype" (inline edit of one column, named by the table cell's axis) and
    /// "removerelationtype" change or remove a custom type. Built-in types (Standard = 1) stay as they are.
    /// </summary>
    public static class RelationalMappingActions
    {
        public static void Load(Object sender, EventArgs e)
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            // The action must match the request kind; for example, a postback with
            // action=editrelationtype matches no case and writes nothing.
            if (!page.IsPostBack)
            {
                switch (context.Request["action"])
                {
                    case "editrelationtype":
                        editrelationtype();
                        break;
                    case "removerelationtype":
                        removerelationtype();
                        break;
                }
            }
            else
            {
                switch (context.Request["action"])
                {
                    case "addrelationtype":
                        addrelationtype();
                        break;
                }
            }
        }

        private static void addrelationtype()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                string name = (context.Request["name"] ?? "").Trim();
                string reversename = (context.Request["reversename"] ?? "").Trim();
                string icon10 = context.Request["icon10"];
                string icon16 = context.Request["icon16"];

                // The names are trimmed first, so whitespace-only names count as empty.
                if (name == "" || reversename == "")
                {
                    throw new CustomException("Name and reverse name are required.");
                }
                // Only Name is checked for duplicates; a reverse name already used by another type
                // is accepted.
                if (DB.ExecuteDataset("SELECT RelationTypeID FROM tsysAssetRelationTypes WHERE Name=@name", DB.NewDBParameter("@name", name)).Rows.Count > 0)
                {
                    throw new CustomException("This Relation type already exists!");
                }

                // Standard is always 0, so added types count as custom and can later be edited or
                // removed.
                DB.ExecuteNonQuery("INSERT INTO tsysAssetRelationTypes(Name,ReverseName,RelationTypeIcon10,RelationTypeIcon16,Standard) VALUES(@p1,@p2,@p3,@p4,0)",
                    DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", reversename),
                    DB.NewDBParameter("@p3", icon10), DB.NewDBParameter("@p4", icon16));
                // The highest RelationTypeID is taken as the id of the row just inserted, to send
                // it back with the new row.
                var id = DB.ExecuteScalar("SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes");

                // The new row goes back as id, name, reverse name and both icons, each text
                // HTML-encoded.
                response.AddedRows.Add(new[] { id.ToString(), HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(reversename), HttpUtility.HtmlEncode(icon10), HttpUtility.HtmlEncode(icon16) });
                ConfigLog.Write((int)ChangeType.added, "Added Relation type '" + name + "'. (Relation types)", User.Current());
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

        /// <summary>The custom type with this id, or an error for an unknown or built-in one.</summary>
        private static DataRow CustomType(string id)
        {
            DataTable dt = DB.ExecuteDataset("SELECT RelationTypeID, Name, Standard FROM tsysAssetRelationTypes WHERE RelationTypeID=@id",
                DB.NewDBParameter("@id", int.Parse(id)));
            if (dt.Rows.Count == 0)
            {
                throw new CustomException("This Relation type does not exist.");
            }
            // Standard 1 converts to true, so built-in types are refused before any change.
            if (Convert.ToBoolean(dt.Rows[0]["Standard"]))
            {
                throw new CustomException("Built-in relation types can not be changed.");
            }
            return dt.Rows[0];
        }

        private static void editrelationtype()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;
            var response = new JsReturnObject();

            try
            {
                // CustomType runs first, so an unknown or built-in id fails before the column is
                // even looked at.
                DataRow type = CustomType(context.Request["id"]);
                string value = (context.Request["value"] ?? "").Trim();
                string column;
                // The table cells' axis names
                switch (context.Request["column"])
                {
                    case "RelationTypename": column = "Name"; break;
                    case "RelationTypenameReverse": column = "ReverseName"; break;
                    case "RelationTypeIcon10": column = "RelationTypeIcon10"; break;
                    case "RelationTypeIcon16": column = "RelationTypeIcon16"; break;
                    // The column name is joined into the SQL text below, so only these four mapped
                    // names can reach it; any other axis throws.
                    default: throw new CustomException("Unknown column.");
                }
                // The check applies to the icon columns too, so an icon cannot be set to empty
                // either.
                if (value == "")
                {
                    throw new CustomException("Name and reverse name are required.");
                }

                DB.ExecuteNonQuery("UPDATE tsysAssetRelationTypes SET " + column + "=@value WHERE RelationTypeID=@id",
                    DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", type["RelationTypeID"]));

                response.AddedRows.Add(new[] { HttpUtility.HtmlEncode(value) });
                // type["Name"] was read before the update, so a renamed type is logged under its
                // old name, with the posted original value and the new value.
                ConfigLog.Write((int)ChangeType.updated, "Altered Relation type '" + type["Name"] + "'. (Relation types)", context.Request["originalvalue"], value, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                response.Error = true;
                response.Emsg = ex.Message;
                // Needed to reset the inline edit
                response.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(response.GetJson());
        }

        private static void removerelationtype()
        {
            var page = (System.Web.UI.Page)HttpContext.Current.Handler;
            var context = HttpContext.Current;

            try
            {
                DataRow type = CustomType(context.Request["id"]);
                // A single relation that uses the type is enough to block the delete.
                if (DB.ExecuteDataset("SELECT RelationID FROM tblAssetRelations WHERE Type=@id", DB.NewDBParameter("@id", type["RelationTypeID"])).Rows.Count > 0)
                {
                    throw new CustomException("There are some assets which use this relation type!");
                }
                // A successful delete writes no body and leaves the status at 200.
                DB.ExecuteNonQuery("DELETE FROM tsysAssetRelationTypes WHERE RelationTypeID=@id", DB.NewDBParameter("@id", type["RelationTypeID"]));
                ConfigLog.Write((int)ChangeType.deleted, "Deleted Relation type '" + type["Name"] + "'. (Relation types)", User.Current());
            }
            catch (Exception ex)
            {
                // As for the asset states: javascript shows the message when the delete fails.
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }
    }
}
