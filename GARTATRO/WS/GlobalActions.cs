/*
 * Routes a request to one of three handlers by its "action" value: logging a client script error,
 * fetching a thumbnail, or resolving an action for an asset or an AD user. The two lookup handlers
 * fill a JsReturnObject, putting the result in Emsg or setting Error on failure, and write it to
 * the response as JSON. Action lookup reads the action row first, then checks the current user's
 * role against its Advanced flag, then reads the asset or user row before calling General.
 */
using System;
using GARTATRO.WS.Exclude;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Exceptions;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
  public class GlobalActions
  {
    public static void Load(object sender, System.EventArgs e)
    {
      HttpContext context = HttpContext.Current;

      // The action value is lowercased, so matching ignores case. A request with an unmatched
      // action writes nothing, and one with no action value fails on ToLower.
      switch (context.Request["action"].ToLower())
      {
        case "jserror":
          ErrorLogging.WriteJSError();
          break;
        case "getthumbnail":
          GetThumbnail();
          break;
        case "getaction":
          Getaction();
          break;
      }
    }

    private static void GetThumbnail()
    {
      HttpContext context = HttpContext.Current;

      JsReturnObject jsreturn = new JsReturnObject();

      try
      {
        // Absent parameters fall back to type 1, size 50, id -2 and empty strings. A non-numeric
        // value makes int.Parse throw, and the catch sets Error with no message.
        jsreturn.Emsg = General.GetThumbnail(int.Parse(context.Request["type"] ?? "1"), int.Parse(context.Request["size"] ?? "50"), int.Parse(context.Request["id"] ?? "-2"), context.Request["userdomain"] ?? "", context.Request["username"] ?? "", context.Request["upn"] ?? "", false);
      }
      catch
      {
        jsreturn.Error = true;
      }

      // The JSON is written in both the success and the error case.
      context.Response.Write(jsreturn.GetJson());
    }

    private static void Getaction()
    {
      HttpContext context = HttpContext.Current;

      JsReturnObject jsreturn = new JsReturnObject();
      // dtasset and dtuser start as null, and only the branch chosen by methodid fills one of
      // them.
      DataTable dtaction, dtasset = default(DataTable), dtuser = default(DataTable);
      try
      {
        // A missing or non-numeric id throws a non-CustomException, so it is logged and reported
        // with the generic message below.
        int methodid = int.Parse(context.Request["methodid"]);
        int actionid = int.Parse(context.Request["actionid"]);
        int assetid = int.Parse(context.Request["assetid"]);
        string userdomain = context.Request["userdomain"];
        string username = context.Request["username"];

        // methodid 1 resolves an asset action from tsysactions, and 2 resolves a user action from
        // tsysuseractions. Any other value leaves Emsg unset and Error false.
        if (methodid == 1)
        {
          string sqlaction = "SELECT ActionID, Action, Advanced FROM tsysactions WHERE (enabled = 1) AND ActionID = @actionid";
          dtaction = DB.ExecuteDataset(sqlaction, DB.NewDBParameter("@actionid", actionid));

          if (dtaction.Rows.Count == 0)
            throw new CustomException("Action not found.");

          // The Advanced flag, read through Utils.FixDbNull, picks the required role: a
          // non-advanced action needs BasicActions and an advanced one needs AdvancedActions.
          if (!Utils.FixDbNull<bool>(dtaction.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.BasicActions))
            throw new CustomException("You don't have permission to perform basic actions.");

          if (Utils.FixDbNull<bool>(dtaction.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.AdvancedActions))
            throw new CustomException("You don't have permission to perform advanced actions.");

          string sqlasset = @"SELECT tblAssets.Assetname, tblAssets.Domain, tblAssets.Username, tblAssets.Userdomain, tblAssetCustom.Serialnumber, 
                                                        tblAssets.IPAddress, tblAssets.FQDN, tblAssets.Scanserver, tblAssets.Mac, tblAssetCustom.DNSName, tblAssets.Assettype
                                                        FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID = @assetid";

          dtasset = DB.ExecuteDataset(sqlasset, DB.NewDBParameter("@assetid", assetid));

          if (dtasset.Rows.Count == 0)
            throw new CustomException("Asset not found.");

          // Every column is passed as text through ToString, so a DBNull column becomes an empty
          // string.
          jsreturn.Emsg = General.Getaction(dtaction.Rows[0]["Action"].ToString(), dtasset.Rows[0]["Assetname"].ToString(), dtasset.Rows[0]["Domain"].ToString(), dtasset.Rows[0]["Username"].ToString(), dtasset.Rows[0]["Userdomain"].ToString(), dtasset.Rows[0]["Serialnumber"].ToString(), dtasset.Rows[0]["IPAddress"].ToString(), dtasset.Rows[0]["FQDN"].ToString(), dtasset.Rows[0]["Scanserver"].ToString(), dtasset.Rows[0]["Mac"].ToString(), dtasset.Rows[0]["DNSName"].ToString(), dtasset.Rows[0]["Assettype"].ToString(), General.GetActionpath(), assetid.ToString(), false);
        }
        else if (methodid == 2)
        {
          string sqlaction = "SELECT ActionID, Action, Advanced FROM tsysuseractions WHERE (enabled = 1) AND ActionID = @actionid";
          dtaction = DB.ExecuteDataset(sqlaction, DB.NewDBParameter("@actionid", actionid));

          if (dtaction.Rows.Count == 0)
            throw new CustomException("Action not found.");

          if (!Utils.FixDbNull<bool>(dtaction.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.BasicActions))
            throw new CustomException("You don't have permission to perform basic actions.");

          if (Utils.FixDbNull<bool>(dtaction.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.AdvancedActions))
            throw new CustomException("You don't have permission to perform advanced actions.");

          string sqluser = @"SELECT Username, Userdomain, Displayname, Telephone, Fax, Mobile, Email, OU, Name FROM tblADusers 
                                                            WHERE Userdomain = @userdomain AND Username = @username";

          dtuser = DB.ExecuteDataset(sqluser, DB.NewDBParameter("@userdomain", userdomain), DB.NewDBParameter("@username", username));

          if (dtuser.Rows.Count == 0)
            throw new CustomException("User not found.");

          // The last argument builds a distinguished name and escapes commas in Name with a
          // backslash. For example, Name "Doe, Jane" and OU "OU=Staff,DC=x" give "CN=Doe\,
          // Jane,OU=Staff,DC=x".
          jsreturn.Emsg = General.Getuseraction(dtaction.Rows[0]["Action"].ToString(), dtuser.Rows[0]["Username"].ToString(), dtuser.Rows[0]["Userdomain"].ToString(), dtuser.Rows[0]["Displayname"].ToString(), dtuser.Rows[0]["Telephone"].ToString(), dtuser.Rows[0]["Fax"].ToString(), dtuser.Rows[0]["Mobile"].ToString(), dtuser.Rows[0]["Email"].ToString(), dtuser.Rows[0]["OU"].ToString(), "CN=" + dtuser.Rows[0]["Name"].ToString().Replace(",", @"\,") + "," + dtuser.Rows[0]["OU"], General.GetActionpath());
        }

      }
      catch (Exception ex)
      {
        jsreturn.Error = true;
        // A CustomException message is shown to the caller as is, while any other exception is
        // logged to file and replaced by a fixed message. The check compares the exact type, so a
        // subclass of CustomException takes the logging path.
        if (ex.GetType() != typeof(CustomException))
        {
          ErrorLogging.LogToFile(ex, "");
          jsreturn.Emsg = "An error occurred while fetching the required action parameters.";
        }
        else
          jsreturn.Emsg = ex.Message;
      }

      ((Page)HttpContext.Current.Handler).Response.Write(jsreturn.GetJson());
    }
  }
}
