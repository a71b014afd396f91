/*
 * Handles the asset-management requests that a page posts or fetches, choosing one action from the
 * request's "action" value and, for some actions, from whether the hosting Page is posting back.
 * Load is one long if/else chain. Most branches first call CheckRoleRedirect for a permission,
 * then run parameterised SQL through DB and write JSON, plain text, a redirect or a small script
 * to the response. ExportAssets, RemoveAssets, Rescan and Wol are helpers that Load calls for the
 * grid, delete, rescan and wake-on-LAN actions, and AssetFilter turns a typed date search into a
 * LIKE pattern for ExportAssets. IsValidColumnName and IsInsideFolder restrict the text that gets
 * spliced into SQL column names and into file paths. Shared state lives in the session (Webuser,
 * QRIDS, QRhost, assetsexport, bannershown), in application state (the assetpictures hashtable and
 * AssetThumbnailVersions), and in files under ~/DOCS and ~/assetpictures.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using GARTATRO.Enums;

#endregion


namespace GARTATRO.WS
{
    /// <summary>
    /// Static holder with no fields. Every value a branch needs comes from HttpContext.Current, the
    /// hosting Page, the database or the parameters of Load.
    /// </summary>
    public static class AssetActions
    {
        /// <summary>
        /// Runs exactly one action per call, and the first matching test in chain order wins.
        /// fileup and txtdocname are read only by addDoc. OUTcomment is filled only by a
        /// non-postback editcomment and is empty otherwise. customFieldValues is replaced by the
        /// assetfieldschange and testfieldschange branches, and untouched by all others.
        /// </summary>
        public static void Load(object sender, EventArgs e, FileUpload fileup, TextBox txtdocname, out string OUTcomment, ref DataTable customFieldValues)
 	{
 		// These locals are declared once and reused by many unrelated branches, so a value left in
 		// one of them means nothing outside the branch that set it.
 		string sql;
 		string sitelocale;
 		string comment;
 		string comId;
 		string user;
 		DateTime now;
 		// tempsuu holds a different list in each branch that uses it: the allowed extensions in
 		// addDoc, the group IDs in addtogroup, the asset IDs for QR codes, the selected field
 		// names in the field-change actions, and the asset IDs in selectasset.
 		string[] tempsuu;
 		// type is also reused: it holds the QR type code, the comma-joined asset type names, a
 		// normalised custom column name, and the packed relation string in selectasset.
 		string type;
 		WebUser currentuser;
 		string currentusertoadd;
 		string relationtype;
 		// allNames, allValues and allTypes are parallel arrays in assetfieldschange; the same
 		// index in each describes one built-in field. allValues is also reused for the asset IDs
 		// in qrcodesingle and for the user entries in selectuser.
 		string[] allNames;
 		string[] allValues;
 		string[] allTypes;
 		JsReturnObject jreturnobject;
 		HttpContext context;
 		// This runs before any action is chosen, so every branch, including those without a
 		// CheckRoleRedirect call, first requires website access.
 		User.Current().CheckUserWebsiteAccess();
 		// An out parameter must be assigned on every path, so it is set to empty here and only the
 		// editcomment read branch replaces it.
 		OUTcomment = "";
 		context = HttpContext.Current;
 		// Deletes the SNMP MAC rows marked offline (online = 0) for one asset. A non-numeric
 		// assetid makes int.Parse throw, and nothing in this branch catches it.
 		if (context.Request["action"] == "removeDisconnected") {
 			int assetId = int.Parse(context.Request["assetid"]);
 			sql = "DELETE FROM tblSNMPAssetMac WHERE assetid = @assetid AND online = 0";
 			DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetid", assetId));
 		}
 		else {
 			// First visit to the edit-comment form: loads the current text into OUTcomment for the
 			// page to show. An unknown commentId returns no row, so Rows[0] throws.
 			if ((context.Request["action"] == "editcomment") && (!((Page)HttpContext.Current.Handler).IsPostBack)) {
 				User.Current().CheckRoleRedirect(Enums.Permission.AddComments);
 				comId = context.Request["commentId"];
 				sql = "SELECT Comment FROM tblAssetComments WHERE CommentID=@id";
 				OUTcomment = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", int.Parse(comId))).Rows[0]["Comment"].ToString();
 			}
 			else {
 				// Saving an edited comment overwrites its text, author and timestamp in one
 				// UPDATE. The reply is a JSON array of [encoded comment, formatted time, encoded
 				// user], and the client reads the values by position.
 				if ((context.Request["action"] == "editcomment") && ((Page)HttpContext.Current.Handler).IsPostBack) {
 					User.Current().CheckRoleRedirect(Enums.Permission.AddComments);
 					comment = context.Request["txtcomment"];
 					comId = context.Request["commentId"];
 					user = User.Current().Displayname;
 					now = DateTime.Now;
 					sql = "UPDATE tblAssetComments SET Comment=@com,AddedBy=@by,Added=@now  WHERE CommentID=@id";
 					DB.ExecuteNonQuery(sql, DB.NewDBParameter("@com", comment), DB.NewDBParameter("@now", now), DB.NewDBParameter("@by", user), DB.NewDBParameter("@id", int.Parse(comId)));
 					List<string> responseList = new List<string>();
 					responseList.Add(General.FixMessage(HttpUtility.HtmlEncode(comment)));
 					responseList.Add(now.ToString(User.Current().DateFormatTime));
 					responseList.Add(HttpUtility.HtmlEncode(user));
 					context.Response.Clear();
 					context.Response.Write(JSONHelper.ToJSON(responseList));
 				}
 				else {
 					// The grid export writes straight to the Page's response; ExportAssets does
 					// all of the parsing, querying and formatting.
 					if (context.Request["action"] == "getallassets") {
 						User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 						ExportAssets(context, ((Page)HttpContext.Current.Handler));
 					}
 					else {
 						// The raw AssetIDS JSON is passed on unparsed; Rescan decodes it and
 						// checks the Rescan permission a second time.
 						if (context.Request["action"] == "rescans") {
 							User.Current().CheckRoleRedirect(Enums.Permission.Rescan);
 							Rescan(context.Request["AssetIDS"]);
 						}
 						else {
 							// Same shape as rescans, but it queues wake-on-LAN entries instead;
 							// Wol repeats the WakeOnLan check.
 							if (context.Request["action"] == "wol") {
 								User.Current().CheckRoleRedirect(Enums.Permission.WakeOnLan);
 								Wol(context.Request["AssetIDS"]);
 							}
 							else {
 								// RemoveAssets decodes the ID dictionary, deletes each asset with
 								// its pictures, and logs the deletions.
 								if (context.Request["action"] == "remove") {
 									User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 									RemoveAssets(context.Request["AssetIDS"]);
 								}
 								else {
 									if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "addcomment")) {
 										User.Current().CheckRoleRedirect(Enums.Permission.AddComments);
 										currentuser = (WebUser)context.Session["Webuser"];
 										comment = context.Request["txtcomment"];
 										if (comment != "") {
 											try {
 												int id = int.Parse(context.Request["assetId"]);
 												if (currentuser.IsAuthenticated) {
 													currentusertoadd = currentuser.UserDomain + "\\" + currentuser.UserName;
 												}
 												else {
 													currentusertoadd = currentuser.Displayname;
 												}

 												// now1 is only sent back to the client. The INSERT
 												// does not write an Added value, so the stored time
 												// is whatever the table supplies.
 												DateTime now1 = DateTime.Now;
 												sql = "INSERT INTO tblAssetComments(AssetID,Comment,AddedBy) VALUES(@p1,@p2,@p3)";
 												int idd;
 												// ExecuteInsert returns the new CommentID through
 												// idd. It is sent as the fourth reply element so the
 												// client can edit or delete the new comment later.
 												// Note that this reply order (time, comment, user,
 												// id) differs from the editcomment reply.
 												DB.ExecuteInsert(sql, out idd, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", comment), DB.NewDBParameter("@p3", currentusertoadd));
 												List<string> responseList = new List<string>();
 												responseList.Add(now1.ToString(User.Current().DateFormatTime));
 												responseList.Add(General.FixMessage(HttpUtility.HtmlEncode(comment)));
 												responseList.Add(HttpUtility.HtmlEncode(currentusertoadd));
 												responseList.Add(idd.ToString());
 												context.Response.Clear();
 												context.Response.Write(JSONHelper.ToJSON(responseList));
 											}
 											catch (Exception ex) {
 												context.Response.StatusCode = 500;
 												context.Response.Write(ex.Message);
 											}
 										}
 									}
 									else {
 										// Deleting a comment needs no postback. A missing or
 										// non-numeric commentId throws inside the try and returns
 										// 500.
 										if (context.Request["action"] == "delcomment") {
 											User.Current().CheckRoleRedirect(Enums.Permission.AddComments);
 											try {
 												int commentid = int.Parse(context.Request["commentId"]);
 												sql = "DELETE FROM tblAssetComments WHERE CommentID=@p1";
 												DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", commentid));
 											}
 											catch (Exception ex) {
 												context.Response.StatusCode = 500;
 												context.Response.Write(ex.Message);
 											}
 										}
 										else {
 											// Document upload, run inside an iframe. It checks the
 											// posted file, builds the stored name, checks the
 											// extension, saves to DOCS, inserts the tblAssetDocs
 											// row, and answers with a script that calls
 											// window.parent.closeIframe with [assetId, name, guid,
 											// user, upload time].
 											if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "addDoc")) {
 												User.Current().CheckRoleRedirect(Enums.Permission.AddDocs);
 												string acceptExtensions;
 												// The "error: " prefix is shared by the extension
 												// message and the file-size message below, so both
 												// start the same way.
 												acceptExtensions = "error: ";
 												if (fileup.PostedFile != null && fileup.PostedFile.ContentLength > 0) {
 													// GetFileName drops any client-side directory part,
 													// so only a bare name like "report.pdf" takes part
 													// in the stored path.
 													string fn = System.IO.Path.GetFileName(fileup.PostedFile.FileName);
 													string guid = Guid.NewGuid().ToString();
 													int id = int.Parse(context.Request["assetId"]);
 													now = DateTime.Now;
 													// Despite its name, user holds the formatted upload
 													// time here, and that value is the fifth element of
 													// the reply.
 													user = now.ToString(User.Current().DateFormatTime);
 													currentuser = (WebUser)context.Session["Webuser"];
 													if (currentuser.IsAuthenticated) {
 														currentusertoadd = currentuser.UserDomain + "\\" + currentuser.UserName;
 													}
 													else {
 														currentusertoadd = currentuser.Displayname;
 													}

 													tempsuu = General.AllowedExtensions;
 													// The extension keeps its leading dot and is
 													// lower-cased. The == comparison below is exact, so
 													// only lower-case entries such as ".pdf" in
 													// AllowedExtensions can ever match.
 													string documentExtension = System.IO.Path.GetExtension(fileup.FileName).ToLower();
 													// A typed document name replaces the uploaded name
 													// but keeps the uploaded extension: "Invoice" plus
 													// ".pdf" gives "Invoice.pdf".
 													if (txtdocname.Text != "") {
 														fn = txtdocname.Text + documentExtension;
 													}

 													bool filetypeOk = false;
 													// Linear scan with no early exit; filetypeOk becomes
 													// true if any entry equals the extension.
 													foreach (string tempstr in tempsuu) {
 														if (tempstr == documentExtension) {
 															filetypeOk = true;
 														}
 													}

 													// The DOCS folder under the application root is
 													// created on the first upload. getDoc and delDoc
 													// build the same folder path.
 													string saveDir = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
 													// The GUID prefix keeps two documents with the same
 													// display name from overwriting each other. getDoc
 													// and delDoc rebuild "<guid>_<Docname>" from the
 													// stored Docguid and Docname.
 													string saveLocation = saveDir + guid + "_" + fn;
 													if (!Directory.Exists(saveDir)) {
 														Directory.CreateDirectory(saveDir);
 													}

 													try {
 														// The extension check throws inside the try, so the
 														// message reaches the redirect below through the
 														// same catch that handles save and insert failures.
 														if (!filetypeOk) {
 															acceptExtensions = acceptExtensions + "file extension ('" + documentExtension + "') is not allowed.";
 															throw new CustomException(acceptExtensions);
 														}

 														fileup.PostedFile.SaveAs(saveLocation);
 														sql = "INSERT INTO tblAssetDocs(AssetID,Docname,Docguid,AddedBy) VALUES(@p1,@p2,@p3,@p4)";
 														DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", fn), DB.NewDBParameter("@p3", guid), DB.NewDBParameter("@p4", currentusertoadd));
 														List<string> responseList = new List<string>();
 														responseList.Add(id.ToString());
 														responseList.Add(HttpUtility.HtmlEncode(fn));
 														responseList.Add(guid);
 														responseList.Add(HttpUtility.HtmlEncode(currentusertoadd));
 														responseList.Add(user);
 														context.Response.Clear();
 														context.Response.Write("<script>window.parent.closeIframe(" + JSONHelper.ToJSON(responseList) + ");</script>");
 													}
 													catch (Exception ex) {
 														// CustomException carries a user-facing message and
 														// is not logged; anything else is written to the
 														// error log before the redirect.
 														if (ex.GetType() != typeof(CustomException)) {
 															ErrorLogging.LogToFile(ex);
 														}

 														context.Response.Write(ex.Message);
 														// Sends the browser back to the upload page with the
 														// message in the error query value, so the form can
 														// show it.
 														context.Response.Redirect("AssetActions.aspx?action=addDoc&error=" + ex.Message + "&assetId=" + context.Request["assetId"]);
 													}
 												}
 												else {
 													// Reached when no file was posted or the file is
 													// empty. The message quotes the upload limit from
 													// httpRuntime maxRequestLength, which is in
 													// kilobytes, divided by 1024 and floored. For
 													// example, 30000 KB gives 29MB. A missing section,
 													// or a limit under 1024 KB, gives 0, and the text
 													// then shows "30MB".
 													int maximumFilesize;
 													var sec = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
 													maximumFilesize = 0;
 													if (sec != null) {
 														maximumFilesize = (int)Math.Floor(sec.MaxRequestLength / (double)1024);
 													}

 													acceptExtensions = acceptExtensions + "Filesize has to be between 0MB and " + ((maximumFilesize == 0) ? "30MB" : maximumFilesize + "MB") + ".";
 													context.Response.Redirect("AssetActions.aspx?action=addDoc&error=" + acceptExtensions + "&assetId=" + context.Request["assetId"]);
 												}
 											}
 											else {
 												// Download. The document is found by Docguid and
 												// AssetID together, so a GUID paired with the wrong
 												// asset finds no row. A missing row makes Rows[0]
 												// throw, and the reply is 500 "Error while getting
 												// file".
 												if (context.Request["action"] == "getDoc") {
 													User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 													bool doesNotExist = false;
 													try {
 														string guid = context.Request["docId"];
 														int id = int.Parse(context.Request["assetId"]);
 														sql = "SELECT Docname FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2";
 														DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", guid), DB.NewDBParameter("@p2", id));
 														string saveDir = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
 														string saveLocation = guid + "_" + dt.Rows[0]["Docname"].ToString();
 														// A row whose file is missing on disk only sets a
 														// flag here. The redirect to AssetDocs.aspx happens
 														// after the try block.
 														if (!File.Exists(saveDir + saveLocation)) {
 															doesNotExist = true;
 														}
 														else {
 															// The stored Docname, without the GUID prefix,
 															// becomes the download file name, and TransmitFile
 															// streams the file from disk.
 															context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"].ToString() + "\"");
 															context.Response.ContentType = "application/octet-stream";
 															context.Response.TransmitFile(saveDir + saveLocation);
 														}
 													}
 													catch {
 														context.Response.StatusCode = 500;
 														context.Response.Write("Error while getting file");
 													}

 													if (doesNotExist) {
 														// The asset ID is parsed to an int again, so only a
 														// number goes into the redirect URL.
 														context.Response.Redirect(General.PathPrefix() + "AssetDocs.aspx?error=true&AssetID=" + int.Parse(context.Request["assetId"]));
 														context.Response.Flush();
 													}
 												}
 												else {
 													// Deleting a document reads its name first, because
 													// the disk path needs it. The row is deleted before
 													// the file. This branch has no try, so an unknown
 													// GUID (Rows[0]) or a File.Delete error escapes
 													// Load.
 													if (context.Request["action"] == "delDoc") {
 														User.Current().CheckRoleRedirect(Enums.Permission.AddDocs);
 														string docguid = context.Request["docId"];
 														int assetId = int.Parse(context.Request["assetId"]);
 														sql = "SELECT Docname FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2";
 														DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", docguid), DB.NewDBParameter("@p2", assetId));
 														string saveDir = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
 														string saveLocation = docguid + "_" + dt.Rows[0]["Docname"];
 														sql = "DELETE FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2";
 														DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", docguid), DB.NewDBParameter("@p2", assetId));
 														File.Delete(saveDir + saveLocation);
 													}
 													else {
 														// Deleting one asset. The name is read first because
 														// the config log entry needs it after the row is
 														// gone. Then the row is deleted, both picture files
 														// are removed, and a JsReturnObject is written in
 														// every case, with Error and Emsg set on failure.
 														if (context.Request["action"] == "delete") {
 															User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 															jreturnobject = new JsReturnObject();
 															try {
 																int id = int.Parse(context.Request["assetid"]);
 																string assetName;
 																sql = "select assetname from tblassets where assetid = @id";
 																assetName = (string)DB.ExecuteScalar(sql, DB.NewDBParameter("@id", id));
 																sql = "DELETE FROM tblAssets WHERE AssetID=@p1";
 																DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id));
 																// Pictures are named after the asset ID: asset 5
 																// uses assetpictures\5.jpg and its pending upload
 																// assetpictures\5(temp).jpg. imgupload, savemap,
 																// deletemap and RemoveAssets use the same names.
 																string saveLocation = context.Server.MapPath("~/assetpictures\\" + id) + ".jpg";
 																string saveLocationtemp = context.Server.MapPath("~/assetpictures\\" + id) + "(temp).jpg";
 																if (File.Exists(saveLocationtemp)) {
 																	File.Delete(saveLocationtemp);
 																}

 																if (File.Exists(saveLocation)) {
 																	File.Delete(saveLocation);
 																}

 																ConfigLog.Write((int)ChangeType.deleted, "Deleted asset with name '" + assetName + "'. (Assets)", User.Current());
 															}
 															catch (System.Data.SqlServerCe.SqlCeLockTimeoutException slte) {
 																ErrorLogging.LogToFile(slte, "AssetActions->delete(lockTimeout)");
 																jreturnobject.Error = true;
 																jreturnobject.Emsg = "<div style=\"width: 325px;\">SQL Server Compact timed out waiting for a lock. Please try improving the performance of your database using the knowledgebase article found <a href=\"http://www.vendor-kb.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\">here</a>.</div>";
 															}
 															catch (Exception ex) {
 																jreturnobject.Error = true;
 																jreturnobject.Emsg = ex.Message;
 																ErrorLogging.LogToFile(ex, "AssetActions->delete");
 															}

 															context.Response.Write(jreturnobject.GetJson());
 														}
 														else {
 															// Adds the posted assets to the groups chosen on
 															// postback. Each asset/group pair is inserted only
 															// if no link exists yet, so repeating the action
 															// adds nothing. For example, 2 assets and 3 groups
 															// give 6 lookups and at most 6 inserts.
 															if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "addtogroup")) {
 																User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																try {
 																	// String.ToString(IFormatProvider) returns the same
 																	// string. A missing AddToGroupSelect is null and
 																	// throws here, and the catch turns that into a 500.
 																	string sgroupselect = context.Request["AddToGroupSelect"].ToString(CultureInfo.InvariantCulture);
 																	tempsuu = sgroupselect.Split(',');
 																	JavaScriptSerializer serializer = new JavaScriptSerializer();
 																	// Only the dictionary keys, which are asset IDs, are
 																	// used; the values are ignored.
 																	Dictionary<string, string> selectedassets = serializer.Deserialize<Dictionary<string, string>>(context.Request["AddToGroup"]);
 																	foreach (KeyValuePair<string, string> asset in selectedassets) {
 																		foreach (string id in tempsuu) {
 																			sql = "SELECT * FROM tblAssetGroupLink WHERE AssetID=@assetID AND AssetGroupID=@gid";
 																			DataTable dtids = DB.ExecuteDataset(sql, DB.NewDBParameter("@assetID", asset.Key), DB.NewDBParameter("@gid", id));
 																			if (dtids.Rows.Count <= 0) {
 																				sql = "INSERT INTO tblAssetGroupLink (AssetID, AssetGroupID) VALUES (@assetID, @gid)";
 																				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetID", asset.Key), DB.NewDBParameter("@gid", id));
 																			}
 																		}
 																	}
 																}
 																catch (Exception ex) {
 																	context.Response.StatusCode = 500;
 																	context.Response.Write(ex.Message);
 																}
 															}
 															else {
 																// Checks a form before it is saved. A missing or
 																// non-numeric assetid becomes 0 and counts as a new
 																// asset. The reply carries up to two problems in
 																// ErrorType; if both occur, MacExisting is set last
 																// and is the one that remains.
 																if (context.Request["action"] == "checkAssetValidity") {
 																	User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																	int assetId;
 																	int.TryParse(context.Request["assetid"], out assetId);
 																	bool newAsset = assetId == 0;
 																	int assettype = int.Parse(context.Request["assetType"]);
 																	jreturnobject = new JsReturnObject();
 																	jreturnobject.Error = false;
 																	// AssetID <> @p2 leaves out the asset being edited,
 																	// so keeping its own AssetUnique value is not a
 																	// clash. For a new asset @p2 is 0.
 																	sql = "SELECT * FROM tblAssets WHERE Assetunique=@p1 AND AssetID <> @p2";
 																	DataTable dtaua = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", context.Request["assetunique"]), DB.NewDBParameter("@p2", assetId));
 																	if (dtaua.Rows.Count > 0) {
 																		jreturnobject.Error = true;
 																		jreturnobject.ErrorType = "AssetUniqueExisting";
 																	}

 																	// "$$$$" counts as an empty unique value for the
 																	// checksum only. The duplicate query above already
 																	// ran with the raw text.
 																	string assetunique = context.Request["assetunique"] == "$$$$" ? "" : context.Request["assetunique"];
 																	string checksum = "";
 																	// The checksum starts as the decimal character codes
 																	// joined together. For example, "A" gives "65", and
 																	// "AB" gives "6566".
 																	for (int i = 0; i < assetunique.Length; i++) {
 																		checksum = checksum + ((int)assetunique[i]);
 																	}

 																	// double.Parse and ToString("R") use the current
 																	// culture, which is why both "." and "," are removed
 																	// afterwards. Tracing "A": 65 / 15 =
 																	// 4.333333333333333, stripping the dot gives
 																	// 4333333333333333, and the first 10 characters are
 																	// "4333333333". An empty value makes double.Parse
 																	// throw, the catch leaves checksum as "", and "" is
 																	// returned.
 																	try {
 																		double fractionquotient = double.Parse(checksum) / 15;
 																		checksum = fractionquotient.ToString("R");
 																	}
 																	catch {
 																	}

 																	checksum = checksum.Replace(".", "").Replace(",", "");
 																	jreturnobject.ReturnValues = new Dictionary<string, object>();
 																	jreturnobject.ReturnValues.Add("Checksum", (checksum.Length > 10 ? checksum.Substring(0, 10) : checksum));
 																	// The MAC is checked only when a MAC was sent and
 																	// the asset is new or not of type -1. Any exception
 																	// from ValidateAssetMac, including int.Parse failing
 																	// on a non-numeric assetid, is reported as
 																	// MacExisting.
 																	string mac = context.Request["mac"] ?? "";
 																	if ((assettype != -1 || newAsset) && !string.IsNullOrWhiteSpace(mac)) {
 																		try {
 																			AssetController.ValidateAssetMac(mac.ToUpper(), int.Parse(context.Request["assetid"] ?? "0"));
 																		}
 																		catch {
 																			jreturnobject.Error = true;
 																			jreturnobject.ErrorType = "MacExisting";
 																		}
 																	}

 																	context.Response.Clear();
 																	// Json.NET serialises the whole JsReturnObject here,
 																	// including the ReturnValues dictionary with
 																	// Checksum, instead of the GetJson helper the other
 																	// branches use.
 																	context.Response.Write(JsonConvert.SerializeObject(jreturnobject));
 																}
 																else {
 																	// Prepares a batch of QR labels. The selected IDs
 																	// and the host name go into the session as QRIDS and
 																	// QRhost for whichever page renders the labels. Type
 																	// "3" requires every asset to have a serial number,
 																	// and the reply is either the settings array or an
 																	// error object.
 																	if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "qrcodes")) {
 																		User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																		try {
 																			context.Response.Clear();
 																			JavaScriptSerializer serializer = new JavaScriptSerializer();
 																			tempsuu = serializer.Deserialize<string[]>(context.Request["Ok"].ToString(CultureInfo.InvariantCulture));
 																			context.Session["QRIDS"] = context.Request["Ok"].ToString(CultureInfo.InvariantCulture);
 																			context.Session["QRhost"] = context.Request["hostname"].ToString(CultureInfo.InvariantCulture);
 																			type = context.Request["typeselect"].ToString(CultureInfo.InvariantCulture);
 																			string txttoappend = context.Request["ToAppend"].ToString(CultureInfo.InvariantCulture);
 																			string orientation = context.Request["orientation"].ToString(CultureInfo.InvariantCulture);
 																			string papertype = context.Request["papertype"].ToString(CultureInfo.InvariantCulture);
 																			string color = context.Request["color"].ToString(CultureInfo.InvariantCulture);
 																			string textalignment = context.Request["textalign"] == null ? "" : context.Request["textalign"].ToString(CultureInfo.InvariantCulture);

 																			string webUrl = context.Request["url"] == null ? "" : context.Request["url"].ToString(CultureInfo.InvariantCulture);
 																			string titlePosition = context.Request["titleposition"] == null ? "" : context.Request["titleposition"].ToString(CultureInfo.InvariantCulture);
 																			bool isOk = true;
 																			// An asset fails when its Serialnumber is empty,
 																			// DBNull (through the LEFT JOIN when there is no
 																			// tblAssetCustom row), or the literal "None". An
 																			// unknown ID returns no row, so Rows[0] throws and
 																			// the reply is 500.
 																			if (type == "3") {
 																				foreach (string id in tempsuu) {
 																					sql = "SELECT tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id";
 																					DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", int.Parse(id)));
 																					if (dt.Rows[0]["Serialnumber"].ToString() == "" || dt.Rows[0]["Serialnumber"].ToString() == "None") {
 																						isOk = false;
 																					}
 																				}
 																			}

 																			if (isOk) {
 																				// The client reads the reply by position: type,
 																				// orientation, appended text, colour, paper type,
 																				// URL, text alignment, title position. Orientation
 																				// "1" is sent back as "2", and any other value as
 																				// "1".
 																				context.Response.Write(JSONHelper.ToJSON(new[] { HttpUtility.HtmlEncode(type), (orientation == "1" ? "2" : "1"), HttpUtility.HtmlEncode(txttoappend), HttpUtility.HtmlEncode(color), HttpUtility.HtmlEncode(papertype), HttpUtility.HtmlEncode(webUrl), HttpUtility.HtmlEncode(textalignment), HttpUtility.HtmlEncode(titlePosition) }));
 																			}
 																			else {
 																				JsReturnObject jsonResult = new JsReturnObject();
 																				jsonResult.Error = true;
 																				// One selected asset gives "No serial found.";
 																				// several give "No serial found for some assets."
 																				jsonResult.Emsg = "No serial found" + (tempsuu.Length == 1 ? "." : " for some assets.");
 																				context.Response.Write(jsonResult.GetJson());
 																			}
 																		}
 																		catch (Exception ex) {
 																			context.Response.StatusCode = 500;
 																			context.Response.Write(ex.Message);
 																		}
 																	}
 																	else {
 																		// Echoes the posted LabelDocSelect value back
 																		// unchanged as the whole reply.
 																		if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "labeldocs")) {
 																			User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																			((Page)HttpContext.Current.Handler).Response.Write(context.Request["LabelDocSelect"]);
 																		}
 																		else {
 																			// Single-label version of qrcodes with the same
 																			// session keys and serial check. The reply is [type,
 																			// colour, size, showname], where a ticked showname
 																			// checkbox ("on") becomes "1" and anything else
 																			// becomes "0".
 																			if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "qrcodesingle")) {
 																				User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																				try {
 																					context.Response.Clear();
 																					JavaScriptSerializer serializer = new JavaScriptSerializer();
 																					allValues = serializer.Deserialize<string[]>(context.Request["Ok"].ToString(CultureInfo.InvariantCulture));
 																					context.Session["QRIDS"] = context.Request["Ok"].ToString(CultureInfo.InvariantCulture);
 																					context.Session["QRhost"] = context.Request["hostname"].ToString(CultureInfo.InvariantCulture);
 																					type = context.Request["typeselect"].ToString(CultureInfo.InvariantCulture);
 																					string color = context.Request["color"].ToString(CultureInfo.InvariantCulture);
 																					string size = context.Request["sizeselect"].ToString(CultureInfo.InvariantCulture);
 																					string showname = context.Request["showname"] == "on" ? "1" : "0";
 																					bool isOk = true;
 																					if (type == "3") {
 																						foreach (string id in allValues) {
 																							sql = "SELECT tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id";
 																							DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", int.Parse(id)));
 																							if (dt.Rows[0]["Serialnumber"].ToString() == "" || dt.Rows[0]["Serialnumber"].ToString() == "None") {
 																								isOk = false;
 																							}
 																						}
 																					}

 																					if (isOk) {
 																						context.Response.Write(JSONHelper.ToJSON(new[] { HttpUtility.HtmlEncode(type), HttpUtility.HtmlEncode(color), HttpUtility.HtmlEncode(size), HttpUtility.HtmlEncode(showname) }));
 																					}
 																					else {
 																						JsReturnObject jsonResult = new JsReturnObject();
 																						jsonResult.Error = true;
 																						jsonResult.Emsg = "No serial found" + (allValues.Length == 1 ? "." : " for some assets.");
 																						context.Response.Write(jsonResult.GetJson());
 																					}
 																				}
 																				catch (Exception ex) {
 																					context.Response.StatusCode = 500;
 																					context.Response.Write(ex.Message);
 																				}
 																			}
 																			else {
 																				// Builds the list of fields offered by the mass-edit
 																				// dialog into customFieldValues. It holds the custom
 																				// fields from tsysCustomNames (Custom = '1'), then
 																				// the 21 built-in fields (Custom = '0'), an
 																				// AssetType choice, and a Scanserver choice when
 																				// there is more than one scan server. The list is
 																				// then sorted by display name.
 																				if (!((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "assetfieldschange")) {
 																					// An empty Displayname falls back to Customname.
 																					// Type is converted to nvarchar so that database
 																					// rows and the string codes added below share one
 																					// column type.
 																					customFieldValues = DB.ExecuteDataset("SELECT Customname, CASE WHEN Displayname = '' THEN Customname ELSE Displayname END AS Displayname, convert(nvarchar(25), Type) AS Type, Info, [Values], '1' AS Custom FROM tsysCustomNames ORDER By Displayname ASC");
 																					// The same index in the three arrays describes one
 																					// field. For example, index 9 is "LastFullBackup" /
 																					// "Last Full Backup" / type "2", a date. Each array
 																					// has 21 entries, and the loop is bounded by
 																					// allTypes.Length, so a shorter allNames or
 																					// allValues would throw.
 																					allTypes = new[] { "0", "0", "0", "0", "1", "0", "0", "1", "0", "2", "2", "2", "0", "0", "0", "2", "0", "state", "2", "0", "3" };
 																					allNames = new[] { "AssetName", "Barcode", "Branchoffice", "Building", "Comments", "Contact", "Department", "Description", "Domain", "LastFullBackup", "LastFullimage", "LastPatched", "Location", "Manufacturer", "Model", "PurchaseDate", "Serialnumber", "State", "WarrantyDate", "OrderNumber", "PreventCleanup" };
 																					allValues = new[] { "Asset Name", "Barcode", "Branchoffice", "Building", "Comments", "Contact", "Department", "Description", "Domain", "Last Full Backup", "Last Full Image", "Last Patched", "Location", "Manufacturer", "Model", "Purchase Date", "Serialnumber", "State", "Warranty Date", "Order Number", "Not affected by cleanup options" };
 																					for (int i = 0; i < allTypes.Length; i++) {
 																						DataRow customfieldsRow;
 																						customfieldsRow = customFieldValues.NewRow();
 																						customfieldsRow["Customname"] = allNames[i];
 																						customfieldsRow["Displayname"] = allValues[i];
 																						customfieldsRow["Type"] = allTypes[i];
 																						customfieldsRow["Info"] = "";
 																						customfieldsRow["Values"] = "";
 																						customfieldsRow["Custom"] = "0";
 																						customFieldValues.Rows.Add(customfieldsRow);
 																					}

 																					DataTable assetTypesTable;
 																					// The asset type names are joined with commas into
 																					// the Values column of a type "4" row. Three types
 																					// A, B and C give "A,B,C".
 																					assetTypesTable = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename ASC");
 																					type = "";
 																					foreach (DataRow dtr in assetTypesTable.Rows) {
 																						if (type != "") {
 																							type = type + ",";
 																						}

 																						type = type + dtr["AssetTypeName"];
 																					}

 																					DataRow assetTypeRow;
 																					assetTypeRow = customFieldValues.NewRow();
 																					assetTypeRow["Customname"] = "AssetType";
 																					assetTypeRow["Displayname"] = "Asset Type";
 																					assetTypeRow["Type"] = "4";
 																					assetTypeRow["Info"] = "";
 																					assetTypeRow["Values"] = type;
 																					assetTypeRow["Custom"] = "0";
 																					customFieldValues.Rows.Add(assetTypeRow);
 																					DataTable scanServerTable;
 																					scanServerTable = DB.ExecuteDataset("SELECT Servername FROM tsysASServers");
 																					// A Scanserver choice appears only when
 																					// tsysASServers has two or more rows; its Values are
 																					// the comma-joined server names.
 																					if (scanServerTable.Rows.Count > 1) {
 																						sitelocale = "";
 																						foreach (DataRow dtr in scanServerTable.Rows) {
 																							if (sitelocale != "") {
 																								sitelocale = sitelocale + ",";
 																							}

 																							sitelocale = sitelocale + dtr["Servername"];
 																						}

 																						DataRow scanServerRow;
 																						scanServerRow = customFieldValues.NewRow();
 																						scanServerRow["Customname"] = "Scanserver";
 																						scanServerRow["Displayname"] = "Scanserver";
 																						scanServerRow["Type"] = "4";
 																						scanServerRow["Info"] = "";
 																						scanServerRow["Values"] = sitelocale;
 																						scanServerRow["Custom"] = "0";
 																						customFieldValues.Rows.Add(scanServerRow);
 																					}

 																					// Sorting through DefaultView and ToTable produces a
 																					// new table. Assigning it to the ref parameter hands
 																					// the caller the sorted copy.
 																					DataView dv = customFieldValues.DefaultView;
 																					dv.Sort = "Displayname asc";
 																					customFieldValues = dv.ToTable();
 																				}
 																				else {
 																					// Dry run of a mass edit that writes nothing. It
 																					// reports clashing Windows identities, selected
 																					// fields that are locked on some assets, Windows
 																					// assets whose type would change, and assets that
 																					// would become Windows without a domain. The reply
 																					// is one JsReturnObject with the findings in Emsg.
 																					if (context.Request["action"] == "testfieldschange") {
 																						User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																						jreturnobject = new JsReturnObject();
 																						string selectedField = context.Request["fieldselect"];
 																						tempsuu = selectedField.Split(',');
 																						string locks = "";
 																						string sWindows = "";
 																						string windowsnodomain = "";
 																						bool isLocked;
 																						customFieldValues = DB.ExecuteDataset("SELECT Customname, Displayname, [Type] FROM tsysCustomNames");
 																						string xxdomain = context.Request["xxDomain"] ?? "";
 																						JavaScriptSerializer serializer;
 																						serializer = new JavaScriptSerializer();
 																						Dictionary<string, string> crosschecker;
 																						crosschecker = serializer.Deserialize<Dictionary<string, string>>(context.Request["assets"]);
 																						// newAssetName receives the submitted Domain value
 																						// and newDomain the submitted AssetName value. Each
 																						// is empty unless its field is among those selected.
 																						string newAssetName = tempsuu.Contains("Domain") ? context.Request["xxDomain"] : "";
 																						string newDomain = tempsuu.Contains("AssetName") ? context.Request["xxAssetName"] : "";
 																						try {
 																							List<string> windowchecker = new List<string>();
 																							// The Windows identity check runs only when a domain
 																							// or name is submitted, or the type is being set to
 																							// Windows. For each asset that is or becomes type -1
 																							// it builds "<domain>\<name>\1", using the submitted
 																							// value where one exists and the stored one
 																							// otherwise. For example, "LAB\PC01\1".
 																							if ((newAssetName + newDomain).Length > 0 || (tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows")) {
 																								foreach (KeyValuePair<string, string> kvp in crosschecker) {
 																									DataTable windowsdt;
 																									windowsdt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", DB.NewDBParameter("@assetid", kvp.Key));
 																									if ((tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows") || windowsdt.Rows[0]["Assettype"].ToString() == "-1") {
 																										string windowsCheckValue;
 																										windowsCheckValue = (newAssetName == "" ? windowsdt.Rows[0]["Domain"] : newAssetName) + "\\" + (newDomain == "" ? windowsdt.Rows[0]["AssetName"] : newDomain) + "\\1";
 																										sql = "SELECT AssetID FROM tblAssets WHERE AssetID <> @assetid AND AssetUnique = @data";

 																										// The first test rejects a value another asset in
 																										// the database already holds. The windowchecker test
 																										// below rejects two selected assets that would end
 																										// up with the same value.
 																										DataTable dtsss = DB.ExecuteDataset(sql, DB.NewDBParameter("@data", windowsCheckValue), DB.NewDBParameter("@assetid", kvp.Key));
 																										if (dtsss.Rows.Count > 0) {
 																											throw new CustomException("More than one Windows computer with the same domain and assetname detected.");
 																										}

 																										if (windowchecker.IndexOf(windowsCheckValue) > -1) {
 																											throw new CustomException("More than one Windows computer with the same domain and assetname detected.");
 																										}

 																										windowchecker.Add(windowsCheckValue);
 																									}
 																								}
 																							}

 																							// Lock scan. For each asset and each selected field
 																							// it reads that field's Lock column. The first
 																							// locked field adds the asset name to locks, and
 																							// break skips the rest of that asset's fields, so
 																							// these checks list each asset at most once.
 																							foreach (KeyValuePair<string, string> kvp in crosschecker) {
 																								foreach (string str in tempsuu) {
 																									if (str == "Location" || str == "Manufacturer" || str == "Contact" || str == "Model" || str == "Serialnumber" || str == "WarrantyDate" || str == "PurchaseDate") {
 																										if (str != "-1") {
 																											DataTable dt;
 																											// str is spliced into the column name, but only
 																											// after it has matched one of the seven fixed names
 																											// above, so the column read is one of those names
 																											// plus "Lock".
 																											dt = DB.ExecuteDataset("SELECT tblAssetCustom." + str + "Lock, tblAssets.AssetName FROM tblAssetCustom, tblAssets WHERE tblAssets.AssetID=@aid AND tblAssets.AssetID = tblAssetCustom.AssetID", DB.NewDBParameter("@aid", kvp.Key));
 																											Boolean.TryParse(dt.Rows[0][str + "Lock"].ToString(), out isLocked);
 																											if (dt.Rows[0][str + "Lock"].ToString() != "" && isLocked) {
 																												if (locks != "") {
 																													locks += ", ";
 																												}

 																												locks += dt.Rows[0]["AssetName"].ToString();
 																												break;
 																											}
 																										}
 																									}

 																									if (str == "AssetName" || str == "Description") {
 																										if (str != "-1") {
 																											DataTable dt;
 																											dt = DB.ExecuteDataset("SELECT tblAssets." + str + "Lock, tblAssets.AssetName FROM tblAssets WHERE tblAssets.AssetID=@aid", DB.NewDBParameter("@aid", kvp.Key));
 																											Boolean.TryParse(dt.Rows[0][str + "Lock"].ToString(), out isLocked);
 																											if (dt.Rows[0][str + "Lock"].ToString() != "" && isLocked) {
 																												if (locks != "") {
 																													locks += ", ";
 																												}

 																												locks += dt.Rows[0]["AssetName"].ToString();
 																												break;
 																											}
 																										}
 																									}

 																									// For an AssetType change: an asset that is now
 																									// Windows (-1) and is moving to another type goes
 																									// into sWindows. An asset moving to Windows with no
 																									// stored domain and no submitted domain goes into
 																									// windowsnodomain.
 																									if (str == "AssetType") {
 																										DataTable dt;
 																										dt = DB.ExecuteDataset("SELECT Assettype, AssetName, AssetTypeLock, Domain FROM tblAssets WHERE AssetID=@aid", DB.NewDBParameter("@aid", kvp.Key));
 																										if (dt.Rows[0]["Assettype"].ToString() == "-1" && context.Request["xxAssettype"] != "Windows") {
 																											if (sWindows != "") {
 																												sWindows = sWindows + ", ";
 																											}

 																											sWindows = sWindows + dt.Rows[0]["AssetName"].ToString();
 																										}

 																										Boolean.TryParse(dt.Rows[0]["AssetTypeLock"].ToString(), out isLocked);
 																										if (isLocked) {
 																											locks += dt.Rows[0]["AssetName"].ToString();
 																										}

 																										if (context.Request["xxAssettype"] == "Windows") {
 																											if (dt.Rows[0]["Domain"].ToString() == "" && xxdomain == "") {
 																												if (windowsnodomain != "") {
 																													windowsnodomain += ", ";
 																												}

 																												windowsnodomain += dt.Rows[0]["AssetName"].ToString();
 																											}
 																										}
 																									}
 																								}
 																							}

 																							// The message that ends in "Continue anyway?" is
 																							// used only when locked fields are the only finding.
 																							// Any Windows problem selects the second message,
 																							// which lists each group of names on its own line,
 																							// separated by <br/>.
 																							if (sWindows == "" && windowsnodomain == "" && locks != "") {
 																								throw new CustomException("These assets have got some of their fields locked: " + HttpUtility.HtmlEncode(locks) + Environment.NewLine + "Continue anyway?");
 																							}

 																							if (sWindows != "" || windowsnodomain != "" || locks != "") {
 																								throw new CustomException((locks == "" ? "" : ("These assets have got some of their fields locked: " + HttpUtility.HtmlEncode(locks))) + "<br/>" + (sWindows == "" ? "" : ("These are Windows assets, which types' cannot be changed: " + HttpUtility.HtmlEncode(sWindows))) + "<br/>" + (windowsnodomain == "" ? "" : ("These assets require a domain in order to become a Windows asset: " + HttpUtility.HtmlEncode(windowsnodomain))));
 																							}
 																						}
 																						catch (Exception ex) {
 																							// Messages from CustomException are expected results
 																							// and are not logged; other exceptions are logged,
 																							// and every exception sets Error with its message.
 																							if (ex.GetType() != typeof(CustomException)) {
 																								ErrorLogging.LogToFile(ex);
 																							}

 																							jreturnobject.Error = true;
 																							jreturnobject.Emsg = ex.Message;
 																						}

 																						context.Response.Write(jreturnobject.GetJson());
 																					}
 																					else {
 																						// Performs the mass edit. It repeats the Windows
 																						// identity check and collects the type problems. If
 																						// there are none, it rewrites AssetUnique, updates
 																						// each selected field, writes the custom fields, and
 																						// echoes the new values. Locked fields are not
 																						// checked here; that happens only in the
 																						// testfieldschange dry run.
 																						if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "assetfieldschange")) {
 																							User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																							jreturnobject = new JsReturnObject();
 																							List<String> changedAssetNames;
 																							try {
 																								string selectedField = context.Request["fieldselect"];
 																								tempsuu = selectedField.Split(',');
 																								string sWindows = "";
 																								string windowsnodomain = "";
 																								Dictionary<string, string> customFields;
 																								customFields = new Dictionary<string, string>();
 																								customFieldValues = DB.ExecuteDataset("SELECT Customname, Displayname, [Type] FROM tsysCustomNames");
 																								string xxdomain = context.Request["xxDomain"] ?? "";
 																								JavaScriptSerializer serializer;
 																								serializer = new JavaScriptSerializer();
 																								Dictionary<string, string> assets;
 																								// The "ChangeField(s)" value is a JSON object whose
 																								// keys are the asset IDs to edit; its values are not
 																								// read.
 																								assets = serializer.Deserialize<Dictionary<string, string>>(context.Request["ChangeField(s)"]);
 																								string newAssetName = tempsuu.Contains("Domain") ? context.Request["xxDomain"] : "";
 																								string newDomain = tempsuu.Contains("AssetName") ? context.Request["xxAssetName"] : "";
 																								List<string> windowchecker = new List<string>();
 																								changedAssetNames = new List<string>();
 																								if ((newAssetName + newDomain).Length > 0 || (tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows")) {
 																									foreach (KeyValuePair<string, string> kvp in assets) {
 																										DataTable windowsdt;
 																										windowsdt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", DB.NewDBParameter("@assetid", kvp.Key));
 																										if ((tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows") || windowsdt.Rows[0]["Assettype"].ToString() == "-1") {
 																											string windowsCheckValue;
 																											windowsCheckValue = (newAssetName == "" ? windowsdt.Rows[0]["Domain"] : newAssetName) + "\\" + (newDomain == "" ? windowsdt.Rows[0]["AssetName"] : newDomain) + "\\1";
 																											sql = "SELECT AssetID FROM tblAssets WHERE AssetID <> @assetid AND AssetUnique = @data";
 																											DataTable dtsss = DB.ExecuteDataset(sql, DB.NewDBParameter("@data", windowsCheckValue), DB.NewDBParameter("@assetid", kvp.Key));
 																											if (dtsss.Rows.Count > 0) {
 																												throw new CustomException("More than one Windows computer with the same domain and assetname detected.");
 																											}

 																											if (windowchecker.IndexOf(windowsCheckValue) > -1) {
 																												throw new CustomException("More than one Windows computer with the same domain and assetname detected.");
 																											}

 																											windowchecker.Add(windowsCheckValue);
 																										}
 																									}
 																								}

 																								foreach (KeyValuePair<string, string> kvp in assets) {
 																									foreach (string str in tempsuu) {
 																										if (str == "AssetType") {
 																											DataTable dt;
 																											dt = DB.ExecuteDataset("SELECT Assettype, AssetName, AssetTypeLock, Domain FROM tblAssets WHERE AssetID=@aid", DB.NewDBParameter("@aid", kvp.Key));
 																											if (dt.Rows[0]["Assettype"].ToString() == "-1" && context.Request["xxAssettype"] != "Windows") {
 																												if (sWindows != "") {
 																													sWindows = sWindows + ", ";
 																												}

 																												sWindows = sWindows + dt.Rows[0]["AssetName"].ToString();
 																											}

 																											if (context.Request["xxAssettype"] == "Windows") {
 																												if (dt.Rows[0]["Domain"].ToString() == "" && xxdomain == "") {
 																													if (windowsnodomain != "") {
 																														windowsnodomain += ", ";
 																													}

 																													windowsnodomain += dt.Rows[0]["AssetName"].ToString();
 																												}
 																											}

 																											// changedAssetNames is filled only inside the
 																											// AssetType branch, so config log entries are
 																											// written only when the type was among the edited
 																											// fields, one per asset.
 																											changedAssetNames.Add(dt.Rows[0]["assetname"].ToString());
 																										}
 																									}
 																								}

 																								context.Response.Clear();
 																								// Nothing is written unless both Windows problem
 																								// lists are empty; otherwise the else branch throws
 																								// the combined message.
 																								if (sWindows == "" && windowsnodomain == "") {
 																									if ((newAssetName + newDomain).Length > 0 || (tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows")) {
 																										foreach (KeyValuePair<string, string> kvp in assets) {
 																											DataTable windowsdt;
 																											windowsdt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", DB.NewDBParameter("@assetid", kvp.Key));
 																											// AssetUnique is recomputed with the same
 																											// "<domain>\<name>\1" formula that the check used.
 																											// Because the Domain and AssetName columns are
 																											// updated afterwards, the stored values fill in any
 																											// part not submitted.
 																											if (windowsdt.Rows[0]["Assettype"].ToString() == "-1" || (tempsuu.Contains("AssetType") && context.Request["xxAssetType"] == "Windows")) {
 																												sql = "UPDATE tblAssets SET AssetUnique=@data WHERE AssetID=@assetid";
 																												DB.ExecuteDataset(sql, DB.NewDBParameter("@data", (newAssetName == "" ? windowsdt.Rows[0]["Domain"] : newAssetName) + "\\" + (newDomain == "" ? windowsdt.Rows[0]["AssetName"] : newDomain) + "\\1"), DB.NewDBParameter("@assetid", kvp.Key));
 																											}
 																										}
 																									}

 																									foreach (string field in tempsuu) {
 																										if (field != "-1") {
 																											// A field name containing "Custom" is matched
 																											// against tsysCustomNames. Its converted value is
 																											// collected into customFields and written after the
 																											// standard fields.
 																											if (field.IndexOf("Custom") > -1) {
 																												foreach (DataRow dr in customFieldValues.Rows) {
 																													if (field == dr["Customname"].ToString()) {
 																														type = dr["Customname"].ToString();
 																														// Removes the leading zero from a two-digit suffix:
 																														// "Custom05" becomes "Custom5", while "Custom12" is
 																														// unchanged. This assumes a two-digit suffix; a name
 																														// like "Custom1" makes Substring(6, 2) throw.
 																														type = (int.Parse(type.Substring(6, 2)) < 10) ? (type.Substring(0, 6) + type.Substring(7, 1)) : type;
 																														string fieldVal = context.Request["xx" + dr["Customname"]] ?? "";
 																														// Type "3" is a checkbox: empty becomes "no" and
 																														// anything else "yes". Type "2" is a date, parsed by
 																														// GetSaveDate and stored as that result's ToString
 																														// text.
 																														if (dr["Type"].ToString() == "3") {
 																															fieldVal = fieldVal == "" ? "no" : "yes";
 																														}
 																														else if (dr["Type"].ToString() == "2") {
 																															fieldVal = General.GetSaveDate(context.Request["xx" + dr["Customname"]].ToString(CultureInfo.InvariantCulture), false).ToString();
 																														}

 																														// Add throws if the same custom field is listed
 																														// twice. The catch then reports the error, but
 																														// updates made earlier in this request stay in
 																														// place.
 																														customFields.Add(type, fieldVal);
 																														break;
 																													}
 																												}
 																											}
 																											else {
 																												if (field == "Domain") {
 																													foreach (KeyValuePair<string, string> kvp in assets) {
 																														string updateDomainstr = "UPDATE tblAssets SET Domain=@data WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(updateDomainstr, DB.NewDBParameter("@data", context.Request["xx" + field]), DB.NewDBParameter("@assetid", kvp.Key));
 																													}
 																												}
 																												else if (field == "AssetType") {
 																													sql = "SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @p1";
 																													string newtype = DB.ExecuteScalar(sql, DB.NewDBParameter("@p1", context.Request["xx" + field].ToString())).ToString();
 																													foreach (KeyValuePair<string, string> kvp in assets) {
 																														sql = "UPDATE tblAssets SET Assettype=@type WHERE AssetID=@assetID";
 																														DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetID", kvp.Key), DB.NewDBParameter("@type", newtype));
 																														string lockSave;
 																														lockSave = "UPDATE tblAssets SET AssetTypeLock=@locked WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(lockSave, DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", kvp.Key));
 																													}
 																												}
 																												else if (field == "Scanserver") {
 																													foreach (KeyValuePair<string, string> kvp in assets) {
 																														sql = "UPDATE tblAssets SET Scanserver=@sn WHERE AssetID=@assetID";
 																														DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetID", kvp.Key), DB.NewDBParameter("@sn", context.Request["xx" + field] == "-1" ? DBNull.Value : (object)context.Request["xx" + field]));
 																													}
 																												}
 																												else if (field == "PreventCleanup") {
 																													foreach (KeyValuePair<string, string> kvp in assets) {
 																														sql = "UPDATE tblAssetCustom SET PreventCleanup=@type WHERE AssetID=@assetID";
 																														DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetID", kvp.Key), DB.NewDBParameter("@type", context.Request["xx" + field] == "on" ? 1 : 0));
 																													}
 																												}
 																												else {
 																													// Every other field name is spliced into the UPDATE
 																													// as a column name, so it must pass
 																													// IsValidColumnName before any asset is changed in
 																													// this branch.
 																													if (!IsValidColumnName(field)) {
 																														throw new CustomException("Invalid field name.");
 																													}

 																													foreach (KeyValuePair<string, string> kvp in assets) {
 																														// An empty date value skips the update, so a blank
 																														// date in the dialog leaves the stored date
 																														// unchanged.
 																														if (field == "PurchaseDate" || field == "WarrantyDate" || field == "LastPatched" || field == "LastFullBackup" || field == "LastFullimage") {
 																															if (context.Request["xx" + field] != "") {
 																																sql = "UPDATE tblAssetCustom SET " + field + "=@data WHERE AssetID=@aid";
 																																DB.ExecuteDataset(sql, DB.NewDBParameter("@data", General.GetSaveDate(context.Request["xx" + field], false).ToString()), DB.NewDBParameter("@aid", kvp.Key));
 																															}
 																														}
 																														else if (field == "AssetName" || field == "Description") {
 																															sql = "UPDATE tblAssets SET " + field + "=@data WHERE AssetID=@aid";
 																															DB.ExecuteDataset(sql, DB.NewDBParameter("@data", context.Request["xx" + field]), DB.NewDBParameter("@aid", kvp.Key));
 																														}
 																														else {
 																															sql = "UPDATE tblAssetCustom SET " + field + "=@data WHERE AssetID=@aid";
 																															DB.ExecuteDataset(sql, DB.NewDBParameter("@data", context.Request["xx" + field]), DB.NewDBParameter("@aid", kvp.Key));
 																														}

 																														// These seven fields, and AssetName and Description
 																														// below, get their Lock column set to 1 after the
 																														// value is written. This marks them as hand-edited,
 																														// and testfieldschange reports them as locked.
 																														if (field == "Manufacturer" || field == "Location" || field == "Contact" || field == "Model" || field == "Serialnumber" || field == "PurchaseDate" || field == "WarrantyDate") {
 																															string lockSave;
 																															lockSave = "UPDATE tblAssetCustom SET " + field + "Lock=@locked WHERE AssetID=@assetid";
 																															DB.ExecuteDataset(lockSave, DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", kvp.Key));
 																														}

 																														if (field == "AssetName" || field == "Description") {
 																															string lockSave;
 																															lockSave = "UPDATE tblAssets SET " + field + "Lock=@locked WHERE AssetID=@assetid";
 																															DB.ExecuteDataset(lockSave, DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", kvp.Key));
 																														}
 																													}
 																												}
 																											}
 																										}
 																									}

 																									// Custom values are written last, one UPDATE per
 																									// field per asset. The column name comes from
 																									// tsysCustomNames after the suffix change, not from
 																									// request text.
 																									foreach (KeyValuePair<string, string> cfs in customFields) {
 																										foreach (KeyValuePair<string, string> kvp in assets) {
 																											sql = "UPDATE tblAssetCustom SET " + cfs.Key + "=@pp WHERE AssetID=@assetID";
 																											DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetID", kvp.Key), DB.NewDBParameter("@pp", cfs.Value));
 																										}
 																									}

 																									// Echo rows for the client. AssetType gives [field,
 																									// type ID, type name, icon]; every other field gives
 																									// [field, submitted value]. All text is
 																									// HTML-encoded.
 																									foreach (string field in tempsuu) {
 																										if (field == "AssetType") {
 																											sql = "SELECT AssetType, AssetTypename, AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetTypename = @p1";
 																											DataRow assetTypeRow = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", context.Request["xxAssetType"])).Rows[0];
 																											jreturnobject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(field), assetTypeRow["AssetType"].ToString(), HttpUtility.HtmlEncode(assetTypeRow["AssetTypename"].ToString()), HttpUtility.HtmlEncode(assetTypeRow["AssetTypeIcon16"].ToString()) });
 																										}
 																										else {
 																											jreturnobject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(field), HttpUtility.HtmlEncode(context.Request["xx" + field]) });
 																										}
 																									}
 																								}
 																								else {
 																									// The two problem lists are joined directly here,
 																									// without the <br/> separators or encoding used by
 																									// the dry run.
 																									throw new CustomException((sWindows == "" ? "" : ("These are Windows assets, which types' cannot be changed: " + sWindows)) + (windowsnodomain == "" ? "" : ("These assets require a domain in order to become a Windows asset: " + windowsnodomain)));
 																								}
 																								foreach (string assetName in changedAssetNames) {
 																									ConfigLog.Write((int)ChangeType.updated, "Altered asset with name '" + assetName + "'. (Assets - Mass edit assets)", User.Current());
 																								}
 																							}
 																							catch (Exception ex) {
 																								if (ex.GetType() != typeof(CustomException)) {
 																									ErrorLogging.LogToFile(ex);
 																								}

 																								jreturnobject.Error = true;
 																								jreturnobject.Emsg = ex.Message;
 																							}

 																							context.Response.Write(jreturnobject.GetJson());
 																						}
 																						else {
 																							// Returns display data for picked assets. With
 																							// multiple = "1" it builds one row per
 																							// comma-separated ID. With type = "location" the row
 																							// is longer and includes the primary user and the
 																							// related users. Otherwise the reply is one [id,
 																							// name, icon] array.
 																							if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "selectasset")) {
 																								User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																								try {
 																									context.Response.Clear();
 																									if (context.Request["multiple"] == "1") {
 																										jreturnobject = new JsReturnObject();
 																										string assetstoadd = context.Request["addingassets"];
 																										tempsuu = assetstoadd.Split(',');
 																										if (tempsuu.Length == 0) {
 																											throw new CustomException("No assets selected.");
 																										}

 																										foreach (string id in tempsuu) {
 																											if (context.Request["type"] == null || context.Request["type"] != "location") {
 																												sql = "SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetID = @assetID";
 																												DataTable assetidnametable;
 																												assetidnametable = DB.ExecuteDataset(sql, DB.NewDBParameter("@assetID", id));
 																												jreturnobject.AddedRows.Add(new[] { assetidnametable.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(assetidnametable.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(assetidnametable.Rows[0]["AssetTypeIcon16"].ToString()) });
 																											}
 																											else {
 																												sql = "SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssets.Username, tblAssets.Userdomain, \r\n                                                CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname\r\n                                                FROM tblAssets INNER JOIN\r\n                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN\r\n                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain\r\n                                                WHERE (tblAssets.AssetID = @assetid)";
 																												DataTable dtuserdata;
 																												dtuserdata = DB.ExecuteDataset(sql, DB.NewDBParameter("@assetid", id));
 																												dtuserdata.Columns.Add("relations", typeof(DataTable));
 																												sql = "SELECT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname\r\n                                                                            FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username\r\n                                                                            WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12";
 																												DataTable otherusersrelations = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", id));
 																												type = "";
 																												// Related users (relation type 12) are packed into
 																												// one string: the fields of an entry are joined by
 																												// "|||" and entries by "|||||". For example,
 																												// "u1|||D|||User One|||||u2|||D|||User Two". "#" and
 																												// ":" are removed from user names.
 																												foreach (DataRow dtr in otherusersrelations.Rows) {
 																													if (type != "") {
 																														type = type + "|||||";
 																													}

 																													relationtype = type;
 																													type = relationtype + HttpUtility.HtmlEncode(dtr["Username"].ToString()).Replace("#", "").Replace(":", "") + "|||" + HttpUtility.HtmlEncode(dtr["Userdomain"]) + "|||" + HttpUtility.HtmlEncode(dtr["Displayname"]);
 																												}

 																												// The last element comes from
 																												// HelpdeskActions.GetUserImageVersion, called with
 																												// column 4 (Userdomain) and column 3 (Username),
 																												// taken by position in the SELECT above.
 																												jreturnobject.AddedRows.Add(new[] { dtuserdata.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(dtuserdata.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(dtuserdata.Rows[0]["Icon"].ToString()), HttpUtility.HtmlEncode(dtuserdata.Rows[0]["Username"].ToString().Replace("#", "").Replace(":", "")), HttpUtility.HtmlEncode(dtuserdata.Rows[0]["Userdomain"].ToString()), HttpUtility.HtmlEncode(dtuserdata.Rows[0]["Displayname"].ToString()), type, HelpdeskActions.GetUserImageVersion("", dtuserdata.Rows[0][4].ToString(), dtuserdata.Rows[0][3].ToString()) });
 																											}
 																										}

 																										context.Response.Write(jreturnobject.GetJson());
 																									}
 																									else {
 																										if (context.Request["addingassets"] == "") {
 																											throw new CustomException("No asset selected.");
 																										}

 																										sql = "SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetID = @assetID";
 																										DataTable tempt;
 																										tempt = DB.ExecuteDataset(sql, DB.NewDBParameter("@assetID", context.Request["addingassets"]));
 																										context.Response.Write(JSONHelper.ToJSON(new[] { tempt.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(tempt.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(tempt.Rows[0]["AssetTypeIcon16"].ToString()) }));
 																									}
 																								}
 																								catch (Exception ex) {
 																									context.Response.StatusCode = 500;
 																									context.Response.Write(ex.Message);
 																								}
 																							}
 																							else {
 																								// Looks up picked directory users. userSelect holds
 																								// entries separated by "|||||", each
 																								// "username|||domain", with "&#94;" turned back into
 																								// "^". The multiple form returns one row per entry;
 																								// the single form returns one array.
 																								if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "selectuser")) {
 																									User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																									jreturnobject = new JsReturnObject();
 																									string usersalnew = context.Request["userSelect"].Replace("&#94;", "^");
 																									allValues = usersalnew.Split(new[] { "|||||" }, StringSplitOptions.None);
 																									if (context.Request["multiple"] != null && context.Request["multiple"] == "1") {
 																										try {
 																											for (int i = 0; i < allValues.Length; i++) {
 																												currentusertoadd = allValues[i];
 																												// Every entry after the first has its first
 																												// character dropped before it is split, so an entry
 																												// sent as ",u2|||D2" becomes "u2|||D2".
 																												if (i > 0 && currentusertoadd.Length > 0) {
 																													currentusertoadd = currentusertoadd.Substring(1, currentusertoadd.Length - 1);
 																												}

 																												if (currentusertoadd.Length > 0) {
 																													sql = "SELECT Username, Name, Userdomain FROM tblADusers WHERE Username=@unm AND Userdomain=@dom";
 																													DataTable dtido;
 																													// An entry without "|||" (index [1]) or an unknown
 																													// user (Rows[0]) throws. That stops the loop; the
 																													// rows already added are still returned, together
 																													// with Error and the message.
 																													dtido = DB.ExecuteDataset(sql, DB.NewDBParameter("@unm", currentusertoadd.Split(new[] { "|||" }, StringSplitOptions.None)[0]), DB.NewDBParameter("@dom", currentusertoadd.Split(new[] { "|||" }, StringSplitOptions.None)[1]));
 																													jreturnobject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(dtido.Rows[0]["Username"].ToString()), HttpUtility.HtmlEncode(dtido.Rows[0]["Name"].ToString()), HttpUtility.HtmlEncode(dtido.Rows[0]["Userdomain"].ToString()) });
 																												}
 																											}
 																										}
 																										catch (Exception ex) {
 																											if (ex.GetType() != typeof(CustomException)) {
 																												ErrorLogging.LogToFile(ex);
 																											}

 																											jreturnobject.Emsg = ex.Message;
 																											jreturnobject.Error = true;
 																										}

 																										context.Response.Clear();
 																										context.Response.Write(jreturnobject.GetJson());
 																									}
 																									else {
 																										try {
 																											string sel = context.Request["userSelect"].Replace("&#94;", "^");
 																											sql = "SELECT Username, Name, Userdomain FROM tblADusers WHERE Username=@unm AND Userdomain=@dom";
 																											DataTable dtidd;
 																											dtidd = DB.ExecuteDataset(sql, DB.NewDBParameter("@unm", sel.Split(new[] { "|||" }, StringSplitOptions.None)[0]), DB.NewDBParameter("@dom", sel.Split(new[] { "|||" }, StringSplitOptions.None)[1]));
 																											context.Response.Clear();
 																											context.Response.Write(JSONHelper.ToJSON(new[] { HttpUtility.HtmlEncode(dtidd.Rows[0]["Username"].ToString()), HttpUtility.HtmlEncode(dtidd.Rows[0]["Name"].ToString()), HttpUtility.HtmlEncode(dtidd.Rows[0]["Userdomain"].ToString()) }));
 																										}
 																										catch (Exception ex) {
 																											context.Response.StatusCode = 500;
 																											context.Response.Write(ex.Message);
 																										}
 																									}
 																								}
 																								else {
 																									// Searches directory users in one domain, one page
 																									// at a time. The first query counts the matches, and
 																									// the second fetches the rows from (page - 1) *
 																									// display for display rows. For example, page 2 with
 																									// display 25 starts at row 25. With type =
 																									// "location", users already in a location relation
 																									// (type 14) are left out.
 																									if (context.Request["action"] == "showusers") {
 																										User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																										try {
 																											string searchusername = context.Request["username"] ?? "";
 																											// COUNT(Name) counts the non-null Name values of the
 																											// matching rows; DISTINCT applies only to that
 																											// single result row.
 																											sql = "SELECT  distinct COUNT(Name) FROM tblADusers s  WHERE (Name LIKE @unm OR Username LIKE @unm OR Displayname LIKE @unm OR Userdomain LIKE @unm) AND Userdomain=@dom";
 																											if (context.Request["type"] == "location") {
 																												sql = sql + " AND (NOT EXISTS (SELECT Username, Userdomain FROM tblAssetUserRelations WHERE (Type = 14) AND (Username = s.Username) AND (Userdomain = s.Userdomain)))";
 																											}

 																											int count = int.Parse(DB.ExecuteDataset(sql, DB.NewDBParameter("@unm", "%" + searchusername + "%"), DB.NewDBParameter("@dom", context.Request["dom"])).Rows[0][0].ToString());
 																											sql = "SELECT distinct Username, Name, Userdomain, Displayname FROM tblADusers s WHERE (Name LIKE @unm OR Username LIKE @unm OR Displayname LIKE @unm OR Userdomain LIKE @unm) AND Userdomain=@dom ";
 																											if (context.Request["type"] == "location") {
 																												sql = sql + "AND (NOT EXISTS (SELECT Username, Userdomain FROM tblAssetUserRelations WHERE (Type = 14) AND (Username = s.Username) AND (Userdomain = s.Userdomain))) ";
 																											}

 																											sql = sql + "ORDER BY Name";
 																											DataTable dtt;
 																											dtt = DB.ExecuteDataset(sql, (int.Parse(context.Request["page"]) - 1) * int.Parse(context.Request["display"]), int.Parse(context.Request["display"]), DB.NewDBParameter("@unm", "%" + searchusername + "%"), DB.NewDBParameter("@dom", context.Request["dom"]));
 																											List<object> returnlist = new List<object>();
 																											returnlist.Add(count.ToString(CultureInfo.InvariantCulture));
 																											// The reply's first element is the total count as
 																											// text. The page rows follow as arrays of encoded
 																											// columns, in reverse order of the fetched page.
 																											for (int yc = dtt.Rows.Count - 1; yc > -1; yc--) {
 																												string[] structure = new string[dtt.Columns.Count];
 																												for (int y = 0; y < dtt.Columns.Count; y++) {
 																													structure[y] = HttpUtility.HtmlEncode(dtt.Rows[yc][y].ToString());
 																												}

 																												returnlist.Add(structure);
 																											}

 																											context.Response.Clear();
 																											context.Response.Write(JSONHelper.ToJSON(returnlist));
 																										}
 																										catch (Exception ex) {
 																											context.Response.StatusCode = 500;
 																											context.Response.Write(ex.Message);
 																										}
 																									}
 																									else {
 																										// Saves one field from inline editing. The JSON in
 																										// data gives assetid, data, field and type, and the
 																										// field name picks the branch. Each successful save
 																										// writes one config log entry, and the reply is the
 																										// serialised JsReturnObject.
 																										if (context.Request["action"] == "editcustomfield") {
 																											User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																											JavaScriptSerializer serializer;
 																											serializer = new JavaScriptSerializer();
 																											Dictionary<string, string> inputDict;
 																											inputDict = serializer.Deserialize<Dictionary<string, string>>(context.Request["data"]);
 																											JsReturnObject jsonResult = new JsReturnObject();
 																											try {
 																												int id = int.Parse(inputDict["assetid"]);
 																												// The indexers throw KeyNotFoundException for a
 																												// missing key; the ?? only covers a data value that
 																												// is present but null.
 																												string newValue = inputDict["data"] ?? "";
 																												string fieldName = inputDict["field"];
 																												string fieldType = inputDict["type"];
 																												string assetName;
 																												sql = "select assetname from tblassets where assetid = @id";
 																												assetName = (string)DB.ExecuteScalar(sql, DB.NewDBParameter("@id", id));
 																												if (fieldName == "State") {
 																													string setState;
 																													setState = "UPDATE tblAssetCustom SET " + fieldName + "=@data WHERE AssetID=@assetid";
 																													DB.ExecuteDataset(setState, DB.NewDBParameter("@data", newValue), DB.NewDBParameter("@assetid", id));
 																												}
 																												else if (fieldName == "IPAddress") {
 																													AssetController.UpdateAssetUnique(id, newValue, fieldName);
 																													if (newValue == "") {
 																														string clearIP = "UPDATE tblAssets SET IPNumeric=@data, LocationID=-1, IPAddress='' WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(clearIP, DB.NewDBParameter("@data", DBNull.Value), DB.NewDBParameter("@assetid", id));
 																													}
 																													else {
 																														object ipNumeric;
 																														ipNumeric = General.IPtoIPnumeric(newValue);
 																														int locationId = -1;
 																														sql = "SELECT LocationID FROM tsysIPLocations WHERE @IP BETWEEN StartIP AND EndIP";
 																														var locationSearchId = DB.ExecuteScalar(sql, DB.NewDBParameter("@IP", ipNumeric));
 																														if (locationSearchId != null) {
 																															int.TryParse(locationSearchId.ToString(), out locationId);
 																														}

 																														string saveip = "UPDATE tblAssets SET IPNumeric=@data, LocationID=@LocationID, IPAddress=@IPAdress WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(saveip, DB.NewDBParameter("@data", ipNumeric), DB.NewDBParameter("@assetid", id), DB.NewDBParameter("@LocationID", locationId), DB.NewDBParameter("@IPAdress", newValue));
 																													}
 																												}
 																												else if (fieldName == "FQDN" || fieldName == "Mac" || fieldName == "Description") {
 																													if (fieldName == "Mac") {
 																														sql = "SELECT Assettype FROM tblAssets WHERE AssetID=@p1";
 																														int assettype = int.Parse(DB.ExecuteScalar(sql, DB.NewDBParameter("@p1", id)).ToString());
 																														if (newValue == "" && assettype == -1) {
 																															throw new CustomException("Windows assets require a MAC address.");
 																														}

 																														if (newValue != "" && assettype != -1) {
 																															AssetController.ValidateAssetMac(newValue, id);
 																														}

 																														AssetController.UpdateAssetUnique(id, newValue, fieldName);
 																														if (newValue != "" && assettype != -1) {
 																															AssetController.SaveAssetMac(newValue, id);
 																														}
 																													}

 																													// fieldName is one of three fixed names in this
 																													// branch, so only those columns can be named in this
 																													// UPDATE.
 																													string savestring = "UPDATE tblAssets SET " + fieldName + "=@data WHERE AssetID=@id";
 																													DB.ExecuteDataset(savestring, DB.NewDBParameter("@data", newValue), DB.NewDBParameter("@id", id));
 																													if (fieldName == "Description") {
 																														string lockSave;
 																														lockSave = "UPDATE tblAssets SET DescriptionLock=@locked WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(lockSave, DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", id));
 																													}
 																												}
 																												else if (fieldName == "PreventCleanup") {
 																													sql = "UPDATE tblAssetCustom SET PreventCleanup=@p1 WHERE AssetID=@p2";
 																													DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newValue == "on" ? 1 : 0), DB.NewDBParameter("@p2", id));
 																												}
 																												else if (fieldName == "Assettype") {
 																													AssetController.UpdateAssetUnique(id, newValue, fieldName);
 																													sql = "UPDATE tblAssets SET Assettype = @p1 WHERE AssetID = @p2";
 																													DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newValue), DB.NewDBParameter("@p2", id));
 																													sql = "SELECT AssetTypeIcon10 FROM tsysAssetTypes WHERE AssetType = @assetType";
 																													string newIcon = (string)DB.ExecuteScalar(sql, DB.NewDBParameter("@assetType", newValue));
 																													jsonResult.ReturnValue = newIcon;
 																												}
 																												else if (fieldName == "Scanserver") {
 																													sql = "UPDATE tblAssets SET Scanserver = @p1 WHERE AssetID = @p2";
 																													DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newValue == "-1" ? DBNull.Value : (object)newValue), DB.NewDBParameter("@p2", id));
 																												}
 																												else if (fieldName == "Domain") {
 																													sql = "SELECT Assettype, AssetName, AssetUnique FROM tblAssets WHERE AssetID = @p1";
 																													DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", id));
 																													if (dt.Rows[0]["Assettype"].ToString() == "-1") {
 																														sql = "SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1 AND AssetID <> @p2";
 																														if (DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", newValue + "\\" + dt.Rows[0]["AssetName"] + "\\1"), DB.NewDBParameter("@p2", id)).Rows.Count > 0) {
 																															throw new CustomException("There already is another asset with this domain and assetname.");
 																														}
 																													}

 																													sql = "UPDATE tblAssets SET Domain = @p1, AssetUnique = @p2 WHERE AssetID = @p3";
 																													DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newValue), DB.NewDBParameter("@p2", dt.Rows[0]["Assettype"].ToString() != "-1" ? dt.Rows[0]["AssetUnique"] : (newValue + "\\" + dt.Rows[0]["AssetName"] + "\\1")), DB.NewDBParameter("@p3", id));
 																												}
 																												else {
 																													// isCustom is true for names like "Custom3":
 																													// "Custom" followed by a digit. Names shorter than 7
 																													// characters make Substring throw, which is caught,
 																													// so isCustom stays false.
 																													bool isCustom = false;
 																													try {
 																														int testd;
 																														isCustom = fieldName.Substring(0, 6) == "Custom" && int.TryParse(fieldName.Substring(6, 1), out testd);
 																													}
 																													catch {
 																													}

 																													if (!IsValidColumnName(fieldName)) {
 																														throw new CustomException("Invalid field name.");
 																													}

 																													string savestring = "UPDATE tblAssetCustom SET " + fieldName + "=@data WHERE AssetID=@assetid";
 																													// Type "3" stores "yes" for "on" and "no" otherwise.
 																													// Type "2" stores the GetSaveDate result, as text
 																													// for custom columns and as the value itself for
 																													// built-in date columns. Any other type stores the
 																													// raw text.
 																													DB.ExecuteNonQuery(savestring, DB.NewDBParameter("@data", fieldType == "3" ? (newValue == "on" ? "yes" : "no") : (fieldType == "2" ? (isCustom ? (object)General.GetSaveDate(newValue, false).ToString() : General.GetSaveDate(newValue, false)) : newValue)), DB.NewDBParameter("@assetid", id));
 																													// The listed fields also get their Lock column set
 																													// to 1, as in the mass edit.
 																													if (fieldName == "Manufacturer" || fieldName == "Location" || fieldName == "Contact" || fieldName == "Model" || fieldName == "Serialnumber" || fieldName == "Warrantydate" || fieldName == "PurchaseDate") {
 																														string lockSave;
 																														lockSave = "UPDATE tblAssetCustom SET " + fieldName + "Lock=@locked WHERE AssetID=@assetid";
 																														DB.ExecuteDataset(lockSave, DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", id));
 																													}

 																													context.Response.Clear();
 																												}

 																												ConfigLog.Write((int)ChangeType.updated, "Altered asset with name '" + assetName + "'. (Assets)", User.Current());
 																											}
 																											catch (Exception ex) {
 																												jsonResult.Error = true;
 																												jsonResult.Emsg = ex.Message;
 																											}

 																											context.Response.Write(JSONHelper.ToJSON(jsonResult));
 																										}
 																										else {
 																											// Creates relations for the posted assets.
 																											// assetOrUser picks the mode: "-1" links each asset
 																											// to its most frequent logged-on user, "1" links
 																											// each asset to a parent asset, and any other value
 																											// links each asset to a given user. The reply is
 																											// "ok", or the exception message.
 																											if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "addrelation")) {
 																												User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																												context.Response.Clear();
 																												bool allWentWell = true;
 																												try {
 																													JavaScriptSerializer serializer;
 																													serializer = new JavaScriptSerializer();
 																													Dictionary<string, string> assetsUnserialized;
 																													assetsUnserialized = serializer.Deserialize<Dictionary<string, string>>(context.Request["AddRelation(s)"]);
 																													int relationtypeid = int.Parse(context.Request["typeSelect"]);
 																													DateTime startdate;
 																													// The start date must match the user's DateFormat
 																													// exactly, parsed with the invariant culture;
 																													// anything else falls back to the current time.
 																													if (!DateTime.TryParseExact(context.Request["startdate"], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out startdate)) {
 																														startdate = DateTime.Now;
 																													}
 																													if (context.Request["assetOrUser"] == "-1") {
 																														foreach (KeyValuePair<string, string> kvp in assetsUnserialized) {
 																															sql = "SELECT tblCPlogoninfo.Username, tblCPlogoninfo.Domain, COUNT(tblCPlogoninfo.AssetID) AS cnt\r\n                                                                FROM tblCPlogoninfo INNER JOIN\r\n                                                                tblADusers ON tblCPlogoninfo.Username = tblADusers.Username AND tblCPlogoninfo.Domain = tblADusers.Userdomain\r\n                                                                WHERE (tblCPlogoninfo.AssetID = @p1)\r\n                                                                GROUP BY tblCPlogoninfo.Username, tblCPlogoninfo.Domain\r\n                                                                ORDER BY cnt DESC";
 																															DataTable tablefetch = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", kvp.Key));
 																															// Logon counts are grouped per user and sorted by
 																															// count descending, so row 0 is the user seen most
 																															// on that asset; the domain is stored lower-cased. A
 																															// failed insert is skipped and the next asset is
 																															// tried.
 																															if (tablefetch.Rows.Count > 0) {
 																																string dtups = tablefetch.Rows[0]["Username"].ToString();
 																																string dtdoms = tablefetch.Rows[0]["Domain"].ToString().ToLower();
 																																try {
 																																	sql = "INSERT tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
 																																	DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", dtups), DB.NewDBParameter("@p2", dtdoms), DB.NewDBParameter("@p3", kvp.Key), DB.NewDBParameter("@p4", relationtypeid), DB.NewDBParameter("@p5", context.Request["comments"]), DB.NewDBParameter("@p6", startdate));
 																																}
 																																catch {
 																																}
 																															}
 																														}
 																													}
 																													else {
 																														if (context.Request["assetOrUser"] == "1") {
 																															string parentasssetid = context.Request["assetOrUserData"];
 																															foreach (KeyValuePair<string, string> kvp in assetsUnserialized) {
 																																sql = "SELECT AssetType FROM tblAssets WHERE AssetID=@id";
 																																// Every selected asset is checked before anything is
 																																// inserted, so a bad selection adds no relations at
 																																// all. Type 66 is the type savemap gives to new
 																																// location assets.
 																																if (DB.ExecuteDataset(sql, DB.NewDBParameter("@id", kvp.Key)).Rows[0][0].ToString() == "66") {
 																																	throw new CustomException("Locations can't have relations.");
 																																}

 																																if (parentasssetid == kvp.Key) {
 																																	throw new CustomException("Could not complete the action: the selected parent asset was found in the group of selected assets.");
 																																}
 																															}

 																															foreach (KeyValuePair<string, string> kvp in assetsUnserialized) {
 																																sql = "INSERT tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5)";
 																																DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", parentasssetid), DB.NewDBParameter("@p2", kvp.Key), DB.NewDBParameter("@p3", relationtypeid), DB.NewDBParameter("@p4", context.Request["comments"]), DB.NewDBParameter("@p5", startdate));
 																															}
 																														}
 																														else {
 																															string relationdomain;
 																															string relationuser;
 																															relationdomain = context.Request["assetOrUserData"].Split(new[] { "|||" }, StringSplitOptions.None)[0];
 																															relationuser = context.Request["assetOrUserData"].Split(new[] { "|||" }, StringSplitOptions.None)[1];
 																															foreach (KeyValuePair<string, string> kvp in assetsUnserialized) {
 																																sql = "INSERT tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
 																																DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", relationdomain), DB.NewDBParameter("@p2", relationuser), DB.NewDBParameter("@p3", kvp.Key), DB.NewDBParameter("@p4", relationtypeid), DB.NewDBParameter("@p5", context.Request["comments"]), DB.NewDBParameter("@p6", startdate));
 																															}
 																														}
 																													}
 																												}
 																												catch (Exception ex) {
 																													allWentWell = false;
 																													context.Response.Write(ex.Message);
 																												}

 																												if (allWentWell) {
 																													context.Response.Write("ok");
 																												}
 																											}
 																											else {
 																												// Data for the asset picker grid. top is capped at
 																												// 5000. The filtered query returns every match, and
 																												// this code cuts out one page in memory; Emsg
 																												// carries the total match count.
 																												if (!((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "getassets")) {
 																													User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																													jreturnobject = new JsReturnObject();
 																													try {
 																														int top = int.Parse(context.Request["top"]);
 																														if (top > 5000) {
 																															top = 5000;
 																														}

 																														int start = (int.Parse(context.Request["page"]) - 1) * top;
 																														string[] searches;
 																														// searches[i] feeds @s(i+1). Every filter is wrapped
 																														// in % for LIKE, for example "pc" becomes "%pc%".
 																														// The exception is s3, which is compared for
 																														// equality with tblstate.State.
 																														searches = new string[9];
 																														for (int i = 0; i < 9; i++) {
 																															if (i == 3) {
 																																searches[i] = context.Request["s" + i];
 																															}
 																															else {
 																																searches[i] = "%" + context.Request["s" + i] + "%";
 																															}
 																														}

 																														string orderby;
 																														sql = "SELECT DISTINCT s.AssetID, tsysAssetTypes.AssetTypename, s.IPAddress, tblAssetCustom.Model, tblAssetCustom.Manufacturer, tsysOS.OSname, tsysAssetTypes.AssetTypeIcon16, \r\n                        s.Domain, COALESCE (tblADComputers.OU, '') AS OU, s.AssetName, tblstate.State, tblstate.Statename\r\n                        FROM tblAssets AS s INNER JOIN\r\n                        tsysAssetTypes ON s.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN\r\n                        tblADComputers ON s.AssetID = tblADComputers.AssetID INNER JOIN\r\n                        tblAssetCustom ON s.AssetID = tblAssetCustom.AssetID INNER JOIN\r\n                        tblstate ON tblAssetCustom.State = tblstate.State LEFT OUTER JOIN\r\n                        tsysOS ON s.OScode = tsysOS.OScode\r\n                        WHERE (COALESCE (s.AssetName, '') LIKE @s1) AND (COALESCE (s.Domain, '') LIKE @s2) AND (COALESCE (tsysAssetTypes.AssetTypename, '') LIKE @s3) AND \r\n                        (COALESCE (tblADComputers.OU, '') LIKE @s5) AND (COALESCE (s.IPAddress, '') LIKE @s6) AND (COALESCE (tblAssetCustom.Model, '') LIKE @s7) AND \r\n                        (COALESCE (tblAssetCustom.Manufacturer, '') LIKE @s8) AND (COALESCE (tsysOS.OSname, '') LIKE @s9) AND tblstate.State = @s4 ";
 																														// The location picker leaves out assets already
 																														// inside a location (relation type 14), and the
 																														// relation picker leaves out location assets (type
 																														// 66).
 																														if (context.Request["type"] == "location") {
 																															sql = sql + "AND (NOT EXISTS\r\n                                                                  (SELECT     ChildAssetID\r\n                                                                    FROM          tblAssetRelations\r\n                                                                    WHERE      (Type = 14) AND (ChildAssetID = s.AssetID))) ";
 																														}

 																														if (context.Request["type"] == "relation") {
 																															sql = sql + "AND tsysAssetTypes.AssetType <> 66 ";
 																														}

 																														// Only the fixed codes map to column names, and
 																														// unknown or missing codes fall back to AssetName,
 																														// so request text never reaches the ORDER BY clause.
 																														if ((orderby = context.Request["orderby"]) != null) {
 																															switch (orderby) {
 																																case "2":
 																																orderby = "AssetName";
 																																break;
 																																case "3":
 																																orderby = "Domain";
 																																break;
 																																case "4":
 																																orderby = "AssetTypename";
 																																break;
 																																case "5":
 																																orderby = "tblstate.Statename";
 																																break;
 																																case "6":
 																																orderby = "OU";
 																																break;
 																																case "7":
 																																orderby = "IPAddress";
 																																break;
 																																case "8":
 																																orderby = "Model";
 																																break;
 																																case "9":
 																																orderby = "Manufacturer";
 																																break;
 																																case "10":
 																																orderby = "OSname";
 																																break;
 																																default:
 																																orderby = "AssetName";
 																																break;
 																															}
 																														}
 																														else {
 																															orderby = "AssetName";
 																														}

 																														sql = sql + " ORDER BY " + orderby;
 																														if (context.Request["dir"] == "desc") {
 																															sql = sql + " DESC";
 																														}
 																														else {
 																															sql = sql + " ASC";
 																														}

 																														DataTable dt;
 																														dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@s1", searches[0]), DB.NewDBParameter("@s2", searches[1]), DB.NewDBParameter("@s3", searches[2]), DB.NewDBParameter("@s4", searches[3]), DB.NewDBParameter("@s5", searches[4]), DB.NewDBParameter("@s6", searches[5]), DB.NewDBParameter("@s7", searches[6]), DB.NewDBParameter("@s8", searches[7]), DB.NewDBParameter("@s9", searches[8]));
 																														// The end is clamped to the row count. For example,
 																														// 120 rows, page 3 and top 50 give start 100 and end
 																														// 120, which returns 20 rows. A start past the end
 																														// returns none.
 																														int end = start + top;
 																														if (end > dt.Rows.Count) {
 																															end = dt.Rows.Count;
 																														}

 																														for (int i = start; i < end; i++) {
 																															DataRow dtr = dt.Rows[i];
 																															jreturnobject.AddedRows.Add(new[] { dtr["AssetID"].ToString(), context.Server.HtmlEncode(dtr["AssetTypeIcon16"].ToString()), context.Server.HtmlEncode(dtr["AssetName"].ToString()), context.Server.HtmlEncode(dtr["Domain"].ToString()), context.Server.HtmlEncode(dtr["AssetTypename"].ToString()), context.Server.HtmlEncode(dtr["Statename"].ToString()), context.Server.HtmlEncode(dtr["OU"].ToString()), context.Server.HtmlEncode(dtr["IPAddress"].ToString()), context.Server.HtmlEncode(dtr["Model"].ToString()), context.Server.HtmlEncode(dtr["Manufacturer"].ToString()), context.Server.HtmlEncode(dtr["OSname"].ToString()) });
 																														}

 																														jreturnobject.Emsg = dt.Rows.Count.ToString(CultureInfo.InvariantCulture);
 																													}
 																													catch (Exception ex) {
 																														if (ex.GetType() != typeof(CustomException)) {
 																															ErrorLogging.LogToFile(ex);
 																														}

 																														jreturnobject.Emsg = ex.Message;
 																														jreturnobject.Error = true;
 																													}

 																													((Page)HttpContext.Current.Handler).Response.Write(jreturnobject.GetJson());
 																												}
 																												else {
 																													// Uploads an asset picture from the page's
 																													// "FileText" control, not from the fileup parameter.
 																													// It accepts .jpg, .png, .gif and .bmp, and stores
 																													// the file as "<assetid>(temp).jpg" whatever its
 																													// format. Errors redirect back to the upload page
 																													// with the message.
 																													if ((context.Request["action"] == "imgupload") && ((Page)HttpContext.Current.Handler).IsPostBack) {
 																														User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																														FileUpload fu = (FileUpload)((Page)HttpContext.Current.Handler).FindControl("FileText");
 																														string saveerror = "";
 																														jreturnobject = new JsReturnObject();
 																														context.Response.Clear();
 																														try {
 																															if (fu.PostedFile == null || fu.PostedFile.ContentLength == 0) {
 																																throw new CustomException("No file selected.");
 																															}

 																															string acceptExtension = Path.GetExtension(fu.FileName).ToLower();
 																															if (acceptExtension != ".jpg" && acceptExtension != ".png" && acceptExtension != ".gif" && acceptExtension != ".bmp") {
 																																saveerror += "Only file extension .jpg, .png, .gif and .bmp are allowed.";
 																																throw new CustomException(saveerror);
 																															}

 																															// The userdomain subfolder must resolve inside
 																															// assetpictures; for example, "..\..\x" resolves
 																															// outside and is rejected. The folder is created if
 																															// it is missing, although the picture itself is
 																															// saved in the assetpictures root.
 																															string path = General.PathPrefix() + "assetpictures\\" + context.Request["userdomain"];
 																															if (!IsInsideFolder(context.Server.MapPath(General.PathPrefix() + "assetpictures"), context.Server.MapPath(path))) {
 																																throw new CustomException("Invalid folder.");
 																															}

 																															if (!Directory.Exists(context.Server.MapPath(path))) {
 																																Directory.CreateDirectory(context.Server.MapPath(path));
 																															}

 																															// The pending picture is kept as "(temp).jpg";
 																															// savemap and savemap2 turn such a file into the
 																															// final "<id>.jpg".
 																															string saveLocation = context.Server.MapPath("~/assetpictures\\" + int.Parse(context.Request["assetid"]));
 																															fu.SaveAs(saveLocation + "(temp).jpg");
 																															bool lockTaken = false;
 																															try {
 																																// The cached entry for the 100-pixel version of this
 																																// asset's picture is removed under a monitor on the
 																																// shared hashtable, keyed by the lower-cased path
 																																// plus ".jpg-100". Application["assetpictures"] must
 																																// already hold that hashtable, or Monitor.Enter
 																																// throws.
 																																Monitor.Enter(HttpContext.Current.Application["assetpictures"], ref lockTaken);
 																																((Hashtable)HttpContext.Current.Application["assetpictures"]).Remove(saveLocation.ToLowerInvariant() + ".jpg-100");
 																															}
 																															finally {
 																																if (lockTaken) {
 																																	Monitor.Exit(HttpContext.Current.Application["assetpictures"]);
 																																}
 																															}

 																															// Bumping the version gives the asset's thumbnail a
 																															// new counter value in application state after an
 																															// upload.
 																															IncreaseThumbnailVersion(int.Parse(context.Request["assetid"]));
 																															context.Response.Write("<script>window.parent.closeIframe(" + jreturnobject.GetJson() + ");</script>");
 																														}
 																														catch (Exception ex) {
 																															context.Response.Write(ex.Message);
 																															context.Response.Redirect("AssetActions.aspx?action=imgupload&assetid=" + HttpUtility.UrlEncode(context.Request["assetid"]) + "&userdomain=" + HttpUtility.UrlEncode(context.Request["userdomain"]) + "&error=" + ex.Message);
 																														}
 																													}
 																													else {
 																														// Saves a location map. A negative assetid first
 																														// creates the location: an asset of type 66 with a
 																														// random GUID as AssetUnique and the posted name,
 																														// plus a tblAssetCustom row with State 1. Relations
 																														// are then added, deleted and repositioned, the name
 																														// and description are saved, and any pending picture
 																														// is promoted.
 																														if (context.Request["action"] == "savemap") {
 																															User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																															jreturnobject = new JsReturnObject();
 																															JavaScriptSerializer serializer;
 																															serializer = new JavaScriptSerializer();
 																															Dictionary<string, string> positions;
 																															positions = serializer.Deserialize<Dictionary<string, string>>(context.Request["Relations"]);
 																															string[] idstodelete;
 																															idstodelete = serializer.Deserialize<string[]>(context.Request["delete"]);
 																															string[] idstoadd;
 																															// relationsadd holds ";"-separated
 																															// "key|childAssetId" entries. A key listed in delete
 																															// was added and removed on the client, so it is
 																															// skipped. Example: "-3|42" with positions["-3"] =
 																															// "120;80" inserts a relation to asset 42 at posX
 																															// 120, posY 80.
 																															idstoadd = context.Request["relationsadd"].Split(';');
 																															int assetid = int.Parse(context.Request["assetid"]);
 																															try {
 																																if (assetid < 0) {
 																																	sql = "INSERT tblAssets (Assettype, AssetUnique, AssetName) VALUES (66,@p1,@p2)";
 																																	DB.ExecuteInsert(sql, out assetid, DB.NewDBParameter("@p1", Guid.NewGuid().ToString()), DB.NewDBParameter("@p2", context.Request["location"]));
 																																	sql = "INSERT tblAssetCustom (AssetID, State, Lastchanged) VALUES (@p1,@p2,@p3)";
 																																	DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", 1), DB.NewDBParameter("@p3", DateTime.Now));
 																																}

 																																foreach (string toadd in idstoadd) {
 																																	if (toadd != "") {
 																																		bool docontinue = false;
 																																		foreach (string todelete in idstodelete) {
 																																			if (toadd.Split('|')[0] == todelete) {
 																																				docontinue = true;
 																																				break;
 																																			}
 																																		}

 																																		if (!docontinue) {
 																																			int newid = 0;
 																																			sql = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)";
 																																			DB.ExecuteInsert(sql, out newid, DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", toadd.Split('|')[1]));
 																																			foreach (KeyValuePair<string, string> kvp in positions) {
 																																				if (kvp.Key == toadd.Split('|')[0] && kvp.Value != "") {
 																																					sql = "UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid";
 																																					DB.ExecuteNonQuery(sql, DB.NewDBParameter("@x", kvp.Value.Split(';')[0]), DB.NewDBParameter("@y", kvp.Value.Split(';')[1]), DB.NewDBParameter("@rid", newid));
 																																					break;
 																																				}
 																																			}
 																																		}
 																																	}
 																																}

 																																foreach (string todelete in idstodelete) {
 																																	// Only keys of 0 or more are real RelationIDs to
 																																	// delete; negative keys exist only on the client.
 																																	// Every key must be numeric, or int.Parse throws.
 																																	if (todelete != "" && int.Parse(todelete) > -1) {
 																																		sql = "DELETE FROM tblAssetRelations WHERE RelationID=@id";
 																																		DB.ExecuteNonQuery(sql, DB.NewDBParameter("@id", todelete));
 																																	}
 																																}

 																																foreach (KeyValuePair<string, string> kvp in positions) {
 																																	// Existing relations (keys of 0 or more) get their
 																																	// "x;y" position saved; negative keys were placed
 																																	// when they were inserted above.
 																																	if (kvp.Value != "" && int.Parse(kvp.Key) > -1) {
 																																		sql = "UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid";
 																																		DB.ExecuteNonQuery(sql, DB.NewDBParameter("@x", kvp.Value.Split(';')[0]), DB.NewDBParameter("@y", kvp.Value.Split(';')[1]), DB.NewDBParameter("@rid", kvp.Key));
 																																	}
 																																}

 																																sql = "UPDATE tblAssets SET Description=@desc, Lastseen=@ls, AssetName=@an WHERE AssetID=@id";
 																																DB.ExecuteNonQuery(sql, DB.NewDBParameter("@desc", context.Request["description"]), DB.NewDBParameter("@ls", DateTime.Now), DB.NewDBParameter("@an", context.Request["location"]), DB.NewDBParameter("@id", assetid));
 																																if (assetid > 0) {
 																																	string saveLocation = context.Server.MapPath("~/assetpictures\\" + assetid);
 																																	if (File.Exists(saveLocation + "(temp).jpg")) {
 																																		// The old picture is deleted, and the pending file
 																																		// is opened, saved under the final name and disposed
 																																		// before it is deleted. Image.FromFile keeps the
 																																		// file open until Dispose, so the delete must come
 																																		// after it.
 																																		if (File.Exists(saveLocation + ".jpg")) {
 																																			File.Delete(saveLocation + ".jpg");
 																																		}

 																																		System.Drawing.Image img;
 																																		img = System.Drawing.Image.FromFile(saveLocation + "(temp).jpg");
 																																		img.Save(saveLocation + ".jpg");
 																																		img.Dispose();
 																																		File.Delete(saveLocation + "(temp).jpg");
 																																	}
 																																}
 																																else {
 																																	string saveLocation = context.Server.MapPath("~/assetpictures\\" + assetid);
 																																	if (File.Exists(saveLocation + "(temp).jpg")) {
 																																		System.Drawing.Image img;
 																																		img = System.Drawing.Image.FromFile(saveLocation + "(temp).jpg");
 																																		img.Save(context.Server.MapPath("~/") + General.CombinePath("assetpictures", new[] { assetid + ".jpg" }));
 																																		img.Dispose();
 																																		File.Delete(saveLocation + "(temp).jpg");
 																																	}
 																																}

 																																jreturnobject.AddedRows.Add(new[] { assetid.ToString() });
 																															}
 																															catch (Exception ex) {
 																																if (ex.GetType() != typeof(CustomException)) {
 																																	ErrorLogging.LogToFile(ex);
 																																}

 																																jreturnobject.Error = true;
 																																jreturnobject.Emsg = ex.Message;
 																															}

 																															context.Response.Write(jreturnobject.GetJson());
 																														}
 																														else {
 																															// Same relation handling as savemap for an existing
 																															// map. It does not create a location or save its
 																															// name and description, and it promotes the pending
 																															// picture the same way.
 																															if (context.Request["action"] == "savemap2") {
 																																User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																jreturnobject = new JsReturnObject();
 																																JavaScriptSerializer serializer;
 																																serializer = new JavaScriptSerializer();
 																																Dictionary<string, string> positions;
 																																positions = serializer.Deserialize<Dictionary<string, string>>(context.Request["Relations"]);
 																																string[] idstodelete;
 																																idstodelete = serializer.Deserialize<string[]>(context.Request["delete"]);
 																																string[] idstoadd;
 																																idstoadd = context.Request["relationsadd"].Split(';');
 																																int assetid = int.Parse(context.Request["assetid"]);
 																																try {
 																																	foreach (string s2 in idstoadd) {
 																																		if (s2 != "") {
 																																			bool docontinue = false;
 																																			foreach (string todelete in idstodelete) {
 																																				if (s2.Split('|')[0] == todelete) {
 																																					docontinue = true;
 																																					break;
 																																				}
 																																			}

 																																			if (!docontinue) {
 																																				int newid = 0;
 																																				sql = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)";
 																																				DB.ExecuteInsert(sql, out newid, DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", s2.Split('|')[1]));
 																																				foreach (KeyValuePair<string, string> kvp in positions) {
 																																					if (kvp.Key == s2.Split('|')[0] && kvp.Value != "") {
 																																						sql = "UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid";
 																																						DB.ExecuteNonQuery(sql, DB.NewDBParameter("@x", kvp.Value.Split(';')[0]), DB.NewDBParameter("@y", kvp.Value.Split(';')[1]), DB.NewDBParameter("@rid", newid));
 																																						break;
 																																					}
 																																				}
 																																			}
 																																		}
 																																	}

 																																	foreach (string todelete in idstodelete) {
 																																		if (todelete != "" && int.Parse(todelete) > -1) {
 																																			sql = "DELETE FROM tblAssetRelations WHERE RelationID=@id";
 																																			DB.ExecuteNonQuery(sql, DB.NewDBParameter("@id", todelete));
 																																		}
 																																	}

 																																	foreach (KeyValuePair<string, string> kvp in positions) {
 																																		if (kvp.Value != "" && int.Parse(kvp.Key) > -1) {
 																																			sql = "UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid";
 																																			DB.ExecuteNonQuery(sql, DB.NewDBParameter("@x", kvp.Value.Split(';')[0]), DB.NewDBParameter("@y", kvp.Value.Split(';')[1]), DB.NewDBParameter("@rid", kvp.Key));
 																																		}
 																																	}

 																																	if (int.Parse(context.Request["assetid"]) > 0) {
 																																		string saveLocation = context.Server.MapPath("~/") + General.CombinePath("assetpictures", new[] { assetid.ToString() });
 																																		if (File.Exists(saveLocation + "(temp).jpg")) {
 																																			if (File.Exists(saveLocation + ".jpg")) {
 																																				File.Delete(saveLocation + ".jpg");
 																																			}

 																																			System.Drawing.Image img;
 																																			img = System.Drawing.Image.FromFile(saveLocation + "(temp).jpg");
 																																			img.Save(saveLocation + ".jpg");
 																																			img.Dispose();
 																																			File.Delete(saveLocation + "(temp).jpg");
 																																		}
 																																	}
 																																	else {
 																																		string saveLocation = context.Server.MapPath("~/") + General.CombinePath("assetpictures", new[] { assetid.ToString() });
 																																		if (File.Exists(saveLocation + "(temp).jpg")) {
 																																			System.Drawing.Image img;
 																																			img = System.Drawing.Image.FromFile(saveLocation + "(temp).jpg");
 																																			img.Save(context.Server.MapPath("~/assetpictures\\" + assetid + ".jpg"));
 																																			img.Dispose();
 																																			File.Delete(saveLocation + "(temp).jpg");
 																																		}
 																																	}

 																																	jreturnobject.AddedRows.Add(new[] { assetid.ToString() });
 																																}
 																																catch (Exception ex) {
 																																	if (ex.GetType() != typeof(CustomException)) {
 																																		ErrorLogging.LogToFile(ex);
 																																	}

 																																	jreturnobject.Error = true;
 																																	jreturnobject.Emsg = ex.Message;
 																																}

 																																context.Response.Write(jreturnobject.GetJson());
 																															}
 																															else {
 																																// Adds each asset in the Assets JSON array to the
 																																// location as a type-14 child, with no duplicate
 																																// check, then updates the location's Lastseen. The
 																																// reply ends with the last new RelationID, or 0 if
 																																// nothing was inserted.
 																																if (context.Request["action"] == "addmapassets") {
 																																	User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																	JavaScriptSerializer serializer;
 																																	serializer = new JavaScriptSerializer();
 																																	string[] assetstoadd;
 																																	assetstoadd = serializer.Deserialize<string[]>(context.Request["Assets"]);
 																																	int assetid = int.Parse(context.Request["assetid"]);
 																																	context.Response.Clear();
 																																	int newid = 0;
 																																	try {
 																																		foreach (string s2 in assetstoadd) {
 																																			sql = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)";
 																																			DB.ExecuteInsert(sql, out newid, DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", s2));
 																																		}

 																																		sql = "UPDATE tblAssets SET Lastseen=@ls WHERE AssetID=@id";
 																																		DB.ExecuteNonQuery(sql, DB.NewDBParameter("@ls", DateTime.Now), DB.NewDBParameter("@id", assetid));
 																																	}
 																																	catch (Exception ex) {
 																																		context.Response.Write(ex.Message);
 																																	}

 																																	context.Response.Write(newid);
 																																}
 																																else {
 																																	// Puts one asset into a location at the default
 																																	// position 10,10, with the database time as both
 																																	// Lastchanged and Startdate.
 																																	if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "addtolocation")) {
 																																		User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																		jreturnobject = new JsReturnObject();
 																																		try {
 																																			string locationid = context.Request["locationSelect"];
 																																			sql = "INSERT tblAssetRelations (ParentAssetID, ChildAssetID, Type, posX, posY, Lastchanged, Startdate) VALUES (@p1,@p2,14,10,10,GETDATE(),GETDATE())";
 																																			DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", locationid), DB.NewDBParameter("@p2", context.Request["assetid"]));
 																																		}
 																																		catch (Exception ex) {
 																																			if (ex.GetType() != typeof(CustomException)) {
 																																				ErrorLogging.LogToFile(ex);
 																																			}

 																																			jreturnobject.Emsg = ex.Message;
 																																			jreturnobject.Error = true;
 																																		}

 																																		context.Response.Clear();
 																																		context.Response.Write(jreturnobject.GetJson());
 																																	}
 																																	else {
 																																		// Removes the asset from every location by deleting
 																																		// all type-14 relations where it is the child.
 																																		if (context.Request["action"] == "removelocation") {
 																																			User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																			try {
 																																				sql = "DELETE FROM tblAssetRelations WHERE Type=14 AND ChildAssetID=@p1";
 																																				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", context.Request["assetid"]));
 																																			}
 																																			catch (Exception ex) {
 																																				context.Response.Write(ex.Message);
 																																			}
 																																		}
 																																		else {
 																																			// Response.Write(bool) writes "True" or "False",
 																																			// depending on whether the asset is a child in any
 																																			// location relation.
 																																			if (context.Request["action"] == "haslocation") {
 																																				User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																																				try {
 																																					sql = "SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID=@child AND Type=14";
 																																					context.Response.Write(DB.ExecuteDataset(sql, DB.NewDBParameter("@child", context.Request["assetid"])).Rows.Count > 0);
 																																				}
 																																				catch (Exception ex) {
 																																					context.Response.Write(ex.Message);
 																																				}
 																																			}
 																																			else {
 																																				// Stops at the first asset that is already inside a
 																																				// location and writes "True"; otherwise it writes
 																																				// "False".
 																																				if (context.Request["action"] == "havelocation") {
 																																					User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																																					JavaScriptSerializer serializer;
 																																					serializer = new JavaScriptSerializer();
 																																					string[] assetstoadd;
 																																					assetstoadd = serializer.Deserialize<string[]>(context.Request["Assets"]);
 																																					context.Response.Clear();
 																																					bool haslocation = false;
 																																					try {
 																																						foreach (string s2 in assetstoadd) {
 																																							sql = "SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID=@child AND Type=14";
 																																							if (DB.ExecuteDataset(sql, DB.NewDBParameter("@child", s2)).Rows.Count > 0) {
 																																								haslocation = true;
 																																								break;
 																																							}
 																																						}

 																																						context.Response.Write(haslocation);
 																																					}
 																																					catch (Exception ex) {
 																																						context.Response.Write(ex.Message);
 																																					}
 																																				}
 																																				else {
 																																					// Deletes a location asset row and its picture
 																																					// files. Relation rows are not deleted by this
 																																					// branch.
 																																					if (context.Request["action"] == "deletemap") {
 																																						User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																						try {
 																																							int assetid = int.Parse(context.Request["assetid"]);
 																																							sql = "DELETE FROM tblAssets WHERE AssetID=@p1";
 																																							DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", assetid));
 																																							string saveLocation = context.Server.MapPath("~/assetpictures\\" + assetid);
 																																							if (File.Exists(saveLocation + "(temp).jpg")) {
 																																								File.Delete(saveLocation + "(temp).jpg");
 																																							}

 																																							if (File.Exists(saveLocation + ".jpg")) {
 																																								File.Delete(saveLocation + ".jpg");
 																																							}
 																																						}
 																																						catch (Exception ex) {
 																																							context.Response.Write(ex.Message);
 																																						}
 																																					}
 																																					else {
 																																						// The ports JSON maps IfIndex to the new port name
 																																						// for one asset. The reply echoes [name, IfIndex]
 																																						// pairs, HTML-encoded.
 																																						if (context.Request["action"] == "editportname") {
 																																							User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 																																							jreturnobject = new JsReturnObject();
 																																							try {
 																																								JavaScriptSerializer serializer;
 																																								serializer = new JavaScriptSerializer();
 																																								Dictionary<string, string> changedPorts;
 																																								changedPorts = serializer.Deserialize<Dictionary<string, string>>(context.Request["ports"]);
 																																								int assetid = int.Parse(context.Request["assetid"]);
 																																								foreach (KeyValuePair<string, string> kvp in changedPorts) {
 																																									sql = "UPDATE tblSNMPInfo SET Portname=@p1 WHERE AssetID=@p2 AND IfIndex=@p3";
 																																									DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", kvp.Value), DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", kvp.Key));
 																																									jreturnobject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(kvp.Value), HttpUtility.HtmlEncode(kvp.Key) });
 																																								}
 																																							}
 																																							catch (Exception ex) {
 																																								if (ex.GetType() != typeof(CustomException)) {
 																																									ErrorLogging.LogToFile(ex);
 																																								}

 																																								jreturnobject.Error = true;
 																																								jreturnobject.Emsg = ex.Message;
 																																							}

 																																							context.Response.Write(jreturnobject.GetJson());
 																																						}
 																																						else {
 																																							// A ticked "seenit" checkbox stores MassEditInfo = 0
 																																							// and anything else 1. UpdateController is then told
 																																							// that TsysConfig changed.
 																																							if (((Page)HttpContext.Current.Handler).IsPostBack && (context.Request["action"] == "masseditinfo")) {
 																																								User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																																								sql = "UPDATE TsysConfig SET MassEditInfo=@p1";
 																																								DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", context.Request["seenit"] == "on" ? 0 : 1));
 																																								UpdateController.Update(Enums.UpdateItem.TsysConfig);
 																																							}
 																																							else {
 																																								// Only stores the raw AssetIDS text in the session
 																																								// for a later export; nothing is parsed here.
 																																								if (context.Request["action"] == "setassetsexport") {
 																																									User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																																									jreturnobject = new JsReturnObject();
 																																									try {
 																																										context.Session["assetsexport"] = context.Request["AssetIDS"];
 																																									}
 																																									catch (Exception ex) {
 																																										if (ex.GetType() != typeof(CustomException)) {
 																																											ErrorLogging.LogToFile(ex);
 																																										}

 																																										jreturnobject.Error = true;
 																																										jreturnobject.Emsg = ex.Message;
 																																									}

 																																									((Page)HttpContext.Current.Handler).Response.Write(jreturnobject.GetJson());
 																																								}
 																																								else {
 																																									// Adds the asset to the warranty queue unless it is
 																																									// already queued. Any failure sets Error with no
 																																									// message.
 																																									if (context.Request["action"] == "rescanwarranty") {
 																																										jreturnobject = new JsReturnObject();
 																																										User.Current().CheckRoleRedirect(Enums.Permission.Rescan);
 																																										try {
 																																											int id = int.Parse(context.Request["id"]);
 																																											sql = "SELECT AssetID FROM tsysWarrantyQueue WHERE AssetId = @p1";
 																																											if (DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", id)).Rows.Count == 0) {
 																																												sql = "INSERT tsysWarrantyQueue (AssetId) VALUES (@p1)";
 																																												DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id));
 																																											}
 																																										}
 																																										catch {
 																																											jreturnobject.Error = true;
 																																										}

 																																										context.Response.Write(jreturnobject.GetJson());
 																																									}
 																																									else {
 																																										if (context.Request["action"] == "bannershown") {
 																																											User.Current().CheckRoleRedirect(Enums.Permission.AccessAssetManagement);
 																																											HttpContext.Current.Session["bannershown"] = "1";
 																																										}
 																																										else {
 																																											// Counts active assets (State = 1) by type, leaves
 																																											// out type 208, and asks the license whether the
 																																											// total is over its limit. For example, totals of
 																																											// 100, 50 (type 208) and 20 give 120.
 																																											if (context.Request["action"] == "aboveassetlimit") {
 																																												JsReturnObject jsonResult = new JsReturnObject();
 																																												int totalAssets = 0;
 																																												DataTable assetTypes = DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetType, AssetCount.Total FROM (SELECT tblAssets.Assettype, COUNT(tblAssets.AssetID) AS Total FROM tblAssets 
                                                            INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID GROUP BY tblAssetCustom.State, tblAssets.Assettype
                                                            HAVING        (tblAssetCustom.State = 1)) AssetCount INNER JOIN
                                                          tsysAssetTypes ON AssetCount.Assettype = tsysAssetTypes.AssetType 
                                                          ORDER BY tsysAssetTypes.AssetTypename");
 																																												foreach (DataRow dtr in assetTypes.Rows) {
 																																													try {
 																																														// A Total that cannot be cast to int is skipped
 																																														// through the empty catch, so it adds nothing.
 																																														if (dtr["AssetType"].ToString() != "208") {
 																																															totalAssets += (int)dtr["Total"];
 																																														}
 																																													}
 																																													catch {
 																																													}
 																																												}

 																																												if (User.Current().License.AboveAssetLimit(totalAssets)) {
 																																													jsonResult.Error = true;
 																																												}

 																																												context.Response.Write(jsonResult.GetJson());
 																																											}
 																																										}
 																																									}
 																																								}
 																																							}
 																																						}
 																																					}
 																																				}
 																																			}
 																																		}
 																																	}
 																																}
 																															}
 																														}
 																													}
 																												}
 																											}
 																										}
 																									}
 																								}
 																							}
 																						}
 																					}
 																				}
 																			}
 																		}
 																	}
 																}
 															}
 														}
 													}
 												}
 											}
 										}
 									}
 								}
 							}
 						}
 					}
 				}
 			}
 		}
 	}
        /// <summary>
        /// Builds the filtered, sorted, paged asset grid. Filters s1 to s30 cover built-in columns,
        /// s31 to s50 the 20 custom fields, s51 the cleanup flag and s52 the scan server. A count
        /// query and a page query share one WHERE clause, and each row becomes a string array in a
        /// fixed order.
        /// </summary>
        private static void ExportAssets(System.Web.HttpContext context, System.Web.UI.Page page)
 	{
 		string sql;
 		string orderby;
 		string order;
 		int o;
 		string lastfullbackup;
 		string lastfullimage;
 		string customsqladdition;
 		string dtformat;
 		string[] searches;
 		DataTable customlabels;
 		string customselect;
 		string firstseen;
 		string lastseen;
 		string lastchanged;
 		string purchase;
 		string warranty;
 		string lastpatched;
 		int count;
 		int start;
 		string[] customField;
 		DataTable dt;
 		NumberStyles provider;
 		double result;
 		JsReturnObject jreturnobject;
 		IDbDataParameter[] pars;
 		// These are SQL Server CONVERT style codes matching the user's date format: 101 is
 		// mm/dd/yyyy, 120 is yyyy-mm-dd, and 103 is dd/mm/yyyy. Together with style 108 for the
 		// time, date filters match the text the user sees.
 		switch (User.Current().DateFormat) {
 			case "MM'/'dd'/'yyyy":
 				dtformat = "101";
 				break;
 			case "yyyy'-'MM'-'dd":
 				dtformat = "120";
 				break;
 			default:
 				dtformat = "103";
 				break;
 		}

 		orderby = context.Request["orderby"];
 		order = context.Request["order"];
 		count = int.Parse(context.Request["top"]);
 		// page 1 starts at row 0; page 3 with top 50 starts at row 100.
 		start = (int.Parse(context.Request["page"]) * count) - count;
 		jreturnobject = new JsReturnObject();
 		searches = new string[30];
 		for (o = 1; o < 31; o++) {
 			// Literal % and _ are bracketed so they match themselves: "50%" becomes "%50[%]%". A
 			// missing filter parameter is null and throws here, outside any try.
 			searches[o - 1] = "%" + context.Request["s" + o].Replace("%", "[%]").Replace("_", "[_]") + "%";
 		}

 		// Row i of customlabels describes column Custom(i + 1). Rows are sorted by Customname as
 		// text, so the two-digit suffixes keep Custom01 to Custom20 in order. Fewer than 20 rows
 		// throws inside the loop, and the catch below records the error.
 		customlabels = DB.ExecuteDataset("SELECT Customname, Type FROM tsysCustomNames ORDER BY Customname ASC");
 		customField = new string[20];
 		customselect = "";
 		customsqladdition = "";
 		try {
 			for (int i = 0; i < 20; i++) {
 				customselect += "tblAssetCustom.Custom" + (i + 1) + ",";
 				customsqladdition += " AND COALESCE(Custom" + (i + 1) + ",'') LIKE @s" + (31 + i);
 				if (customlabels.Rows[i]["Type"].ToString() == "2") {
 					// Date-type custom filters go through AssetFilter, which turns the typed date
 					// into a LIKE pattern; an empty filter matches everything.
 					customField[i] = (context.Request["s" + (31 + i)] == "") ? "%%" : AssetFilter(context.Request["s" + (31 + i)], context);
 				}
 				else {
 					customField[i] = "%" + context.Request["s" + (31 + i)].Replace("%", "[%]").Replace("_", "[_]") + "%";
 				}
 			}
 		}
 		catch (Exception ex) {
 			if (ex.GetType() != typeof(CustomException)) {
 				ErrorLogging.LogToFile(ex);
 			}

 			jreturnobject.Error = true;
 			jreturnobject.Emsg = ex.Message;
 		}

 		// "-1" means no cleanup filter. Any other value is appended only if it parses as an int,
 		// so only a number is spliced into the SQL.
 		if (context.Request["s51"] != "-1") {
 			int preventCleanupFilter;
 			if (int.TryParse(context.Request["s51"], out preventCleanupFilter)) {
 				customsqladdition += " AND tblAssetCustom.PreventCleanup = " + preventCleanupFilter;
 			}
 		}

 		// The OS column reads "Not scanned" for a Windows asset (-1) without OScode, a type-11
 		// asset without OSRelease, or a type-13 asset without SystemVersion. Otherwise it shows
 		// the type-specific version text. Icon, Icon2 and Icon3 give notscanned.png in the
 		// matching cases.
 		sql = "SELECT DISTINCT CASE WHEN tblassets.Assettype = - 1 AND tblAssets.OScode IS NULL THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon, tblAssets.AssetID, tblAssets.AssetName, tblassets.Assettype, tsysAssetTypes.AssetTypename, tblAssets.Domain, tblAssets.Lasttried, tblAssets.FQDN, tblAssets.Description, tblAssetCustom.OrderNumber,"
 		+ "CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' "
 		+ "ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END AS OS, "
 		+ "tblAssetCustom.Model, tblAssetCustom.ModelLock,  tblAssetCustom.Manufacturer, tblAssetCustom.ManufacturerLock, tblAssetCustom.PurchaseDate, tblAssetCustom.WarrantyDate, tblAssets.Mac, ";
 		sql += customselect;
 		sql += " tblState.Statename AS thestate, tblState.State, tblAssets.IPAddress, tblAssets.IPNumeric, tblAssets.Scanserver, tsysIPLocations.IPLocation, tblAssetCustom.LastPatched, tblAssetCustom.LastFullBackup, tblAssetCustom.LastFullimage, tblAssetCustom.Building, tblAssetCustom.Department, tblAssetCustom.Branchoffice, "
 		+ "tblAssetCustom.Barcode, tblAssetCustom.Contact, tblAssetCustom.DNSName, tblAssetCustom.ContactLock, tblAssetCustom.Location, tblAssetCustom.LocationLock, tblAssetCustom.WarrantyDateLock, tblAssetCustom.PurchaseDateLock,"
 		+ "tblAssetCustom.Serialnumber, tblAssetCustom.SerialnumberLock, tblADComputers.OU, tblAssets.Firstseen, tblAssets.Lastseen, tblLinuxSystem.OSRelease, CASE WHEN tblassets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '') THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon2, tblMacOSInfo.SystemVersion, CASE WHEN tblassets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '') THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon3, tblAssetCustom.PreventCleanup, tblAssets.Scanserver ";
 		sql += "FROM tblAssets ";
 		// The INNER JOIN to tsysIPLocations means an asset whose locationid has no row there
 		// appears in neither the page nor the count.
 		sql += "INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN tsysOS on tblAssets.OScode = tsysOS.OScode inner JOIN tsysIPLocations ON tblAssets.locationid = tsysIPLocations.locationid INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tblState ON tblAssetCustom.State = tblState.State LEFT OUTER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblLinuxSystem ON tblLinuxSystem.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID ";
 		sql += "WHERE COALESCE(AssetName,'') LIKE @s1 AND COALESCE(AssetTypename,'') LIKE @s2 AND COALESCE(Domain,'') LIKE @s3 AND COALESCE(CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END,'') LIKE @s4 AND COALESCE(Model,'') LIKE @s5 AND COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s6 AND COALESCE(IPAddress,'') LIKE @s7 "
 		+ " AND COALESCE(IPLocation,'') LIKE @s8 AND COALESCE(Mac,'') LIKE @s9 AND COALESCE(OU,'') LIKE @s10 AND COALESCE(Statename,'') LIKE @s11 AND COALESCE(CONVERT(nvarchar(24),Firstseen," + dtformat + ") + ' ' + CONVERT(nvarchar(24),Firstseen,108),'') LIKE @s12 AND COALESCE(CONVERT(nvarchar(24),Lastseen," + dtformat + ") + ' ' + CONVERT(nvarchar(24),Lastseen,108),'') LIKE @s13 AND COALESCE(CONVERT(nvarchar(24),Lasttried," + dtformat + ") + ' ' + CONVERT(nvarchar(24),Lasttried,108),'') LIKE @s14 AND COALESCE(tblAssets.Description,'') LIKE @s15 AND COALESCE(CONVERT(nvarchar(24),PurchaseDate," + dtformat + ") + ' ' + CONVERT(nvarchar(24),PurchaseDate,108),'') LIKE @s16 AND COALESCE(CONVERT(nvarchar(24),WarrantyDate," + dtformat + ") + ' ' + CONVERT(nvarchar(24),WarrantyDate,108),'') LIKE @s17 AND COALESCE(FQDN,'') LIKE @s18 AND COALESCE(DNSName,'') LIKE @s19 AND COALESCE(CONVERT(nvarchar(24),LastPatched," + dtformat + ") + ' ' + CONVERT(nvarchar(24),LastPatched,108),'') LIKE @s20 AND COALESCE(CONVERT(nvarchar(24),LastFullBackup," + dtformat + ") + ' ' + CONVERT(nvarchar(24),LastFullBackup,108),'') LIKE @s21 AND COALESCE(CONVERT(nvarchar(24),LastFullimage," + dtformat + ") + ' ' + CONVERT(nvarchar(24),LastFullimage,108),'') LIKE @s22 AND COALESCE(tblAssetCustom.Location,'') LIKE @s23 AND COALESCE(Building,'') LIKE @s24 AND COALESCE(Department,'') LIKE @s25 AND COALESCE(Branchoffice,'') LIKE @s26 AND COALESCE(Barcode,'') LIKE @s27 AND COALESCE(Contact ,'') LIKE @s28 AND COALESCE(Serialnumber,'') LIKE @s29 AND COALESCE(OrderNumber,'') LIKE @s30 AND COALESCE(Scanserver,'') LIKE @s52 "
 		+ customsqladdition + " ORDER BY ";
 		// Codes 1 to 30, 51 and 52 map to fixed columns. Any other number maps to a custom column:
 		// "33" gives Custom3. A non-numeric or missing orderby makes int.Parse throw outside any
 		// try.
 		switch (orderby) {
 			case "1":
 				sql += "AssetName";
 				break;
 			case "2":
 				sql += "AssetTypename";
 				break;
 			case "3":
 				sql += "Domain";
 				break;
 			case "4":
 				sql += "OS";
 				break;
 			case "5":
 				sql += "Model";
 				break;
 			case "6":
 				sql += "Manufacturer";
 				break;
 			case "7":
 				sql += "IPNumeric";
 				break;
 			case "8":
 				sql += "IPLocation";
 				break;
 			case "9":
 				sql += "Mac";
 				break;
 			case "10":
 				sql += "OU";
 				break;
 			case "11":
 				sql += "Statename";
 				break;
 			case "12":
 				sql += "Firstseen";
 				break;
 			case "13":
 				sql += "Lastseen";
 				break;
 			case "14":
 				sql += "Lasttried";
 				break;
 			case "15":
 				sql += "Description";
 				break;
 			case "16":
 				sql += "PurchaseDate";
 				break;
 			case "17":
 				sql += "WarrantyDate";
 				break;
 			case "18":
 				sql += "FQDN";
 				break;
 			case "19":
 				sql += "DNSName";
 				break;
 			case "20":
 				sql += "LastPatched";
 				break;
 			case "21":
 				sql += "LastFullBackup";
 				break;
 			case "22":
 				sql += "LastFullimage";
 				break;
 			case "23":
 				sql += "Location";
 				break;
 			case "24":
 				sql += "Building";
 				break;
 			case "25":
 				sql += "Department";
 				break;
 			case "26":
 				sql += "Branchoffice";
 				break;
 			case "27":
 				sql += "Barcode";
 				break;
 			case "28":
 				sql += "Contact";
 				break;
 			case "29":
 				sql += "Serialnumber";
 				break;
 			case "30":
 				sql += "OrderNumber";
 				break;
 			case "51":
 				sql += "tblAssetCustom.PreventCleanup";
 				break;
 			case "52":
 				sql += "tblAssets.Scanserver";
 				break;
 			default:
 				sql += "Custom" + (int.Parse(orderby) - 30);
 				break;
 		}

 		switch (order) {
 			case "asc":
 				sql += " ASC";
 				break;
 			case "desc":
 				sql += " DESC";
 				break;
 			default:
 				sql += " ASC";
 				break;
 		}

 		// Sorting on anything other than the name adds AssetName as a second key, so rows with
 		// equal sort values come in a fixed order from page to page.
 		if (orderby != "1") {
 			sql += ", tblAssets.AssetName ASC";
 		}

 		dt = new DataTable();
 		try {
 			// The count query repeats the page query's joins and WHERE clause, so the total
 			// matches the rows being paged; DISTINCT AssetID counts each asset once.
 			string sqlcount = "SELECT count(*) AS Count FROM (SELECT DISTINCT tblAssets.AssetID as Count FROM tblAssets"
 			+ @"
                                                   JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                                   LEFT JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode
                                                   JOIN tsysIPLocations ON tblAssets.locationid = tsysIPLocations.locationid 
                                                   JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
                                                   JOIN tblState ON tblAssetCustom.State = tblState.State
                                                   LEFT JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID
                                                   LEFT JOIN tblLinuxSystem ON tblLinuxSystem.AssetID = tblAssets.AssetID
                                                   LEFT JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID
                                                   WHERE COALESCE(AssetName,'') LIKE @s1 AND
                                                   COALESCE(AssetTypename,'') LIKE @s2 AND
                                                   COALESCE(Domain,'') LIKE @s3 AND
                                                   COALESCE(CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned'
                                                   ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END,'') LIKE @s4 AND
                                                   COALESCE(Model,'') LIKE @s5 AND
                                                   COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s6 AND
                                                   COALESCE(IPAddress,'') LIKE @s7  AND
                                                   COALESCE(IPLocation,'') LIKE @s8 AND
                                                   COALESCE(Mac,'') LIKE @s9 AND
                                                   COALESCE(OU,'') LIKE @s10 AND
                                                   COALESCE(Statename,'') LIKE @s11 AND
                                                   COALESCE(CONVERT(nvarchar(24),Firstseen,"
 			+ dtformat + ") + ' ' + CONVERT(nvarchar(24),Firstseen,108),'') LIKE @s12 AND COALESCE(CONVERT(nvarchar(24),Lastseen," + dtformat + ") + ' ' + CONVERT(nvarchar(24),Lastseen,108),'') LIKE @s13 AND COALESCE(CONVERT(nvarchar(24),Lasttried," + dtformat + ") + ' ' + CONVERT(nvarchar(24),Lasttried,108),'') LIKE @s14 AND COALESCE(tblAssets.Description,'') LIKE @s15 AND COALESCE(CONVERT(nvarchar(24),PurchaseDate," + dtformat + ") + ' ' + CONVERT(nvarchar(24),PurchaseDate,108),'') LIKE @s16 AND COALESCE(CONVERT(nvarchar(24),WarrantyDate," + dtformat + @") + ' ' + CONVERT(nvarchar(24),WarrantyDate,108),'') LIKE @s17 AND COALESCE(FQDN,'') LIKE @s18 AND
                                                   COALESCE(DNSName,'') LIKE @s19 AND
                                                   COALESCE(CONVERT(nvarchar(24),LastPatched,"
 			+ dtformat + ") + ' ' + CONVERT(nvarchar(24),LastPatched,108),'') LIKE @s20 AND COALESCE(CONVERT(nvarchar(24),LastFullBackup," + dtformat + ") + ' ' + CONVERT(nvarchar(24),LastFullBackup,108),'') LIKE @s21 AND COALESCE(CONVERT(nvarchar(24),LastFullimage," + dtformat + @") + ' ' + CONVERT(nvarchar(24),LastFullimage,108),'') LIKE @s22 AND COALESCE(tblAssetCustom.Location,'') LIKE @s23 AND
                                                   COALESCE(Building,'') LIKE @s24 AND
                                                   COALESCE(Department,'') LIKE @s25 AND
                                                   COALESCE(Branchoffice,'') LIKE @s26 AND
                                                   COALESCE(Barcode,'') LIKE @s27 AND
                                                   COALESCE(Contact ,'') LIKE @s28 AND 
                                                   COALESCE(Serialnumber,'') LIKE @s29 AND
                                                   COALESCE(OrderNumber,'') LIKE @s30 AND
                                                   COALESCE(Scanserver,'') LIKE @s52 "
 			+ customsqladdition + ") x ";
 			// The @s31 to @s50 values come from customField. If the custom-label loop failed part
 			// way, the remaining entries are null.
 			pars = new IDbDataParameter[] { DB.NewDBParameter("@s1", searches[0]), DB.NewDBParameter("@s2", searches[1]), DB.NewDBParameter("@s3", searches[2]), DB.NewDBParameter("@s4", searches[3]), DB.NewDBParameter("@s5", searches[4]), DB.NewDBParameter("@s6", searches[5]), DB.NewDBParameter("@s7", searches[6]), DB.NewDBParameter("@s8", searches[7]), DB.NewDBParameter("@s9", searches[8]), DB.NewDBParameter("@s10", searches[9]), DB.NewDBParameter("@s11", searches[10]), DB.NewDBParameter("@s12", searches[11]), DB.NewDBParameter("@s13", searches[12]), DB.NewDBParameter("@s14", searches[13]), DB.NewDBParameter("@s15", searches[14]), DB.NewDBParameter("@s16", searches[15]), DB.NewDBParameter("@s17", searches[16]), DB.NewDBParameter("@s18", searches[17]), DB.NewDBParameter("@s19", searches[18]), DB.NewDBParameter("@s20", searches[19]), DB.NewDBParameter("@s21", searches[20]), DB.NewDBParameter("@s22", searches[21]), DB.NewDBParameter("@s23", searches[22]), DB.NewDBParameter("@s24", searches[23]), DB.NewDBParameter("@s25", searches[24]), DB.NewDBParameter("@s26", searches[25]), DB.NewDBParameter("@s27", searches[26]), DB.NewDBParameter("@s28", searches[27]), DB.NewDBParameter("@s29", searches[28]), DB.NewDBParameter("@s30", searches[29]), DB.NewDBParameter("@s31", customField[0]), DB.NewDBParameter("@s32", customField[1]), DB.NewDBParameter("@s33", customField[2]), DB.NewDBParameter("@s34", customField[3]), DB.NewDBParameter("@s35", customField[4]), DB.NewDBParameter("@s36", customField[5]), DB.NewDBParameter("@s37", customField[6]), DB.NewDBParameter("@s38", customField[7]), DB.NewDBParameter("@s39", customField[8]), DB.NewDBParameter("@s40", customField[9]), DB.NewDBParameter("@s41", customField[10]), DB.NewDBParameter("@s42", customField[11]), DB.NewDBParameter("@s43", customField[12]), DB.NewDBParameter("@s44", customField[13]), DB.NewDBParameter("@s45", customField[14]), DB.NewDBParameter("@s46", customField[15]), DB.NewDBParameter("@s47", customField[16]), DB.NewDBParameter("@s48", customField[17]), DB.NewDBParameter("@s49", customField[18]), DB.NewDBParameter("@s50", customField[19]), DB.NewDBParameter("@s52", "%" + context.Request["s52"].Replace("%", "[%]").Replace("_", "[_]") + "%") };
 			int countrows = (int)DB.ExecuteScalar(sqlcount, pars);
 			string sqlsearch = sql;
 			int FirstRowOnPage = start;
 			int MaxRows = count;
 			pars = new IDbDataParameter[] { DB.NewDBParameter("@s1", searches[0]), DB.NewDBParameter("@s2", searches[1]), DB.NewDBParameter("@s3", searches[2]), DB.NewDBParameter("@s4", searches[3]), DB.NewDBParameter("@s5", searches[4]), DB.NewDBParameter("@s6", searches[5]), DB.NewDBParameter("@s7", searches[6]), DB.NewDBParameter("@s8", searches[7]), DB.NewDBParameter("@s9", searches[8]), DB.NewDBParameter("@s10", searches[9]), DB.NewDBParameter("@s11", searches[10]), DB.NewDBParameter("@s12", searches[11]), DB.NewDBParameter("@s13", searches[12]), DB.NewDBParameter("@s14", searches[13]), DB.NewDBParameter("@s15", searches[14]), DB.NewDBParameter("@s16", searches[15]), DB.NewDBParameter("@s17", searches[16]), DB.NewDBParameter("@s18", searches[17]), DB.NewDBParameter("@s19", searches[18]), DB.NewDBParameter("@s20", searches[19]), DB.NewDBParameter("@s21", searches[20]), DB.NewDBParameter("@s22", searches[21]), DB.NewDBParameter("@s23", searches[22]), DB.NewDBParameter("@s24", searches[23]), DB.NewDBParameter("@s25", searches[24]), DB.NewDBParameter("@s26", searches[25]), DB.NewDBParameter("@s27", searches[26]), DB.NewDBParameter("@s28", searches[27]), DB.NewDBParameter("@s29", searches[28]), DB.NewDBParameter("@s30", searches[29]), DB.NewDBParameter("@s31", customField[0]), DB.NewDBParameter("@s32", customField[1]), DB.NewDBParameter("@s33", customField[2]), DB.NewDBParameter("@s34", customField[3]), DB.NewDBParameter("@s35", customField[4]), DB.NewDBParameter("@s36", customField[5]), DB.NewDBParameter("@s37", customField[6]), DB.NewDBParameter("@s38", customField[7]), DB.NewDBParameter("@s39", customField[8]), DB.NewDBParameter("@s40", customField[9]), DB.NewDBParameter("@s41", customField[10]), DB.NewDBParameter("@s42", customField[11]), DB.NewDBParameter("@s43", customField[12]), DB.NewDBParameter("@s44", customField[13]), DB.NewDBParameter("@s45", customField[14]), DB.NewDBParameter("@s46", customField[15]), DB.NewDBParameter("@s47", customField[16]), DB.NewDBParameter("@s48", customField[17]), DB.NewDBParameter("@s49", customField[18]), DB.NewDBParameter("@s50", customField[19]), DB.NewDBParameter("@s52", "%" + context.Request["s52"].Replace("%", "[%]").Replace("_", "[_]") + "%") };
 			// Only the requested page is fetched. Emsg carries the total count for the client's
 			// pager, the same way getassets does.
 			dt = DB.ExecuteDataset(sqlsearch, FirstRowOnPage, MaxRows, pars);
 			jreturnobject.Emsg = countrows.ToString();
 		}
 		catch (Exception ex) {
 			if (ex.GetType() != typeof(CustomException)) {
 				ErrorLogging.LogToFile(ex);
 			}

 			jreturnobject.Error = true;
 			jreturnobject.Emsg = ex.Message;
 		}

 		// If either query failed, dt is still the empty table created above, and the reply carries
 		// only the error.
 		foreach (DataRow dr in dt.Rows) {
 			bool preventCleanup;
 			DateTime firstseenformat;
 			// Each date column is re-formatted with the user's DateFormatTime and the invariant
 			// culture; a null or unparsable value becomes "".
 			firstseen = DateTime.TryParse(dr["Firstseen"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			lastseen = DateTime.TryParse(dr["Lastseen"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			lastchanged = DateTime.TryParse(dr["Lasttried"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			purchase = DateTime.TryParse(dr["PurchaseDate"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			warranty = DateTime.TryParse(dr["WarrantyDate"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			lastpatched = DateTime.TryParse(dr["LastPatched"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			lastfullbackup = DateTime.TryParse(dr["LastFullBackup"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			lastfullimage = DateTime.TryParse(dr["LastFullimage"].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormatTime, CultureInfo.InvariantCulture) : "";
 			string[] customfieldstrings = new string[20];
 			// Number custom fields (types 7 and 8) pass through only if they parse with signs, a
 			// decimal point and thousands separators under the invariant culture. For example,
 			// "1,234.5" is kept and "12abc" becomes "".
 			provider = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
 			for (o = 0; o < 20; o++) {
 				if (customlabels.Rows[o]["Type"].ToString() == "2") {
 					customfieldstrings[o] = DateTime.TryParse(dr["Custom" + (o + 1)].ToString(), out firstseenformat) ? firstseenformat.ToString(User.Current().DateFormat) : "";
 				}
 				else if (customlabels.Rows[o]["Type"].ToString() == "7" || customlabels.Rows[o]["Type"].ToString() == "8") {
 					customfieldstrings[o] = double.TryParse(dr["Custom" + (o + 1)].ToString(), provider, CultureInfo.InvariantCulture, out result) ? dr["Custom" + (o + 1)].ToString() : "";
 				}
 				else {
 					customfieldstrings[o] = HttpUtility.HtmlEncode(dr["Custom" + (o + 1)].ToString());
 				}
 			}

 			bool.TryParse(dr["PreventCleanup"].ToString(), out preventCleanup);
 			try {
 				// The client reads this array by position: base columns, then the 20 custom
 				// fields, then the lock flags and the extra OS and icon values. A row that throws
 				// while being built is left out silently.
 				jreturnobject.AddedRows.Add(new[] {HttpUtility.HtmlEncode(dr["AssetID"].ToString()), HttpUtility.HtmlEncode(dr["Icon"].ToString()), HttpUtility.HtmlEncode(dr["AssetName"].ToString()), HttpUtility.HtmlEncode(dr["AssetTypename"].ToString()), HttpUtility.HtmlEncode(dr["Domain"].ToString()), HttpUtility.HtmlEncode(dr["OS"].ToString()), HttpUtility.HtmlEncode(dr["Model"].ToString()), HttpUtility.HtmlEncode(dr["Manufacturer"].ToString()), HttpUtility.HtmlEncode(dr["IPAddress"].ToString()), HttpUtility.HtmlEncode(dr["IPLocation"].ToString()), HttpUtility.HtmlEncode(dr["Mac"].ToString()), HttpUtility.HtmlEncode(dr["OU"].ToString()), HttpUtility.HtmlEncode(dr["thestate"].ToString()), firstseen, lastseen, lastchanged, HttpUtility.HtmlEncode(dr["Description"].ToString()), purchase, warranty, HttpUtility.HtmlEncode(dr["FQDN"].ToString()), HttpUtility.HtmlEncode(dr["DNSName"].ToString()), lastpatched, lastfullbackup, lastfullimage, HttpUtility.HtmlEncode(dr["Location"].ToString()), HttpUtility.HtmlEncode(dr["Building"].ToString()), HttpUtility.HtmlEncode(dr["Department"].ToString()), HttpUtility.HtmlEncode(dr["Branchoffice"].ToString()), HttpUtility.HtmlEncode(dr["Barcode"].ToString()), HttpUtility.HtmlEncode(dr["Contact"].ToString()), HttpUtility.HtmlEncode(dr["Serialnumber"].ToString()), HttpUtility.HtmlEncode(dr["Scanserver"].ToString()), customfieldstrings[0], customfieldstrings[1], customfieldstrings[2], customfieldstrings[3], customfieldstrings[4], customfieldstrings[5], customfieldstrings[6], customfieldstrings[7], customfieldstrings[8], customfieldstrings[9], customfieldstrings[10], customfieldstrings[11], customfieldstrings[12], customfieldstrings[13], customfieldstrings[14], customfieldstrings[15], customfieldstrings[16], customfieldstrings[17], customfieldstrings[18], customfieldstrings[19], HttpUtility.HtmlEncode(dr["LocationLock"].ToString()), HttpUtility.HtmlEncode(dr["ManufacturerLock"].ToString()), HttpUtility.HtmlEncode(dr["ContactLock"].ToString()), HttpUtility.HtmlEncode(dr["SerialnumberLock"].ToString()), HttpUtility.HtmlEncode(dr["ModelLock"].ToString()), HttpUtility.HtmlEncode(dr["assettype"].ToString()), HttpUtility.HtmlEncode(dr["PurchaseDateLock"].ToString()), HttpUtility.HtmlEncode(dr["WarrantyDateLock"].ToString()), HttpUtility.HtmlEncode(dr["State"].ToString()), HttpUtility.HtmlEncode(dr["OSRelease"].ToString()), HttpUtility.HtmlEncode(dr["Icon2"].ToString()), HttpUtility.HtmlEncode(dr["SystemVersion"].ToString()), HttpUtility.HtmlEncode(dr["Icon3"].ToString()), preventCleanup ? "yes" : "no", HttpUtility.HtmlEncode(dr["Scanserver"].ToString()), HttpUtility.HtmlEncode(dr["OrderNumber"].ToString())});
 			}
 			catch {
 			}
 		}

 		page.Response.Write(jreturnobject.GetJson());
 		return;
 	}
 	/// <summary>
 	/// Deletes each asset whose ID is a key of the JSON object. A failed asset is skipped and the
 	/// others continue. Log entries are written after the loop, only for assets whose row delete
 	/// ran.
 	/// </summary>
 	private static void RemoveAssets(string assetIdsData)
 	{
 		List<string> assetNames;
 		User.Current().CheckRoleRedirect(Enums.Permission.EditData);
 		JavaScriptSerializer serializer;
 		serializer = new JavaScriptSerializer();
 		Dictionary<string, string> assetids;
 		assetids = serializer.Deserialize<Dictionary<string, string>>(assetIdsData);
 		HttpContext context = HttpContext.Current;
 		assetNames = new List<string>();
 		string sql;
 		foreach (KeyValuePair<string, string> kvp in assetids) {
 			try {
 				int id = int.Parse(kvp.Key);
 				sql = "select assetname from tblassets where assetid = @id";
 				string assetname;
 				// The name is read before the row is deleted, because the log entry written after
 				// the loop needs it.
 				assetname = (string)DB.ExecuteScalar(sql, DB.NewDBParameter("@id", id));
 				sql = "DELETE tblAssets WHERE AssetID=@p1";
 				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id));
 				assetNames.Add(assetname);
 				string saveLocation = context.Server.MapPath("~/assetpictures\\" + id) + "(temp).jpg";
 				if (File.Exists(saveLocation)) {
 					File.Delete(saveLocation);
 				}

 				saveLocation = context.Server.MapPath("~/assetpictures\\" + id) + ".jpg";
 				if (File.Exists(saveLocation)) {
 					File.Delete(saveLocation);
 				}
 			}
 			catch {
 			}
 		}

 		foreach (string assetName in assetNames) {
 			ConfigLog.Write((int)ChangeType.deleted, "Deleted asset with name '" + assetName + "'. (Assets)", User.Current());
 		}
 	}
 	/// <summary>
 	/// Keys are asset IDs and values are scan server names. An empty server skips the asset. The
 	/// key is parsed to an int before it is concatenated, so only a number enters the SQL text.
 	/// Each entry is queued with Type 2.
 	/// </summary>
 	private static void Rescan(string rescandata)
 	{
 		User.Current().CheckRoleRedirect(Enums.Permission.Rescan);
 		JavaScriptSerializer serializer;
 		serializer = new JavaScriptSerializer();
 		Dictionary<string, string> rescans;
 		rescans = serializer.Deserialize<Dictionary<string, string>>(rescandata);
 		string sql;
 		foreach (KeyValuePair<string, string> kvp in rescans) {
 			if (kvp.Value == "") {
 				continue;
 			}

 			try {
 				sql = "INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES(" + int.Parse(kvp.Key) + ",2, @server )";
 				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@server", kvp.Value));
 			}
 			catch {
 			}
 		}
 	}
 	/// <summary>
 	/// Same shape as Rescan, but entries are queued with Type 5. Per-asset failures are skipped.
 	/// </summary>
 	private static void Wol(string wakeOnLanData)
 	{
 		User.Current().CheckRoleRedirect(Enums.Permission.WakeOnLan);
 		JavaScriptSerializer serializer;
 		serializer = new JavaScriptSerializer();
 		Dictionary<string, string> wol;
 		wol = serializer.Deserialize<Dictionary<string, string>>(wakeOnLanData);
 		string sql;
 		foreach (KeyValuePair<string, string> kvp in wol) {
 			if (kvp.Value == "") {
 				continue;
 			}

 			try {
 				sql = "INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES(" + int.Parse(kvp.Key) + ",5, @server )";
 				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@server", kvp.Value));
 			}
 			catch {
 			}
 		}
 	}
 	/// <summary>
 	/// Turns a typed date into a LIKE pattern with the month first and leading zeros removed. In
 	/// MM/dd/yyyy, "07/15/2007" gives "%7/15/2007%". In dd/MM/yyyy, "15/07" gives "%7/15%" and
 	/// "07/2007" gives "%7/%/2007%". In yyyy-MM-dd, "2007-07-15" gives "%7/15/2007%". Text without
 	/// / or - gives "%text%", and any exception leaves "%%", which matches everything.
 	/// </summary>
 	internal static string AssetFilter(string p, HttpContext context)
 	{
 		// IN THEORY, p will be a string such as "15/07/2007 10:10:10" or "15-7-2007" or "07/2007"
 		string searchterm = "%%";
 		WebUser currentuser;
 		try {
 			currentuser = (WebUser)context.Session["Webuser"];
 			if ((p.IndexOf('/') == -1) && (p.IndexOf('-') == -1)) {
 				searchterm = "%" + p + "%";
 			}
 			else {
 				string[] tempstr;
 				if (currentuser.DateFormat == "MM'/'dd'/'yyyy") {
 					tempstr = p.Split(new[] { '/' });
 					if (tempstr.Length > 2) {
 						string month;
 						month = p.Substring(0, p.IndexOf('/'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string day;
 						// The day is the text between the first and second "/"; the year starts
 						// right after the second "/". For "07/15/2007" the first "/" is at index
 						// 2, so the year starts at index 6, which gives "2007".
 						day = p.Substring(p.IndexOf('/') + 1, p.Substring(p.IndexOf('/') + 1).IndexOf('/'));
 						if (day.Substring(0, 1) == "0") {
 							day = day.Substring(1);
 						}

 						string year;
 						year = p.Substring((p.Substring(p.IndexOf('/') + 1).IndexOf('/') + 2) + p.IndexOf('/'));
 						searchterm = "%" + month + "/" + day + "/" + year + "%";
 					}
 					else {
 						string month;
 						month = p.Substring(0, p.IndexOf('/'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string year;
 						year = p.Substring(p.IndexOf('/') + 1);
 						if (year.Substring(0, 1) == "0") {
 							year = year.Substring(1);
 						}

 						searchterm = "%" + month + "/" + year + "%";
 					}
 				}
 				else if (currentuser.DateFormat == "dd'/'MM'/'yyyy") {
 					tempstr = p.Split(new[] { '/' });
 					if (tempstr.Length > 2) {
 						string day;
 						day = p.Substring(0, p.IndexOf('/'));
 						if (day.Substring(0, 1) == "0") {
 							day = day.Substring(1);
 						}

 						string month;
 						month = p.Substring(p.IndexOf('/') + 1, p.Substring(p.IndexOf('/') + 1).IndexOf('/'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string year;
 						year = p.Substring((p.Substring(p.IndexOf('/') + 1).IndexOf('/') + 2) + p.IndexOf('/'));
 						searchterm = "%" + month + "/" + day + "/" + year + "%";
 					}
 					else {
 						string month;
 						month = p.Substring(0, p.IndexOf('/'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string year;
 						year = p.Substring(p.IndexOf('/') + 1);
 						if (year.Substring(0, 1) == "0") {
 							year = year.Substring(1);
 						}

 						// With two parts, a part longer than two characters is read as a year
 						// ("07/2007" gives month 7 in any day of 2007); otherwise the parts are
 						// read as day/month.
 						if (year.Length > 2) {
 							searchterm = "%" + month + "/%/" + year + "%";
 						}
 						else {
 							searchterm = "%" + year + "/" + month + "%";
 						}
 					}
 				}
 				else if (currentuser.DateFormat == "yyyy'-'MM'-'dd") {
 					tempstr = p.Split(new[] { '-' });
 					if (tempstr.Length > 2) {
 						string dayu;
 						// In this format, the first part is held in dayu but stands in the year
 						// slot of the pattern, and the last part stands in the day slot.
 						dayu = p.Substring(0, p.IndexOf('-'));
 						string month;
 						month = p.Substring(p.IndexOf('-') + 1, p.Substring(p.IndexOf('-') + 1).IndexOf('-'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string year;
 						year = p.Substring((p.Substring(p.IndexOf('-') + 1).IndexOf('-') + 2) + p.IndexOf('-'));
 						if (year.Substring(0, 1) == "0") {
 							year = year.Substring(1);
 						}

 						searchterm = "%" + month + "/" + year + "/" + dayu + "%";
 					}
 					else {
 						string month;
 						month = p.Substring(0, p.IndexOf('-'));
 						if (month.Substring(0, 1) == "0") {
 							month = month.Substring(1);
 						}

 						string year;
 						year = p.Substring(p.IndexOf('-') + 1);
 						if (year.Substring(0, 1) == "0") {
 							year = year.Substring(1);
 						}

 						if (month.Length > 2) {
 							searchterm = "%" + year + "/%/" + month + "%";
 						}
 						else {
 							searchterm = "%" + month + "/" + year + "%";
 						}
 					}
 				}
 			}
 		}
 		catch {
 		}

 		return searchterm;
 	}
 	/// <summary>
 	/// Keeps a per-asset counter in application state. The dictionary is created on first use, a
 	/// new asset starts at 1, and each later call adds 1.
 	/// </summary>
 	internal static void IncreaseThumbnailVersion(int assetId)
 	{
 		HttpContext ctx;
 		ctx = HttpContext.Current;
 		if (ctx.Application["AssetThumbnailVersions"] == null) {
 			ctx.Application["AssetThumbnailVersions"] = new Dictionary<int, int>();
 		}

 		if (((Dictionary<int, int>)ctx.Application["AssetThumbnailVersions"]).ContainsKey(assetId)) {
 			Dictionary<int, int> d = (Dictionary<int, int>)ctx.Application["AssetThumbnailVersions"];
 			d[assetId] = d[assetId] + 1;
 		}
 		else {
 			((Dictionary<int, int>)ctx.Application["AssetThumbnailVersions"]).Add(assetId, 1);
 		}
 	}
 	/// <summary>
 	/// Allows only letters, digits and underscores, because the name is spliced into SQL as a
 	/// column. "Custom5" passes, and "Model;--" or an empty name fails.
 	/// </summary>
 	private static bool IsValidColumnName(string name)
 	{
 		return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z0-9_]+$");
 	}
 	/// <summary>
 	/// Both paths are made absolute and given exactly one trailing separator, then compared
 	/// case-insensitively as prefixes. The separator stops "assetpictures2" from counting as inside
 	/// "assetpictures", and the base folder itself counts as inside.
 	/// </summary>
 	private static bool IsInsideFolder(string baseDir, string target)
 	{
 		string fullBase = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
 		string fullTarget = Path.GetFullPath(target).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
 		return fullTarget.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
 	}
 }
}
