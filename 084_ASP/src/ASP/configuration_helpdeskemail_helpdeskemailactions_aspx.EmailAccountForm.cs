/*
 * Renders the HTML form for editing one e-mail account. It reads the account row selected by the
 * request's "id" value and pre-fills a general section, an incoming-mail section and an
 * outgoing-mail section from that row's columns. A second query counts all accounts, which decides
 * whether the default-account checkbox can be changed. Fixed markup comes from stored resource
 * blocks and string literals. Column values are written between those pieces, and conditions add
 * checked, selected, disabled or display:none text. Every piece is wrapped in a pair of
 * __PageInspector_EndRenderTracing and __PageInspector_BeginRenderTracing calls.
 */
namespace ASP {
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Data;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, IHttpHandler {
        
        /// <summary>
        /// Writes the whole form into __w strictly in document order. Moving any write moves that
        /// piece of HTML, and conditional attributes only work while they sit between the literal
        /// that opens a tag and the literal that closes it. Both database reads happen partway
        /// through the output, so an exception from either leaves __w holding a partly written
        /// form.
        /// </summary>
        private void __RenderForm2(HtmlTextWriter __w, Control parameterContainer) {
            // Holds the one account row loaded at 288. Every later field, checkbox and select
            // reads its columns, so nothing that uses it may be moved above that assignment.
            DataRow __g_pagingdata;
            // Holds the number of rows in htblemailaccounts. The value 1 hides the default-account
            // row and forces the default state.
            int __g_emailaccountscount;
            // Holds the aliases column split on ';'. Element 0 gets a plain input and every later
            // element gets an input with a remove link.
            string[] __g_emailaddresses;
            // Loop index over __g_emailaddresses. It starts at 1 because element 0 is written
            // separately before the loop.
            int __g_i;
            // The method opens with an End call, and from here on every Begin is later followed by
            // an End before the next Begin. The second and third Begin arguments chain: the start
            // value plus the length gives the next start, as in 53362 + 558 = 53920 and 53920 + 25
            // = 53945. The last argument is true for pieces that write fixed text and false for
            // pieces that evaluate code.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)53362,
                        (long)558,
                        true});
            // Writes a stored markup block chosen by offset and length, and the length matches the
            // 558 passed to the tracing call above. Resource offsets chain the same way as the
            // tracing offsets: 51262 + 558 = 51820, which is the offset used at 107. If a block's
            // length changes, every later offset must shift to match.
            this.WriteUTF8ResourceString(__w, 51262, 558, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)53920,
                        (long)25,
                        false});
            // The PathPrefix value is written as it is, directly in front of the relative path
            // "images/tablw.png" that the next literal begins with. Every image URL on this form
            // is formed this way.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)53945,
                        (long)183,
                        true});
            // The General settings tab uses tablw/tabbackw images and a white bottom border. The
            // Incoming and Outgoing tabs at 125–164 and 202–241 use tabl/tabback and a #cccccc
            // border, and only this choice sets the first tab apart visually.
            __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" wid" +
                    "th=\"3\"></div>\r\n                                <div style=\"float: left; heig" +
                    "ht: 18px; background-image: url(");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54128,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54153,
                        (long)150,
                        true});
            __w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5" +
                    "px;\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54303,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54328,
                        (long)216,
                        true});
            // The tab links point to "#", so clicking them does not load a new page.
            __w.Write("images/email_edit.png\" align=\"absbottom\"/>&nbsp;General settings</a>\r\n    " +
                    "                            </div>\r\n                                <div s" +
                    "tyle=\"float: left;\">\r\n                                    <img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54544,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54569,
                        (long)346,
                        true});
            this.WriteUTF8ResourceString(__w, 51820, 346, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54915,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)54940,
                        (long)182,
                        true});
            // Starts the Incoming tab. Its markup repeats the shape of the Outgoing tab at 202,
            // apart from the icon and label.
            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" widt" +
                    "h=\"3\"></div>\r\n                                <div style=\"float: left; heigh" +
                    "t: 18px; background-image: url(");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55122,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55147,
                        (long)149,
                        true});
            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px" +
                    ";\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55296,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55321,
                        (long)208,
                        true});
            // The src attribute opened here is completed by the PathPrefix write and the resource
            // block that follow.
            __w.Write("images/email_come.png\" align=\"absbottom\"/>&nbsp;Incoming</a>\r\n              " +
                    "                  </div>\r\n                                <div style=\"floa" +
                    "t: left;\">\r\n                                    <img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55529,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55554,
                        (long)346,
                        true});
            this.WriteUTF8ResourceString(__w, 52166, 346, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55900,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)55925,
                        (long)182,
                        true});
            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" widt" +
                    "h=\"3\"></div>\r\n                                <div style=\"float: left; heigh" +
                    "t: 18px; background-image: url(");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56107,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56132,
                        (long)149,
                        true});
            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px" +
                    ";\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56281,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56306,
                        (long)206,
                        true});
            __w.Write("images/email_go.png\" align=\"absbottom\"/>&nbsp;Outgoing</a>\r\n                " +
                    "                </div>\r\n                                <div style=\"floa" +
                    "t: left;\">\r\n                                    <img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56512,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56537,
                        (long)309,
                        true});
            this.WriteUTF8ResourceString(__w, 52512, 309, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56846,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)56871,
                        (long)695,
                        true});
            this.WriteUTF8ResourceString(__w, 52821, 695, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)57566,
                        (long)152,
                        false});
            // Looks up the account with a parameterised query whose @p1 value is
            // this.Request["id"]. That lookup searches the query string, form fields, cookies and
            // server variables in turn. Rows[0] throws IndexOutOfRangeException when no account
            // matches. Because the query selects every column, each column name used later must
            // exist, or the DataRow indexer throws ArgumentException.
            __g_pagingdata = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblemailaccounts WHERE accountid=@p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", this.Request["id"])}).Rows[0];
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)57718,
                        (long)353,
                        true});
            this.WriteUTF8ResourceString(__w, 53516, 353, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58071,
                        (long)25,
                        false});
            // HtmlEncode keeps quotes and angle brackets in the display name from closing the
            // value attribute early. The closing quote comes from the literal at 316.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["displayname"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58096,
                        (long)229,
                        true});
            // Starts the address2 input. Its value attribute is filled from the "address" column
            // at 328 and closed by the literal at 337.
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>E" +
                    "-mail address:&nbsp;</label></td>\r\n                <td><input type=\"text\" id" +
                    "=\"address2\" name=\"address2\" class=\"required email\" style=\"width:240px\" va" +
                    "lue=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58325,
                        (long)21,
                        false});
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["address"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58346,
                        (long)41,
                        true});
            // A worked check of the length argument: the quote, "/></td>", CRLF, 12 spaces,
            // "</tr>", CRLF and 12 more spaces total 41 characters, which matches the 41 passed to
            // the tracing call above.
            __w.Write("\"/></td>\r\n            </tr>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58387,
                        (long)89,
                        false});
            // Reads every accountid only to count the rows. Since the row at 288 was found, the
            // count is at least 1 unless rows change between the two queries.
            __g_emailaccountscount = GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new System.Data.IDbDataParameter[0]).Rows.Count;
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58476,
                        (long)18,
                        true});
            // Leaves the <tr> tag open so the condition below can add a style attribute. The ">"
            // at 391 closes the tag.
            __w.Write("\r\n            <tr ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58494,
                        (long)21,
                        false});
            // With exactly one account, the default-account row is hidden, because that account
            // has to be the default.
            if ((__g_emailaccountscount == 1)) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)58515,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)58537,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58542,
                        (long)139,
                        true});
            __w.Write(">\r\n                <td></td>\r\n                <td>\r\n                    " +
                    "<table>\r\n                        <tr>\r\n                            ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)58681,
                        (long)95,
                        false});
            // Takes this branch when the row is marked default or is the only account. bool.Parse
            // accepts only "True" or "False" text, in any case. A DBNull column yields "" and a
            // numeric column yields "1" or "0", and both throw FormatException here and at 420 and
            // 478.
            if (((bool)(bool.Parse(__g_pagingdata["default"].ToString()) || (__g_emailaccountscount == 1)))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)58776,
                            (long)126,
                            true});
                // A disabled checkbox is not submitted with a form under HTML rules. This hidden
                // input therefore carries defaulte=on in its place, so the default flag is still
                // posted.
                __w.Write("\r\n                                <td><input type=\"hidden\" value=\"on\" style=\"" +
                        "margin-left: 1px;\" id=\"defaulte\" name=\"defaulte\" ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)58902,
                            (long)66,
                            false});
                if (((bool)(bool.Parse(__g_pagingdata["default"].ToString()) || (__g_emailaccountscount == 1)))) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                (long)58968,
                                (long)17,
                                true});
                    __w.Write("checked=\"checked\"");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                (long)58985,
                                (long)5,
                                false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)58990,
                            (long)185,
                            true});
                // This disabled checkbox is only shown to the user and is always checked. Its cell
                // uses cursor: default and no label, so clicking it changes nothing.
                __w.Write("/><input type=\"checkbox\" disabled=\"disabled\" checked=\"checked\"/></td>\r\n " +
                        "                               <td style=\"cursor: default;\">Is default " +
                        "account</td>\r\n                            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59175,
                            (long)43,
                            false});
            }
            else {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59218,
                            (long)117,
                            true});
                // In this branch defaulte is an ordinary checkbox, so the form posts defaulte=on
                // only when the box is ticked.
                __w.Write("\r\n                                <td><input type=\"checkbox\" style=\"marg" +
                        "in-left: 1px;\" id=\"defaulte\" name=\"defaulte\" ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59335,
                            (long)66,
                            false});
                if (((bool)(bool.Parse(__g_pagingdata["default"].ToString()) || (__g_emailaccountscount == 1)))) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                (long)59401,
                                (long)17,
                                true});
                    __w.Write("checked=\"checked\"");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                (long)59418,
                                (long)5,
                                false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59423,
                            (long)128,
                            true});
                // The label's for="defaulte" lets a click on the text toggle the checkbox in this
                // branch.
                __w.Write("/></td>\r\n                                <td><label for=\"defaulte\">Is de" +
                        "fault account</label></td>\r\n                            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59551,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)59558,
                        (long)405,
                        true});
            this.WriteUTF8ResourceString(__w, 53869, 405, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)59963,
                        (long)35,
                        false});
            // The (bool) cast unboxes the column, which only works when the stored value is a
            // boxed bool. DBNull or an integer throws InvalidCastException here and at 571 and
            // 628. The row uses three conversions: bool.Parse for "default", unboxing for the
            // no-mail flags, and string comparison for the authentication flags. Changing a
            // column's type affects each of them differently.
            if (((bool)(__g_pagingdata["noincoming"]))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)59998,
                            (long)17,
                            true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)60015,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60021,
                        (long)176,
                        true});
            // Closes the noincomingmail checkbox and opens the style attribute of the warning
            // table. The condition below may insert display: none before the padding rule written
            // at 598.
            __w.Write("/></td>\r\n                <td><label for=\"noincomingmail\">No incoming mail" +
                    "server</label></td>\r\n            </tr>\r\n        </table>\r\n        <table id" +
                    "=\"noincomingmailmsg\" style=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60197,
                        (long)36,
                        false});
            // The warning table is hidden unless noincoming is true. Together with 628, exactly
            // one of the warning and the incoming settings div is visible when the page loads.
            if ((((bool)(__g_pagingdata["noincoming"])) == false)) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)60233,
                            (long)14,
                            true});
                __w.Write("display: none;");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)60247,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60253,
                        (long)114,
                        true});
            __w.Write(" padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\r\n            <tr" +
                    ">\r\n                <td><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60367,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60392,
                        (long)213,
                        true});
            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\r\n                <td>Mai" +
                    "ls to this E-mail account won\'t be processed.</td>\r\n            </tr>\r\n     " +
                    "   </table>\r\n        <br/>\r\n        <div id=\"incomingmaildata\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60605,
                        (long)35,
                        false});
            // Hides the incoming settings when noincoming is true, the reverse of the warning
            // table at 571.
            if (((bool)(__g_pagingdata["noincoming"]))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)60640,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)60662,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60668,
                        (long)82,
                        true});
            // Starts the standardconfigparent button. Its image path and the provider list that
            // follows come from resource blocks and PathPrefix writes.
            __w.Write(">\r\n            <a href=\"#\" id=\"standardconfigparent\" class=\"btn\"><img alt=\"\"" +
                    " src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60750,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)60775,
                        (long)268,
                        true});
            this.WriteUTF8ResourceString(__w, 54274, 268, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61043,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61068,
                        (long)351,
                        true});
            this.WriteUTF8ResourceString(__w, 54542, 351, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61419,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61444,
                        (long)451,
                        true});
            this.WriteUTF8ResourceString(__w, 54893, 451, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61895,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)61920,
                        (long)135,
                        true});
            // The provider list items carry fixed data-id values, and each icon path is prefixed
            // with PathPrefix like every other image.
            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</" +
                    "li>\r\n                        <li data-id=\"5\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62055,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62080,
                        (long)153,
                        true});
            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local" +
                    " Exchange (EWS)</li>\r\n                        <li data-id=\"2\"><img alt=\"\" sr" +
                    "c=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62233,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62258,
                        (long)148,
                        true});
            __w.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;O" +
                    "utlook.com</li>\r\n                        <li data-id=\"3\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62406,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62431,
                        (long)141,
                        true});
            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! M" +
                    "ail</li>\r\n                        <li data-id=\"4\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62572,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)62597,
                        (long)452,
                        true});
            // This resource block ends inside the protocol select, before the first option's
            // attributes, so the selected test below lands inside that <option> tag.
            this.WriteUTF8ResourceString(__w, 55344, 452, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63049,
                        (long)45,
                        false});
            // The column is compared as text, so a numeric value 1 matches "1". If the value
            // matches none of "1", "2" and "3", no option carries selected, and under HTML rules
            // the browser shows the first option.
            if ((__g_pagingdata["protocol"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63094,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63113,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63118,
                        (long)62,
                        true});
            // Closes the POP3 option and opens option value 2. Option 3's label comes from the
            // resource block at 913.
            __w.Write(">POP3</option>\r\n                            <option value=\"2\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63180,
                        (long)45,
                        false});
            if ((__g_pagingdata["protocol"].ToString() == "2")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63225,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63244,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63249,
                        (long)62,
                        true});
            __w.Write(">IMAP</option>\r\n                            <option value=\"3\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63311,
                        (long)45,
                        false});
            if ((__g_pagingdata["protocol"].ToString() == "3")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63356,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)63375,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63380,
                        (long)306,
                        true});
            this.WriteUTF8ResourceString(__w, 55796, 306, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63686,
                        (long)32,
                        false});
            // Fills the incoming server field. The port input started by the next literal is
            // marked "digits required" and gets its value from the serverport column at 941.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["incomingmailserver"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63718,
                        (long)145,
                        true});
            __w.Write("\" class=\"required\"/><input type=\"text\" id=\"serverport2\" name=\"serverport" +
                    "2\" class=\"digits required\" style=\"width: 60px; margin-left: 5px;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63863,
                        (long)24,
                        false});
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["serverport"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)63887,
                        (long)303,
                        true});
            this.WriteUTF8ResourceString(__w, 56102, 303, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64190,
                        (long)48,
                        false});
            // Preselects the incoming security option by matching sslincoming as text against "0",
            // "1" and "2". The label for option 2 comes from the resource block at 1059.
            if ((__g_pagingdata["sslincoming"].ToString() == "0")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64238,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64257,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64262,
                        (long)69,
                        true});
            __w.Write(">No security</option>\r\n                            <option value=\"1\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64331,
                        (long)48,
                        false});
            if ((__g_pagingdata["sslincoming"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64379,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64398,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64403,
                        (long)74,
                        true});
            __w.Write(">Explicit TLS/SSL</option>\r\n                            <option value=\"2\" " +
                    "");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64477,
                        (long)48,
                        false});
            if ((__g_pagingdata["sslincoming"].ToString() == "2")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64525,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64544,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64549,
                        (long)268,
                        true});
            this.WriteUTF8ResourceString(__w, 56405, 268, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64817,
                        (long)115,
                        false});
            // Accepts both "1" and "True" because the column's text form depends on its type: a
            // numeric column gives "1" and a bit column gives "True". Any other value, including
            // DBNull's "", counts as off.
            if (((__g_pagingdata["authenticationincoming"].ToString() == "1") 
                        || (__g_pagingdata["authenticationincoming"].ToString() == "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64932,
                            (long)17,
                            true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)64949,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)64956,
                        (long)416,
                        true});
            this.WriteUTF8ResourceString(__w, 56673, 416, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65372,
                        (long)30,
                        false});
            // Fills the incoming username field. When authentication is off, the input also gets
            // disabled, and disabled inputs are not posted under HTML rules.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["usernameincoming"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65402,
                        (long)2,
                        true});
            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65404,
                        (long)115,
                        false});
            // This test is the exact negation of the one at 1068, written by De Morgan's law. The
            // copies at 1179 and 1216 must stay in step with it, or the checkbox and the fields it
            // controls will disagree.
            if (((__g_pagingdata["authenticationincoming"].ToString() != "1") 
                        && (__g_pagingdata["authenticationincoming"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)65519,
                            (long)19,
                            true});
                __w.Write("disabled=\"disabled\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)65538,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65545,
                        (long)280,
                        true});
            this.WriteUTF8ResourceString(__w, 57089, 280, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65825,
                        (long)63,
                        false});
            // The stored password is never written into the page. A non-empty password shows as
            // "*****" and an empty one as "", and DBNull also gives "" through ToString.
            __w.Write(((__g_pagingdata["passwordincoming"].ToString() == "") 
                        ? "" : "*****"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65888,
                        (long)2,
                        true});
            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)65890,
                        (long)115,
                        false});
            if (((__g_pagingdata["authenticationincoming"].ToString() != "1") 
                        && (__g_pagingdata["authenticationincoming"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66005,
                            (long)19,
                            true});
                __w.Write("disabled=\"disabled\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66024,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66031,
                        (long)67,
                        true});
            __w.Write("/></td>\r\n                            <td class=\"frmerrorcontainer\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66098,
                        (long)115,
                        false});
            // Hides the error cell beside the credentials when authentication is off, using the
            // same test as the disabled attributes above.
            if (((__g_pagingdata["authenticationincoming"].ToString() != "1") 
                        && (__g_pagingdata["authenticationincoming"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66213,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66235,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66242,
                        (long)362,
                        true});
            this.WriteUTF8ResourceString(__w, 57369, 362, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66604,
                        (long)45,
                        false});
            // The inbox, archive and ignored folder rows are each hidden only when protocol is
            // "1", the POP3 option. They show for every other value, including ones the select
            // does not list.
            if ((__g_pagingdata["protocol"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66649,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)66671,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66676,
                        (long)229,
                        true});
            __w.Write(">\r\n                    <td><label>Inbox folders&nbsp;<br/>(separated with \'" +
                    ";\')</label></td>\r\n                    <td>\r\n                        <input " +
                    "type=\"text\" ID=\"inboxfolders2\" name=\"inboxfolders2\" style=\"width:240px\" v" +
                    "alue=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66905,
                        (long)27,
                        false});
            // Writes the stored folder list as it is. The label tells users to separate folders
            // with ';', but no splitting happens here.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["inboxfolders"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)66932,
                        (long)116,
                        true});
            // The extraimapconfig class groups the folder rows that the protocol "1" test hides.
            __w.Write("\" class=\"required\"/>\r\n                    </td>\r\n                </tr>" +
                    "\r\n                <tr class=\"extraimapconfig\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67048,
                        (long)45,
                        false});
            if ((__g_pagingdata["protocol"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)67093,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)67115,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67120,
                        (long)208,
                        true});
            __w.Write(">\r\n                    <td><label>Archive folder:&nbsp;</label></td>\r\n     " +
                    "               <td>\r\n                        <input type=\"text\" ID=\"arc" +
                    "hivefolder2\" name=\"archivefolder2\" style=\"width:240px\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67328,
                        (long)28,
                        false});
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["archivefolder"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67356,
                        (long)116,
                        true});
            __w.Write("\" class=\"required\"/>\r\n                    </td>\r\n                </t" +
                    "r>\r\n                <tr class=\"extraimapconfig\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67472,
                        (long)45,
                        false});
            if ((__g_pagingdata["protocol"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)67517,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)67539,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67544,
                        (long)208,
                        true});
            __w.Write(">\r\n                    <td><label>Ignored folder:&nbsp;</label></td>\r\n    " +
                    "                <td>\r\n                        <input type=\"text\" ID=\"igno" +
                    "redfolder2\" name=\"ignoredfolder2\" style=\"width:240px\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67752,
                        (long)26,
                        false});
            // The field named ignoredfolder2 is filled from the trashfolder column, so a change to
            // either name has to keep this pairing.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["trashfolder"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)67778,
                        (long)343,
                        true});
            this.WriteUTF8ResourceString(__w, 57731, 343, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68121,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68146,
                        (long)267,
                        true});
            this.WriteUTF8ResourceString(__w, 58074, 267, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68413,
                        (long)63,
                        false});
            __g_emailaddresses = __g_pagingdata["aliases"].ToString().Split(new char[] {
                        ';'});
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68476,
                        (long)108,
                        true});
            __w.Write("\r\n                           <li><input class=\"email\" type=\"text\" style=" +
                    "\"width: 260px; float: left;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68584,
                        (long)17,
                        false});
            // The first alias always gets an input without a remove link, so the list never
            // renders with zero inputs.
            __w.Write(HttpUtility.HtmlEncode(__g_emailaddresses[0]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68601,
                        (long)37,
                        true});
            __w.Write("\"/></li>\r\n                           ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)68638,
                        (long)77,
                        false});
            __g_i = 1;
            for (; (__g_i < __g_emailaddresses.Length); __g_i = (__g_i + 1)) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)68715,
                            (long)113,
                            true});
                __w.Write("\r\n                                <li><input class=\"email\" type=\"text\"" +
                        " style=\"width: 260px; float: left;\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)68828,
                            (long)17,
                            false});
                __w.Write(HttpUtility.HtmlEncode(__g_emailaddresses[__g_i]));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)68845,
                            (long)105,
                            true});
                // Only the entries after the first get the delalias link, so the first input can't
                // be removed through this markup.
                __w.Write("\"/><a href=\"#\" class=\"delalias\" style=\"float: left; margin-top: 3px; m" +
                        "argin-left: 5px;\"><img alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)68950,
                            (long)25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)68975,
                            (long)99,
                            true});
                __w.Write("images/minus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/></a></li>\r\n  " +
                        "                          ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)69074,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69081,
                        (long)204,
                        true});
            __w.Write("\r\n                        </ul>\r\n                        <br class=\"cle" +
                    "ar\"/>\r\n                    \r\n                        <textarea style=\"" +
                    "display: none;\" id=\"aliases\" name=\"aliases\" rows=\"5\" cols=\"45\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69285,
                        (long)22,
                        false});
            // The hidden aliases textarea receives the whole ';'-separated string, encoded as one
            // value, next to the per-alias inputs above. It is the only aliases field here that
            // carries a name, so it is what the form posts.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["aliases"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69307,
                        (long)379,
                        true});
            this.WriteUTF8ResourceString(__w, 58341, 379, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69686,
                        (long)35,
                        false});
            // Same unboxing rule as noincoming at 533: a nooutgoing value that is not a boxed bool
            // throws InvalidCastException here and at 1614 and 1671.
            if (((bool)(__g_pagingdata["nooutgoing"]))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)69721,
                            (long)17,
                            true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)69738,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69744,
                        (long)176,
                        true});
            __w.Write("/></td>\r\n                <td><label for=\"nooutgoingmail\">No outgoing mail" +
                    "server</label></td>\r\n            </tr>\r\n        </table>\r\n        <table id" +
                    "=\"nooutgoingmailmsg\" style=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69920,
                        (long)36,
                        false});
            // The warning table is hidden unless nooutgoing is true. Together with 1671, exactly
            // one of the warning and the outgoing settings div is visible.
            if ((((bool)(__g_pagingdata["nooutgoing"])) == false)) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)69956,
                            (long)14,
                            true});
                __w.Write("display: none;");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)69970,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)69976,
                        (long)114,
                        true});
            __w.Write(" padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\r\n            <tr" +
                    ">\r\n                <td><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70090,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70115,
                        (long)212,
                        true});
            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\r\n                <td>No" +
                    " mails will be sent from this E-mail account.</td>\r\n            </tr>\r\n      " +
                    "  </table>\r\n        <br/>\r\n        <div id=\"outgoingmaildata\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70327,
                        (long)35,
                        false});
            if (((bool)(__g_pagingdata["nooutgoing"]))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)70362,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)70384,
                            (long)6,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70390,
                        (long)83,
                        true});
            // The button id ends in "2" so that it differs from the incoming section's
            // standardconfigparent. HTML ids must be unique within a page.
            __w.Write(">\r\n            <a href=\"#\" id=\"standardconfigparent2\" class=\"btn\"><img alt=" +
                    "\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70473,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)70498,
                        (long)527,
                        true});
            this.WriteUTF8ResourceString(__w, 58720, 527, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71025,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71050,
                        (long)135,
                        true});
            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</" +
                    "li>\r\n                        <li data-id=\"5\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71185,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71210,
                        (long)153,
                        true});
            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local" +
                    " Exchange (EWS)</li>\r\n                        <li data-id=\"2\"><img alt=\"\" sr" +
                    "c=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71363,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71388,
                        (long)148,
                        true});
            __w.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;O" +
                    "utlook.com</li>\r\n                        <li data-id=\"3\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71536,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71561,
                        (long)141,
                        true});
            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! M" +
                    "ail</li>\r\n                        <li data-id=\"4\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71702,
                        (long)25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)71727,
                        (long)453,
                        true});
            this.WriteUTF8ResourceString(__w, 59247, 453, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72180,
                        (long)53,
                        false});
            // Matches protocoloutgoing as text against "1" and "2". Option 2's label comes from
            // the resource block at 1884, and any other value leaves the first option shown.
            if ((__g_pagingdata["protocoloutgoing"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)72233,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)72252,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72257,
                        (long)62,
                        true});
            __w.Write(">SMTP</option>\r\n                            <option value=\"2\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72319,
                        (long)53,
                        false});
            if ((__g_pagingdata["protocoloutgoing"].ToString() == "2")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)72372,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)72391,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72396,
                        (long)297,
                        true});
            this.WriteUTF8ResourceString(__w, 59700, 297, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72693,
                        (long)24,
                        false});
            // Writes the SMTPserver column into the outgoing server field. The index is the exact
            // column name, and it must keep matching the database column.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["SMTPserver"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72717,
                        (long)141,
                        true});
            __w.Write("\" class=\"required\"/><input type=\"text\" id=\"SMTPport2\" name=\"SMTPport2\" c" +
                    "lass=\"digits required\" style=\"width: 60px; margin-left: 5px;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72858,
                        (long)22,
                        false});
            // Fills the SMTPport2 input, which is marked "digits required" like the incoming port
            // at 941.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["SMTPport"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)72880,
                        (long)335,
                        true});
            this.WriteUTF8ResourceString(__w, 59997, 335, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73215,
                        (long)48,
                        false});
            // Same three-way selection as sslincoming at 959, applied to the outgoing security
            // setting.
            if ((__g_pagingdata["ssloutgoing"].ToString() == "0")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73263,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73282,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73287,
                        (long)69,
                        true});
            __w.Write(">No security</option>\r\n                            <option value=\"1\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73356,
                        (long)48,
                        false});
            if ((__g_pagingdata["ssloutgoing"].ToString() == "1")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73404,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73423,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73428,
                        (long)74,
                        true});
            __w.Write(">Explicit TLS/SSL</option>\r\n                            <option value=\"2\" " +
                    "");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73502,
                        (long)48,
                        false});
            if ((__g_pagingdata["ssloutgoing"].ToString() == "2")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73550,
                            (long)19,
                            true});
                __w.Write("selected=\"selected\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73569,
                            (long)5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73574,
                        (long)268,
                        true});
            this.WriteUTF8ResourceString(__w, 60332, 268, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73842,
                        (long)115,
                        false});
            // Same "1" or "True" rule as the incoming flag at 1068. The negated copies at 2094,
            // 2150 and 2187 must stay in step with it.
            if (((__g_pagingdata["authenticationoutgoing"].ToString() == "1") 
                        || (__g_pagingdata["authenticationoutgoing"].ToString() == "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73957,
                            (long)17,
                            true});
                __w.Write("checked=\"checked\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)73974,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)73981,
                        (long)416,
                        true});
            this.WriteUTF8ResourceString(__w, 60600, 416, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74397,
                        (long)30,
                        false});
            // The outgoing username input gets disabled when outgoing authentication is off, so it
            // is not posted.
            __w.Write(HttpUtility.HtmlEncode(__g_pagingdata["usernameoutgoing"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74427,
                        (long)2,
                        true});
            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74429,
                        (long)115,
                        false});
            if (((__g_pagingdata["authenticationoutgoing"].ToString() != "1") 
                        && (__g_pagingdata["authenticationoutgoing"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)74544,
                            (long)19,
                            true});
                __w.Write("disabled=\"disabled\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)74563,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74570,
                        (long)280,
                        true});
            this.WriteUTF8ResourceString(__w, 61016, 280, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74850,
                        (long)63,
                        false});
            // Same masking as the incoming password at 1160: only "*****" or "" is written, never
            // the stored value.
            __w.Write(((__g_pagingdata["passwordoutgoing"].ToString() == "") 
                        ? "" : "*****"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74913,
                        (long)2,
                        true});
            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)74915,
                        (long)115,
                        false});
            if (((__g_pagingdata["authenticationoutgoing"].ToString() != "1") 
                        && (__g_pagingdata["authenticationoutgoing"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)75030,
                            (long)19,
                            true});
                __w.Write("disabled=\"disabled\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)75049,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)75056,
                        (long)67,
                        true});
            __w.Write("/></td>\r\n                            <td class=\"frmerrorcontainer\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)75123,
                        (long)115,
                        false});
            if (((__g_pagingdata["authenticationoutgoing"].ToString() != "1") 
                        && (__g_pagingdata["authenticationoutgoing"].ToString() != "True"))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)75238,
                            (long)22,
                            true});
                __w.Write("style=\"display: none;\"");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            (long)75260,
                            (long)7,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)75267,
                        (long)377,
                        true});
            this.WriteUTF8ResourceString(__w, 61296, 377, true);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)77695,
                        (long)63,
                        true});
            // Writes the teams hidden input with no value attribute, so it is empty when the page
            // loads.
            __w.Write("\r\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>  \r\n   ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The method ends with a Begin call and no End after it, so that tracing span is still
            // open when the method returns.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        (long)77758,
                        (long)7,
                        false});
        }
    }
}
