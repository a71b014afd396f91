/*
 * Builds the HTML for editing the person who raised a helpdesk ticket and writes it straight to
 * the given writer, in the same order as the Write calls. It loads that person's row through the
 * ticket id in the request, then looks for a directory user with the same username and domain.
 * Whether that lookup finds a row (adUser.Rows.Count > 0) decides several things: the header,
 * which inputs get the "required" class, which picture URL and file path are used, and whether a
 * read-only panel of directory values is added beside the form. The left-hand form pairs most
 * fields with a lock checkbox that is pre-checked from the user row. Hidden inputs at the end
 * carry the user id, the ticket id and an image-delete flag with the form.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using Newtonsoft.Json;
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the client-edit fragment in one pass with no early return. Both query results are
        /// read as Rows[0] without a count check on ticketUser, so the ticket id must match a
        /// ticket whose fromuserid exists in htblusers; with no row, the first Rows[0] access
        /// throws before any markup after the opening line break is written. Every value taken from
        /// a data row or the request goes through HttpUtility.HtmlEncode before it reaches an
        /// attribute or textarea body, except the translated labels noted below.
        /// </summary>
        private void __Renderfrmedittickclient(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
#line 119 "/helpdesk/HelpdeskActions.aspx"
#line hidden
            // A leading line break goes out before the queries run, so it is already written if a
            // lookup throws.
            __w.Write("\r\n");
            
#line 119 "/helpdesk/HelpdeskActions.aspx"
 
    // Joins users to tickets on fromuserid, so the row is the ticket's sender, not the person
    // viewing the page. Request["tid"] is the HttpRequest indexer, which looks in the query
    // string, then form, cookies and server variables. The value is passed as a bound parameter
    // rather than spliced into the SQL text.
    System.Data.DataTable ticketUser = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblusers INNER JOIN htblticket ON htblticket.fromuserid = htblusers.userid WHERE htblticket.ticketid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["tid"]));
    // Matches the sender to a directory user by both username and userdomain taken from the first
    // ticket row. Only the row count and Rows[0] are used later, so if several directory rows
    // matched, only the first would be shown.
    System.Data.DataTable adUser = GARTATRO.DB.ExecuteDataset("SELECT * FROM tblADusers WHERE Username=@p1 AND Userdomain=@p2", GARTATRO.DB.NewDBParameter("@p1", ticketUser.Rows[0]["username"]), GARTATRO.DB.NewDBParameter("@p2", ticketUser.Rows[0]["userdomain"]));
    // Assigned only inside the picture cell further down and then used once for the file-existence
    // check that shows or hides the image info row.
    string imgPath;

#line default
#line hidden
            // Opens the left-hand floated block that holds the editable form; it is closed after
            // the Info row, before the optional directory panel starts.
            __w.Write("\r\n<div style=\"float: left;\">\r\n    ");
            
#line 125 "/helpdesk/HelpdeskActions.aspx"
     // The bold "Helpdesk info" heading appears only for directory users, where it labels this
     // column against the "Active directory info" column written at the end.
     if (adUser.Rows.Count > 0) {
        
#line default
#line hidden
            __w.Write("\r\n    <div style=\"font-weight: bold; width: 250px; height: 30px;\">\r\n        ");
            
#line 127 "/helpdesk/HelpdeskActions.aspx"
   // The label text goes through Tr.Do for translation first and is then HTML-encoded, so a
   // translation containing markup characters shows as text.
   __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Helpdesk info")));
            
#line default
#line hidden
            __w.Write("\r\n    </div>\r\n    <br />\r\n    ");
            
#line 129 "/helpdesk/HelpdeskActions.aspx"
    }
            
#line default
#line hidden
            // A fixed cellpadding and inline font set the layout of the edit table; each row below
            // is label cell, input cell, then a lock cell of width 50px.
            __w.Write("\r\n    <table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">" +
                    "\r\n        <tr>\r\n            <td valign=\"top\">\r\n                ");
            
#line 132 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Name")));
            
#line default
#line hidden
            // The value attribute is opened here and closed after the encoded name, so the encoded
            // text must not contain a raw double quote; HtmlEncode turns one into &quot;.
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" value=\"" +
                    "");
            
#line 134 "/helpdesk/HelpdeskActions.aspx"
                           // Prefills the editable display name from the helpdesk user record, not
                           // from the directory record.
                           __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["name"]));
            
#line default
#line hidden
            __w.Write("\" ");
            
#line 134 "/helpdesk/HelpdeskActions.aspx"
                                                                                 // Only users with no directory match get
                                                                                 // class="required" and the 240px width on the name
                                                                                 // box. For a directory user both attributes are left
                                                                                 // out, so the field may be left empty. Example: no
                                                                                 // directory row gives count 0, so the input is
                                                                                 // written as value="..." class="required"
                                                                                 // style="width: 240px;" id="displayname".
                                                                                 if (adUser.Rows.Count == 0) {
            
#line default
#line hidden
            __w.Write("class=\"required\" style=\"width: 240px;\"\r\n                    ");
            
#line 135 "/helpdesk/HelpdeskActions.aspx"
              }
            
#line default
#line hidden
            // The text input is closed and the name-lock checkbox is opened here; its checked
            // attribute is added just below only when the row says the name is locked.
            __w.Write(" id=\"displayname\" name=\"displayname\" />\r\n            </td>\r\n            <td valign=\"to" +
                    "p\">\r\n                <div style=\"width: 50px;\">\r\n                    <input name" +
                    "=\"namelock\" id=\"namelock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 138 "/helpdesk/HelpdeskActions.aspx"
                                                                                   // The cast to bool throws when nameLock is DBNull
                                                                                   // (InvalidCastException) or when the column is
                                                                                   // absent (ArgumentException). The empty catch turns
                                                                                   // both cases into an unchecked box, and the rest of
                                                                                   // the markup still renders. The same pattern is used
                                                                                   // for each lock checkbox below.
                                                                                   try {
                        if ((bool)ticketUser.Rows[0]["nameLock"]) {
                            
#line default
#line hidden
            // Written with spaces on both sides so it sits cleanly between the style attribute and
            // the closing " />".
            __w.Write(" checked=\"checked\" ");
            
#line 140 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 142 "/helpdesk/HelpdeskActions.aspx"
     // PathPrefix is written in front of every image and page URL on this fragment, so these
     // relative paths resolve from wherever the prefix points.
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 142 "/helpdesk/HelpdeskActions.aspx"
                                                              // The lock icon's tooltip is the translated label,
                                                              // encoded for use inside the title attribute.
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            // Ends the name row and starts the e-mail row; the icon is given a fixed 16 by 16
            // size.
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n            </" +
                    "td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                ");
            
#line 146 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("E-mail")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 148 "/helpdesk/HelpdeskActions.aspx"
                           // Prefills the e-mail box from the helpdesk user record.
                           __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["email"]));
            
#line default
#line hidden
            __w.Write("\" class=\"");
            
#line 148 "/helpdesk/HelpdeskActions.aspx"
                                                                      // Builds the class attribute in two parts. Users
                                                                      // without a directory match get "required email",
                                                                      // directory users get just "email". Example: count 0
                                                                      // writes class="required email".
                                                                      if (adUser.Rows.Count == 0) {
            
#line default
#line hidden
            __w.Write("required ");
            
#line 148 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                   }
            
#line default
#line hidden
            // The "email" class is always present and the width is fixed for both kinds of user,
            // unlike the name box, where both depend on the directory match.
            __w.Write("email\" style=\"width: 240px;\" id=\"email\" name=\"email\" />\r\n            </td>\r\n  " +
                    "          <td valign=\"top\">\r\n                <div style=\"width: 50px;\">\r\n           " +
                    "         <input name=\"emaillock\" id=\"emaillock\" type=\"checkbox\" style=\"float: left;" +
                    "\" ");
            
#line 151 "/helpdesk/HelpdeskActions.aspx"
                                                                                    try {
                        // Reads emailLock for the checkbox state; a null or missing value falls
                        // into the empty catch and leaves the box unchecked.
                        if ((bool)ticketUser.Rows[0]["emailLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 153 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 155 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 155 "/helpdesk/HelpdeskActions.aspx"
                                                              // Writes the translated tooltip for the e-mail lock
                                                              // icon.
                                                              __w.Write(GARTATRO.Tr.Do("Lock against scanning"));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n            " +
                    "</td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">");
            
#line 159 "/helpdesk/HelpdeskActions.aspx"
                       // Starts the read-only username row, which has no lock checkbox.
                       __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Username")));
            
#line default
#line hidden
            // The input is disabled, so browsers do not submit it with the form; it only shows the
            // account name.
            __w.Write(":</td>\r\n            <td><input type=\"text\" disabled=\"disabled\" value=\"");
            
#line 160 "/helpdesk/HelpdeskActions.aspx"
                                                                              // The account is shown as domain, then a backslash,
                                                                              // then username. Each part is encoded on its own.
                                                                              // Example: domain CORP and user jdoe display as
                                                                              // CORP\jdoe.
                                                                              __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            // The C# literal "\\" writes a single backslash between domain and username.
            __w.Write("\\");
            
#line 160 "/helpdesk/HelpdeskActions.aspx"
                                                                                                         __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("\" /></td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n             " +
                    "   ");
            
#line 163 "/helpdesk/HelpdeskActions.aspx"
           // Opens the picture row; its cell holds the image, a hidden field and a small table of
           // notes and controls.
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Picture")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <div style=\"width: 255p" +
                    "x; float: left;\">\r\n                    ");
            
#line 167 "/helpdesk/HelpdeskActions.aspx"
               // Both branches write an img with id "picture" and the same data-oldsrc URL. They
               // differ only in the src URL: directory users get a user/domain thumbnail, others
               // get one that also carries name and uid.
               if (adUser.Rows.Count > 0) {
                
#line default
#line hidden
            // data-oldsrc holds a second URL on the element for page script to read; the server
            // only writes it and never reads it back.
            __w.Write("\r\n                        <img id=\"picture\" style=\"float: left;\" width=\"100\" heigh" +
                    "t=\"100\" data-oldsrc=\"");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                   __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            // The data-oldsrc URL adds adforce=1 and joins its first parameter with a raw "&",
            // while later parameters use "&amp;". Inside an HTML attribute both are read back as
            // "&".
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                  // Username and domain are only HTML-encoded here,
                                                                                                                                                  // not URL-encoded, so characters such as spaces or
                                                                                                                                                  // "+" reach Thumbnail.aspx exactly as the browser
                                                                                                                                                  // sends them.
                                                                                                                                                  __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("&amp;domain=");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                              __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("&amp;size=100");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                            // GetUserImageVersion receives userid, domain and
                                                                                                                                                                                                                                            // username as strings, and its result is written
                                                                                                                                                                                                                                            // directly after size=100 with no separator.
                                                                                                                                                                                                                                            // Whatever it returns becomes the end of the URL
                                                                                                                                                                                                                                            // text as it is.
                                                                                                                                                                                                                                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(ticketUser.Rows[0]["userid"].ToString(), ticketUser.Rows[0]["userdomain"].ToString(), ticketUser.Rows[0]["username"].ToString()));
            
#line default
#line hidden
            // Closes data-oldsrc and opens src; the class "picbox" and empty alt are shared with
            // the other picture images on this fragment.
            __w.Write("\" class=\"picbox\" alt=\"\" src=\"");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                         // The directory-user src is a thumbnail by user and
                                                                                                                                                                                                                                                                                                                         // domain at size 100, without adforce.
                                                                                                                                                                                                                                                                                                                         __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("Thumbnail.aspx?user=");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                           __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("&amp;domain=");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                       __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("&amp;size=100");
            
#line 169 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                             // Appends the same version text to src, so src and
                                                                                                                                                                                                                                                                                                                                                                                                                                                             // data-oldsrc end the same way for directory users.
                                                                                                                                                                                                                                                                                                                                                                                                                                                             __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(ticketUser.Rows[0]["userid"].ToString(), ticketUser.Rows[0]["userdomain"].ToString(), ticketUser.Rows[0]["username"].ToString()));
            
#line default
#line hidden
            __w.Write("\"/>\r\n                    ");
            
#line 170 "/helpdesk/HelpdeskActions.aspx"
                } else {
                
#line default
#line hidden
            // Branch for users without a directory match; data-oldsrc is built the same way as in
            // the directory branch.
            __w.Write("\r\n                        <img id=\"picture\" style=\"float: left;\" width=\"100\" heigh" +
                    "t=\"100\" data-oldsrc=\"");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                   __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                  __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("&amp;domain=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                              __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("&amp;size=100");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                            // The version text is built from the same userid,
                                                                                                                                                                                                                                            // domain and username values as in the directory
                                                                                                                                                                                                                                            // branch.
                                                                                                                                                                                                                                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(ticketUser.Rows[0]["userid"].ToString(), ticketUser.Rows[0]["userdomain"].ToString(), ticketUser.Rows[0]["username"].ToString()));
            
#line default
#line hidden
            __w.Write("\" class=\"picbox\" alt=\"\" src=\"");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                         __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("Thumbnail.aspx?user=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                           // Removes every "#" and double quote from the
                                                                                                                                                                                                                                                                                                                                                           // username before encoding. A "#" would start a URL
                                                                                                                                                                                                                                                                                                                                                           // fragment and cut off the rest of the query string.
                                                                                                                                                                                                                                                                                                                                                           // Example: a username of a#b"c becomes abc before
                                                                                                                                                                                                                                                                                                                                                           // encoding.
                                                                                                                                                                                                                                                                                                                                                           __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"].ToString().Replace("#", "").Replace("\"", "")));
            
#line default
#line hidden
            // From here this src joins parameters with raw "&", unlike the "&amp;" used in the
            // other branch.
            __w.Write("&domain=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                            __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("&name=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                        // The display name gets the same "#" and quote
                                                                                                                                                                                                                                                                                                                                                                                                                                                        // removal, so names with those characters still
                                                                                                                                                                                                                                                                                                                                                                                                                                                        // produce a complete query string.
                                                                                                                                                                                                                                                                                                                                                                                                                                                        __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["name"].ToString().Replace("#", "").Replace("\"", "")));
            
#line default
#line hidden
            // size=100 and uid follow the name, so the thumbnail request for a non-directory user
            // carries its user id as well as its name.
            __w.Write("&size=100&uid=");
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userid"]));
            
#line 171 "/helpdesk/HelpdeskActions.aspx"
                    // Writes the version text straight after the uid value, so it ends both URLs
                    // in this branch.
                    __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion(ticketUser.Rows[0]["userid"].ToString(), ticketUser.Rows[0]["userdomain"].ToString(), ticketUser.Rows[0]["username"].ToString()));
            
#line default
#line hidden
            __w.Write("\"/>\r\n                    ");
            
#line 172 "/helpdesk/HelpdeskActions.aspx"
                }
                
#line default
#line hidden
            // The hidden text field named "picture" is written with an empty value; nothing in
            // this method fills it. The small table that follows holds the notes and image
            // controls beside the picture.
            __w.Write("\r\n                    <input type=\"text\" id=\"pictureHidden\" name=\"picture\" value=" +
                    "\"\" style=\"display: none;\"/>\r\n                    <table style=\"float: left;\">\r\n    " +
                    "                    ");
            
#line 175 "/helpdesk/HelpdeskActions.aspx"
                       // Picks where the user's stored picture file lives, relative to the
                       // application root one level up. Without a directory match it uses
                       // helpdesk\pictures\<userid>; with one it uses
                       // userpictures\<domain>\<username>.
                       string filePath;
                        if (adUser.Rows.Count <= 0) {
                            filePath = @"helpdesk\pictures\" + ticketUser.Rows[0]["userid"];
                        } else {
                            // Uses domain and username from the directory row, not from the ticket
                            // row. They were matched by value, so they differ only if the database
                            // compares text case-insensitively.
                            filePath = @"userpictures\" + adUser.Rows[0]["userdomain"] + "\\" + adUser.Rows[0]["username"];
                        }
                        // Adds the .jpg extension. Example: userid 42 with no directory match
                        // gives helpdesk\pictures\42.jpg; domain CORP and user jdoe give
                        // userpictures\CORP\jdoe.jpg.
                        imgPath = filePath + ".jpg";
                    
#line default
#line hidden
            __w.Write("\r\n                        <tr>\r\n                            <td align=\"top\"><img " +
                    "alt=\"\" src=\"");
            
#line 182 "/helpdesk/HelpdeskActions.aspx"
                         __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            // Adds a warning icon with a fixed English note; this sentence is not passed through
            // Tr.Do, unlike the labels.
            __w.Write("images/evwarning.png\"/>&nbsp;</td>\r\n                            <td align=\"top" +
                    "\"><div style=\"width: 120px;\">This image will be used on the website.</div></td>" +
                    "\r\n                        </tr>\r\n                        <tr id=\"imgInfo\" ");
            
#line 184 "/helpdesk/HelpdeskActions.aspx"
                                   // Maps "..\" plus the relative path against the page's folder
                                   // and checks the disk. If no file exists, the imgInfo row is
                                   // written hidden with display: none. Example:
                                   // "..\helpdesk\pictures\42.jpg" is resolved to a physical path
                                   // and tested.
                                   if (!File.Exists(Server.MapPath("..\\" + imgPath))) {
                            
#line default
#line hidden
            __w.Write("style=\"display: none;\"");
            
#line 185 "/helpdesk/HelpdeskActions.aspx"
                                                                                       }
                            
#line default
#line hidden
            // The delete link uses href="#" and has no server action here; the delete request is
            // recorded through the hidden delimg field written at the end.
            __w.Write(">\r\n                            <td align=\"top\"><a id=\"imgDel\" href=\"#\"><img alt=\"d" +
                    "elete\" src=\"");
            
#line 186 "/helpdesk/HelpdeskActions.aspx"
                                     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            // Writes a fixed block of static markup stored in the page's UTF-8 resource, picked by
            // the two numbers; the path prefix is then inserted where that block leaves off.
            WriteUTF8ResourceString(__w, 51618, 380, true);
            
#line 189 "/helpdesk/HelpdeskActions.aspx"
                          __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            // A second stored markup block runs up to the Description label; the row structure in
            // between is not built in this method.
            WriteUTF8ResourceString(__w, 51998, 281, true);
            
#line 201 "/helpdesk/HelpdeskActions.aspx"
           // This label is passed through Tr.Do but written without HTML encoding, unlike most
           // labels in the left panel.
           __w.Write(GARTATRO.Tr.Do("Description"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea id=\"descrip" +
                    "tion\" name=\"description\" rows=\"3\" cols=\"40\">");
            
#line 204 "/helpdesk/HelpdeskActions.aspx"
                                                                                                          // The description goes inside a textarea body, where
                                                                                                          // encoding keeps a stored "</textarea>" from closing
                                                                                                          // the element early.
                                                                                                          __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["description"]));
            
#line default
#line hidden
            __w.Write("</textarea>\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div" +
                    " style=\"width: 50px;\">\r\n                    <input name=\"descriptionlock\" id=\"d" +
                    "escriptionlock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 208 "/helpdesk/HelpdeskActions.aspx"
                                                                                                     try {
                        // Pre-checks the description lock from descriptionLock; a null or missing
                        // value leaves it unchecked through the empty catch.
                        if ((bool)ticketUser.Rows[0]["descriptionLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 210 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 212 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 212 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r" +
                    "\n                ");
            
#line 216 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Address")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea id=\"address\" na" +
                    "me=\"address\" rows=\"3\" cols=\"40\">");
            
#line 219 "/helpdesk/HelpdeskActions.aspx"
                                                                                                    // Prefills the address textarea from the single
                                                                                                    // address column of the helpdesk record, whereas the
                                                                                                    // directory panel builds its address from three
                                                                                                    // columns.
                                                                                                    __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["address"]));
            
#line default
#line hidden
            __w.Write("</textarea>\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div " +
                    "style=\"width: 50px;\">\r\n                    <input name=\"addresslock\" id=\"addres" +
                    "slock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 223 "/helpdesk/HelpdeskActions.aspx"
                                                                                                 try {
                        if ((bool)ticketUser.Rows[0]["addressLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 225 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 227 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 227 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n             " +
                    "   ");
            
#line 231 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Telephone")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" id=\"" +
                    "telephone\" name=\"telephone\" value=\"");
            
#line 234 "/helpdesk/HelpdeskActions.aspx"
                                                    // The telephone input never gets a required class
                                                    // and has no fixed width, for either kind of user.
                                                    __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["telephone"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div styl" +
                    "e=\"width: 50px;\">\r\n                    <input name=\"telephonelock\" id=\"telephon" +
                    "elock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 238 "/helpdesk/HelpdeskActions.aspx"
                                                                                             try {
                        // Reads telephoneLock the same way as the other locks, so an unset value
                        // shows as unlocked.
                        if ((bool)ticketUser.Rows[0]["telephoneLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 240 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 242 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 242 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n             " +
                    "   ");
            
#line 246 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Mobile")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" id=\"m" +
                    "obile\" name=\"mobile\" value=\"");
            
#line 249 "/helpdesk/HelpdeskActions.aspx"
                                                  // The mobile number is prefilled from the helpdesk
                                                  // record and posted as "mobile".
                                                  __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["mobile"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div styl" +
                    "e=\"width: 50px;\">\r\n                    <input name=\"mobilelock\" id=\"mobilelock" +
                    "\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 253 "/helpdesk/HelpdeskActions.aspx"
                                                                                        try {
                        // mobileLock drives the checkbox; a missing column or DBNull is swallowed
                        // and shows as unchecked.
                        if ((bool)ticketUser.Rows[0]["mobileLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 255 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 257 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 257 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n             " +
                    "   ");
            
#line 261 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Fax")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" id=\"f" +
                    "ax\" name=\"fax\" value=\"");
            
#line 264 "/helpdesk/HelpdeskActions.aspx"
                                           // The fax value is encoded into the value attribute and
                                           // posted under the name "fax".
                                           __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["fax"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div styl" +
                    "e=\"width: 50px;\">\r\n                    <input name=\"faxlock\" id=\"faxlock\" type" +
                    "=\"checkbox\" style=\"float: left;\" ");
            
#line 268 "/helpdesk/HelpdeskActions.aspx"
                                                                                   try {
                        // faxLock follows the same try/cast pattern as the other lock flags.
                        if ((bool)ticketUser.Rows[0]["faxLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 270 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 272 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 272 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n             " +
                    "   ");
            
#line 276 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Company")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" id=\"c" +
                    "ompany\" name=\"company\" value=\"");
            
#line 279 "/helpdesk/HelpdeskActions.aspx"
                                             // The company box gets the fixed 240px width, like
                                             // the name and e-mail boxes.
                                             __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["company"]));
            
#line default
#line hidden
            __w.Write("\" style=\"width: 240px;\"/>\r\n            </td>\r\n            <td valign=\"top\">\r\n         " +
                    "       <div style=\"width: 50px;\">\r\n                    <input name=\"companylock" +
                    "\" id=\"companylock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 282 "/helpdesk/HelpdeskActions.aspx"
                                                                                  try {
                        // companyLock sets the checkbox the same way; any cast or lookup failure
                        // leaves it unchecked.
                        if ((bool)ticketUser.Rows[0]["companyLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 284 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 286 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 286 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r" +
                    "\n                ");
            
#line 290 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Department")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea id=\"department" +
                    "\" name=\"department\" rows=\"2\" cols=\"40\">");
            
#line 293 "/helpdesk/HelpdeskActions.aspx"
                                                                                                         // The department textarea is two rows tall and is
                                                                                                         // filled from the helpdesk record.
                                                                                                         __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["department"]));
            
#line default
#line hidden
            __w.Write("</textarea>\r\n            </td>\r\n            <td valign=\"top\">\r\n                <div " +
                    "style=\"width: 50px;\">\r\n                    <input name=\"departmentlock\" id=\"dep" +
                    "artmentlock\" type=\"checkbox\" style=\"float: left;\" ");
            
#line 297 "/helpdesk/HelpdeskActions.aspx"
                                                                                                   try {
                        // departmentLock is the last lock flag read; only the Info row that
                        // follows has no lock checkbox.
                        if ((bool)ticketUser.Rows[0]["departmentLock"]) {
                            
#line default
#line hidden
            __w.Write(" checked=\"checked\" ");
            
#line 299 "/helpdesk/HelpdeskActions.aspx"
                                          }
                    } catch (Exception) { }
                    
#line default
#line hidden
            __w.Write("  />\r\n                    <img src=\"");
            
#line 301 "/helpdesk/HelpdeskActions.aspx"
     __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/lockedit.png\" title=\"");
            
#line 301 "/helpdesk/HelpdeskActions.aspx"
                                                              __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Lock against scanning")));
            
#line default
#line hidden
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\r\n                </div>\r\n  " +
                    "          </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r" +
                    "\n                ");
            
#line 305 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(HttpUtility.HtmlEncode(GARTATRO.Tr.Do("Info")));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea id=\"info\" na" +
                    "me=\"info\" rows=\"4\" cols=\"40\">");
            
#line 308 "/helpdesk/HelpdeskActions.aspx"
                                                                                              // Info is the only editable field without a lock
                                                                                              // checkbox, so the form posts no info lock value.
                                                                                              __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["info"]));
            
#line default
#line hidden
            // Closes the edit table and the left-hand block; anything written after this sits
            // outside the editable form area.
            __w.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
            
#line 311 "/helpdesk/HelpdeskActions.aspx"
 // The directory panel is written only when a directory row exists, which also keeps the
 // adUser.Rows[0] reads below from failing on an empty table.
 if (adUser.Rows.Count > 0) {
            
#line default
#line hidden
            // The panel floats beside the form behind a dashed left border, and its id addata lets
            // page script find it.
            __w.Write("\r\n<div style=\"float: left; margin-left: 5px; padding-left: 5px; border-left: dashed " +
                    "1px #ccc;\" id=\"addata\">\r\n    <div style=\"font-weight: bold; width: 250px; height:" +
                    " 30px;\">\r\n        ");
            
#line 314 "/helpdesk/HelpdeskActions.aspx"
   // The panel heading is translated but not encoded, like the other labels in this panel.
   __w.Write(GARTATRO.Tr.Do("Active directory info"));
            
#line default
#line hidden
            // Writes a larger stored block of static markup from the page resource before the
            // panel's Name row; its content is not built here.
            WriteUTF8ResourceString(__w, 52279, 3022, true);
            
#line 368 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Name"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" val" +
                    "ue=\"");
            
#line 370 "/helpdesk/HelpdeskActions.aspx"
                               // The directory panel reads Displayname from the directory row. Its
                               // inputs have no name attribute, so browsers do not submit them and
                               // the panel is display only.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Displayname"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"to" +
                    "p\">\r\n                ");
            
#line 373 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("E-mail"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 375 "/helpdesk/HelpdeskActions.aspx"
                               // Shows the directory e-mail next to the editable helpdesk e-mail
                               // so the two can be compared.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["email"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"to" +
                    "p\">");
            
#line 378 "/helpdesk/HelpdeskActions.aspx"
                       __w.Write(GARTATRO.Tr.Do("Username"));
            
#line default
#line hidden
            __w.Write(":</td>\r\n            <td><input type=\"text\" disabled=\"disabled\" value=\"");
            
#line 379 "/helpdesk/HelpdeskActions.aspx"
                                                                              // Domain and username here still come from the
                                                                              // ticket row; they matched the directory row in the
                                                                              // lookup, so the panel shows the same account.
                                                                              __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("\\");
            
#line 379 "/helpdesk/HelpdeskActions.aspx"
                                                                                          __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("\" /></td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n          " +
                    "      ");
            
#line 382 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Picture"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <img width=\"100\" heig" +
                    "ht=\"100\" class=\"picbox\" alt=\"\" src=\"");
            
#line 385 "/helpdesk/HelpdeskActions.aspx"
                                                    __w.Write(GARTATRO.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            
#line 385 "/helpdesk/HelpdeskActions.aspx"
                                                                                   // The directory picture URL always adds adforce=1,
                                                                                   // like the data-oldsrc URL in the left panel.
                                                                                   __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["username"]));
            
#line default
#line hidden
            __w.Write("&domain=");
            
#line 385 "/helpdesk/HelpdeskActions.aspx"
                                                                                                               __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userdomain"]));
            
#line default
#line hidden
            __w.Write("&size=100");
            
#line 385 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                             // Unlike the left panel, an empty string is passed
                                                                                                                                             // as the user id, so the version text here is looked
                                                                                                                                             // up from domain and username alone.
                                                                                                                                             __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", ticketUser.Rows[0]["userdomain"].ToString(), ticketUser.Rows[0]["username"].ToString()));
            
#line default
#line hidden
            // Another stored static markup block closes the picture row and opens the description
            // row.
            WriteUTF8ResourceString(__w, 55301, 286, true);
            
#line 388 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Description"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea rows=\"3\" c" +
                    "ols=\"40\">");
            
#line 390 "/helpdesk/HelpdeskActions.aspx"
                                     // The directory description is shown in a textarea with no
                                     // name, so it is never posted.
                                     __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Description"]));
            
#line default
#line hidden
            __w.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td va" +
                    "lign=\"top\">\r\n                ");
            
#line 393 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Address"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea rows=\"3\" c" +
                    "ols=\"40\">");
            
#line 395 "/helpdesk/HelpdeskActions.aspx"
                                     // The address is assembled from three directory columns
                                     // joined by single spaces. Example: Street "Main St 1", Zip
                                     // "1234", City "Town" gives "Main St 1 1234 Town". With empty
                                     // parts, the extra spaces still appear.
                                     __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Street"]));
            
#line default
#line hidden
            __w.Write(" ");
            
#line 395 "/helpdesk/HelpdeskActions.aspx"
                                                   __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Zip"]));
            
#line default
#line hidden
            __w.Write(" ");
            
#line 395 "/helpdesk/HelpdeskActions.aspx"
                                                                       __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["City"]));
            
#line default
#line hidden
            __w.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <t" +
                    "d>\r\n                ");
            
#line 398 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Telephone"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 400 "/helpdesk/HelpdeskActions.aspx"
                               // Directory telephone, shown for comparison and not posted.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Telephone"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n       " +
                    "         ");
            
#line 403 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Mobile"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 405 "/helpdesk/HelpdeskActions.aspx"
                               // Directory mobile, shown for comparison and not posted.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Mobile"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n       " +
                    "         ");
            
#line 408 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Fax"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 410 "/helpdesk/HelpdeskActions.aspx"
                               // Directory fax, shown for comparison and not posted.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Fax"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n       " +
                    "         ");
            
#line 413 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Company"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <input type=\"text\" valu" +
                    "e=\"");
            
#line 415 "/helpdesk/HelpdeskActions.aspx"
                               // Directory company, shown for comparison and not posted.
                               __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Company"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"to" +
                    "p\">\r\n                ");
            
#line 418 "/helpdesk/HelpdeskActions.aspx"
           __w.Write(GARTATRO.Tr.Do("Department"));
            
#line default
#line hidden
            __w.Write(":\r\n            </td>\r\n            <td>\r\n                <textarea rows=\"2\" co" +
                    "ls=\"40\">");
            
#line 420 "/helpdesk/HelpdeskActions.aspx"
                                     // Directory department sits in a two-row textarea to match
                                     // the editable department box.
                                     __w.Write(HttpUtility.HtmlEncode(adUser.Rows[0]["Department"]));
            
#line default
#line hidden
            // Closes the panel's table and its floated div; the hidden fields after this are
            // written for every user.
            __w.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
            
#line 423 "/helpdesk/HelpdeskActions.aspx"
 }
            
#line default
#line hidden
            // The hidden "id" field carries the helpdesk user id taken from the ticket row, not
            // from the directory row.
            __w.Write("\r\n<input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            
#line 424 "/helpdesk/HelpdeskActions.aspx"
                  __w.Write(HttpUtility.HtmlEncode(ticketUser.Rows[0]["userid"]));
            
#line default
#line hidden
            __w.Write("\" />\r\n<input type=\"hidden\" id=\"tid\" name=\"tid\" value=\"");
            
#line 425 "/helpdesk/HelpdeskActions.aspx"
                   // Echoes the incoming ticket id, encoded, so the submitted form refers to the
                   // same ticket this fragment was built for.
                   __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
            
#line default
#line hidden
            // delimg is always written as "0"; nothing in this method changes it, so it only
            // differs from 0 if page script sets it before submit.
            __w.Write("\" />\r\n<input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\r\n");
            
#line 426 "/helpdesk/HelpdeskActions.aspx"

        }
    }
}
