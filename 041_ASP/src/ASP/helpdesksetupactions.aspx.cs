/*
 * Renders parts of a helpdesk setup page as HTML: a form with time zone and culture drop-downs, a
 * seven-row schedule of start and end controls and a Default checkbox; a form for naming an event
 * with a color; and a list of asset relation types not yet chosen for display. Builder methods
 * create each form, set its id, POST method, multipart encoding and CSS class, and then either add
 * fixed markup as a child control or attach a render method that writes the markup itself. Render
 * methods write straight to the HtmlTextWriter they receive and read the form's child controls by
 * index from the container passed with it, so child order must match those indexes. Two of the
 * render paths query the database through GARTATRO.DB while rendering, so their output reflects
 * table contents at request time. Each written segment is bracketed by page-inspector tracing
 * calls that pair Begin with End.
 */
using System;
using System.Data;
using System.Web;

namespace ASP {
    
    
    public partial class configuration_helpdesksetup_helpdesksetupactions_aspx : global::configuration_HelpdeskSetup_HelpdeskSetupActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the body of the setup form to __w. parameterContainer is the form whose child
        /// controls fill the schedule cells. It reads every system time zone and every specific
        /// culture and sorts the cultures. It then emits a time zone select, a culture select, a
        /// seven-row schedule table built from child controls 0 through 20 in groups of three, and
        /// a Default checkbox. Nothing is cached, so the culture sort and the database count rerun
        /// on every render.
        /// </summary>
        private void __RenderForm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Tracing calls alternate End then Begin around each output segment. This method opens
            // with an End and finishes with a Begin, so its first and last spans pair with calls
            // made around the method. Keep that alternation intact when adding or removing output
            // segments, or the spans will no longer match.
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 98 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
 
// The last flag is true on spans that wrap fixed markup and false on spans that wrap code, as seen
// throughout this method. The other arguments are passed through unchanged.
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                10535, 
                10, 
                true});
            // Only whitespace is written here, separating earlier output from the settings table
            // below.
            __w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 99 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                10545, 
                660, 
                false});
            
            #line 99 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
 
                // The time zones are written in the order this call returns them; unlike the
                // cultures, they are not reordered anywhere in this method.
                var tzcollection = System.TimeZoneInfo.GetSystemTimeZones();
                // Only specific cultures are requested because RegionInfo is built from each culture
                // name below, and a neutral culture has no region to build it from.
                var cultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
                // Bubble sort by each culture's region native name. The outer loop makes one pass
                // per culture, and the inner loop swaps neighbours whenever the left name compares
                // greater. After pass k the k greatest names sit at the end. With names B, A, C,
                // the first pass swaps B and A to give A, B, C, and later passes make no swaps. An
                // empty or one-element array never enters the swap.
                for (int i = 0; i < cultures.Length; i++)
                {
                    // The bound Length - 1 keeps j + 1 inside the array. The bound does not shrink
                    // between passes, so later passes compare the already-placed tail again
                    // without changing it.
                    for (int j = 0; j < cultures.Length - 1; j++)
                    {
                        // string.CompareTo compares with the current culture's rules, so the
                        // resulting order can differ between servers with different locales. Two
                        // RegionInfo objects are built per comparison, about 2n² over the whole
                        // sort for n cultures. Equal names compare as 0 and are not swapped, so
                        // ties keep their earlier relative order.
                        if (new System.Globalization.RegionInfo(cultures[j].Name).NativeName.CompareTo(new System.Globalization.RegionInfo(cultures[j + 1].Name).NativeName) > 0) //Check Alphabets
                        {
                            // Swaps through the temporary c; writing cultures[j + 1] before saving
                            // it would lose that element.
                            var c = cultures[j + 1];
                            cultures[j + 1] = cultures[j];
                            cultures[j] = c;
                        }
                    }
                }
            
            #line default
            #line hidden
            
            #line 123 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 123 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11205, 
                444, 
                true});
            // Opens the settings table and the time zone select. The select starts with an empty
            // option, so a submission with no zone picked posts an empty timezone value.
            __w.Write(@"
    <table style=""font-family:Arial, Helvetica, sans-serif;font-size:12px; width:450px;"">
        <tr>
            <td>Time Zone:</td>
            <td>
                <select id=""timezone"" name=""timezone"">
                    <option value=""""></option>
");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 131 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11649, 
                75, 
                false});
            
            #line 131 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                          // Each zone becomes one option whose value and visible label are both
                          // its DisplayName. The server therefore receives the display text, not
                          // the zone's Id, and any code that reads the posted value must match on
                          // display names.
                          foreach (TimeZoneInfo tz in tzcollection) {
                            
            #line default
            #line hidden
            
            #line 134 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 134 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11724, 
                45, 
                true});
            // Opens an option tag; the value attribute is completed by the encoded DisplayName
            // written next.
            __w.Write("\r\n                            <option value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11769, 
                23, 
                false});
            #line 134 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                              // HtmlEncode turns quotes, ampersands and angle
                                              // brackets in the display name into entities, so
                                              // they cannot end the attribute value early or be
                                              // read as markup.
                                              __w.Write(HttpUtility.HtmlEncode(tz.DisplayName));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11792, 
                2, 
                true});
// Closes the value attribute and the opening tag. The same encoded display name is then written a
// second time as the option's text.
__w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11794, 
                23, 
                false});
            #line 134 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                            __w.Write(HttpUtility.HtmlEncode(tz.DisplayName));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11817, 
                35, 
                true});
// Closes the option; the loop's closing brace follows, so this sequence repeats once per time
// zone.
__w.Write("</option>\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 135 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11852, 
                7, 
                false});
            
            #line 135 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                          }
                        
            #line default
            #line hidden
            
            #line 136 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 136 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                11859, 
                297, 
                true});
            // Ends the time zone select and row, then opens the culture select. Like the time zone
            // select, it starts with an empty option, so an unpicked culture posts an empty value.
            __w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>Culture:</td>\r\n            <td>\r\n                <select id=\"culture\" name=\"culture\">\r\n                    <option value=\"\"></option>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 144 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12156, 
                77, 
                false});
            
            #line 144 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                          // Walks the sorted array, so options appear in region-name order. Each
                          // option's value is the culture's LCID as a number, and its label is the
                          // region's native name, a dash, and the culture's native name cut at the
                          // first '('.
                          foreach (System.Globalization.CultureInfo ci in cultures) {
                            
            #line default
            #line hidden
            
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12233, 
                45, 
                true});
            __w.Write("\r\n                            <option value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12278, 
                19, 
                false});
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                              // LCID is an int and goes through HtmlEncode's
                                              // object overload, which converts it to its string
                                              // form before encoding, so the posted value is the
                                              // decimal LCID.
                                              __w.Write(HttpUtility.HtmlEncode(ci.LCID));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12297, 
                2, 
                true});
__w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12299, 
                45, 
                false});
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                   // The label has the form "region - language".
                                                                   // RegionInfo needs a specific culture's name, which
                                                                   // is why the list above is restricted to specific
                                                                   // cultures.
                                                                   __w.Write(HttpUtility.HtmlEncode(new System.Globalization.RegionInfo(ci.Name).NativeName));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12344, 
                3, 
                true});
// Separator between the region part and the language part of the label.
__w.Write(" - ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12347, 
                39, 
                false});
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                                                                                     // Split on '(' keeps only the text before the first
                                                                                                                                     // parenthesis. A native name such as "français
                                                                                                                                     // (France)" becomes "français " with its trailing
                                                                                                                                     // space. A name without '(' is kept whole, because
                                                                                                                                     // Split then returns the full string as element 0.
                                                                                                                                     __w.Write(HttpUtility.HtmlEncode(ci.NativeName.Split(new char[] { '(' })[0]));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12386, 
                35, 
                true});
__w.Write("</option>\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 148 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12421, 
                7, 
                false});
            
            #line 148 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                          }
                        
            #line default
            #line hidden
            
            #line 149 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 149 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                12428, 
                788, 
                true});
            // Closes the culture select and the settings table, including a note that these two
            // settings only apply to newly added agents. It then opens the schedule table with
            // Day, Start, a blank column and End headers, and begins the first row's day cell.
            __w.Write(@"
                </select>
            </td>
        </tr>
        <tr>
            <td style=""font-size:small;"">&nbsp;</td>
            <td style=""font-size:small;"">
                Time Zone and Culture settings will only affect newly added agents
            </td>
        </tr>
    </table>
    <br />
    <table>
        <tr>
            <th>Day</th>
            <th>Start</th>
            <th></th>
            <th>End</th>
        </tr>       
        <tr>
            <td class=""scheduleDay"">
                ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Child controls of parameterContainer are rendered by position. Row k uses index 3k
            // for the day cell, 3k + 1 for the start cell and 3k + 2 for the end cell, so row 0
            // uses 0, 1, 2 and row 6 uses 18, 19, 20. Reordering, adding or removing children
            // shifts every later cell. A form with fewer than 21 children throws
            // ArgumentOutOfRangeException at the first missing index.
            parameterContainer.Controls[0].RenderControl(__w);
            #line 166 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                13271, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Start cell of the first row, index 1.
            parameterContainer.Controls[1].RenderControl(__w);
            #line 169 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                13439, 
                96, 
                true});
            // The fixed "to" cell fills the header's blank column between Start and End, then the
            // end cell opens.
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // End cell of the first row, index 2. The markup after it closes this row and opens
            // the next row's day cell.
            parameterContainer.Controls[2].RenderControl(__w);
            #line 173 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                13638, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Second row, day cell at index 3; the following rows keep the same stride of three.
            parameterContainer.Controls[3].RenderControl(__w);
            #line 178 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                13818, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 181 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 182 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                13986, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 185 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 186 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                14185, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Third row begins with its day cell at index 6, followed by start at 7 and end at 8.
            parameterContainer.Controls[6].RenderControl(__w);
            #line 191 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                14367, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 194 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 195 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                14535, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 198 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[8].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 199 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                14734, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Fourth row begins at index 9, with start and end at 10 and 11.
            parameterContainer.Controls[9].RenderControl(__w);
            #line 204 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                14915, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 207 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[10].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 208 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                15083, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 211 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[11].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 212 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                15282, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Fifth row begins at index 12, with start and end at 13 and 14.
            parameterContainer.Controls[12].RenderControl(__w);
            #line 217 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                15461, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 220 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[13].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 221 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                15629, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 224 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[14].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 225 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                15828, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Sixth row begins at index 15, with start and end at 16 and 17.
            parameterContainer.Controls[15].RenderControl(__w);
            #line 230 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16009, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 233 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[16].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 234 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16177, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 237 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[17].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 238 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16376, 
                124, 
                true});
            __w.Write(@"
                </td>
            </tr>
            <tr>
                <td class=""scheduleDay"">
                    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Seventh and last row begins at index 18, with start at 19.
            parameterContainer.Controls[18].RenderControl(__w);
            #line 243 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16555, 
                67, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>\r\n                    ");
            
            #line 246 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            parameterContainer.Controls[19].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 247 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16723, 
                96, 
                true});
            __w.Write("\r\n                </td>\r\n                <td>to</td>\r\n                <td>\r\n                    ");
            
            #line 250 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Index 20 is the last child read; after it the schedule table closes, so any children
            // beyond index 20 are never rendered by this method.
            parameterContainer.Controls[20].RenderControl(__w);
            
            #line default
            #line hidden
            
            #line 251 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                16922, 
                174, 
                true});
            // Closes the schedule table and starts the Default checkbox tag, leaving it open so a
            // checked attribute can be inserted before its id.
            __w.Write(@"
                </td>
            </tr>
        </table>

        <table cellspacing=""3"" cellpadding=""3"">
            <tr>
                <td><input type=""checkbox"" ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                17096, 
                85, 
                false});
            
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                            // Counts the rows of htblzones with
                                                            // GARTATRO.DB.ExecuteScalar and compares the
                                                            // result's string form with "0". Only an exact "0"
                                                            // writes checked, so the box starts ticked when that
                                                            // table has no rows and unticked otherwise. The
                                                            // query runs on every render of this form.
                                                            if (GARTATRO.DB.ExecuteScalar("SELECT COUNT(zoneid) FROM htblzones").ToString() == "0") {
            
            #line default
            #line hidden
            
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                17181, 
                17, 
                true});
// The fixed text before this ends with a space and the text after starts with one, which keeps the
// attribute separated from its neighbours whether or not it is written.
__w.Write("checked=\"checked\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                17198, 
                7, 
                false});
            
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                                                                                                       } 
                                                         
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line default
            #line hidden
            
            #line 256 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                17205, 
                141, 
                true});
            // Completes the checkbox with its id and name and adds its label. Under standard HTML
            // form rules, the default field is posted only when the box is checked.
            __w.Write(@" id=""default"" name=""default""/></td>
                <td><label for=""default"">Default</label></td>
            </tr>
        </table>
    ");
            
            #line default
            #line hidden
            
            #line 260 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 260 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                17346, 
                7, 
                false});
            
            #line 260 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                          
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Builds the fixed markup of the add-schedule-type form as one LiteralControl: a name
        /// input with class required, a 50-pixel color swatch input, an agentavailable checkbox and
        /// a hidden color field starting at #000000. The swatch input has no name attribute, so the
        /// browser does not post it; the submitted color comes only from the hidden color field.
        /// The literal contains no server values, so it is identical on every request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;
            __ctrl = new System.Web.UI.LiteralControl(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;f" +
                    "ont-size:12px\">\r\n        <tr>\r\n            <td>Name:</td>\r\n            <t" +
                    "d><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\r\n        </" +
                    "tr>\r\n        <tr>\r\n            <td>Color:</td>\r\n            <td><input type" +
                    "=\"text\" id=\"colorSelect1\" style=\"background-color: #000000; color: #000000; w" +
                    "idth: 50px; cursor: pointer;\"/></td>\r\n        </tr>\r\n        <tr>\r\n           " +
                    " <td></td>\r\n            <td>\r\n                <table>\r\n                  " +
                    "  <tr>\r\n                        <td><input type=\"checkbox\" name=\"agentavaila" +
                    "ble\" id=\"agentavailable\" /></td>\r\n                        <td><label for=\"ag" +
                    "entavailable\">&nbsp;Participating agents are available during event</label></td>" +
                    "\r\n                    </tr>\r\n                </table>\r\n            </td>\r" +
                    "\n        </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"color\" name=\"color\" " +
                    "value=\"#000000\"/>\r\n");
            
            #line 226 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// Attaches trace data to the literal before it is returned. The flag is true, matching the spans
// that carry fixed markup.
__PageInspector_SetTraceData(new object[] {
                    __ctrl, 
                    "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                    18540, 
                    936, 
                    true});
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the add-schedule-type form and stores it in the frmaddscheduletype field. It
        /// sets the form's id, POST method, multipart/form-data encoding and frmConfigPopup class,
        /// then adds the literal from __BuildControl__control2 as its one child. No render delegate
        /// is set, so the form renders that child through the normal control tree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddscheduletype() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            #line default
            #line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// The field is assigned right after construction, so any page code reading frmaddscheduletype sees
// this same instance once the builder has run.
frmaddscheduletype = ((System.Web.UI.HtmlControls.HtmlForm)(__ctrl));

#line default
#line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.ID = "frmaddscheduletype";

#line default
#line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.Method = "post";

#line default
#line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// With multipart/form-data the browser sends each field as its own part. ASP.NET still exposes
// these fields through Request.Form, so posted values are read the same way as with URL-encoded
// forms.
__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden
            System.Web.UI.LiteralControl __ctrl1;
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// The literal is built first and then passed to IParserAccessor.AddParsedSubObject, which makes it
// the form's child control.
__ctrl1 = this.__BuildControl__control2();

#line default
#line hidden
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
#line 85 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__parser.AddParsedSubObject(__ctrl1);

#line default
#line hidden
            
            #line 216 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// Trace data is attached after the child is added, just before the finished form is returned to
// the caller.
__PageInspector_SetTraceData(new object[] {
                    __ctrl, 
                    "/configuration/HelpdeskSetup/helpdesksetupactions.aspx", 
                    18428, 
                    1055, 
                    false});
            return __ctrl;
        }
        
        /// <summary>
        /// Creates the add-shown-relation form and stores it in addshownrelationfrm. It applies the
        /// same id, POST, multipart and frmConfigPopup settings as the other forms and hands its
        /// rendering to __Renderaddshownrelationfrm instead of adding child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdshownrelationfrm() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            #line default
            #line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
addshownrelationfrm = ((System.Web.UI.HtmlControls.HtmlForm)(__ctrl));

#line default
#line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.ID = "addshownrelationfrm";

#line default
#line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.Method = "post";

#line default
#line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden
#line 236 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden
            
            #line 267 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// Once a render method delegate is set, the form calls __Renderaddshownrelationfrm for its inner
// content, passing the writer and the form itself. The form has no children, so everything inside
// it comes from that method.
__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddshownrelationfrm));

            
            #line default
            #line hidden
            
            #line 279 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_SetTraceData(new object[] {
                    __ctrl, 
                    "/configuration/HelpdeskSetup/helpdesksetupactions.aspx", 
                    22886, 
                    113, 
                    false});
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the relation picker. It queries asset relation types not yet listed in
        /// htblshownclientrelations and writes one li per row with the type id, an icon and the
        /// name. When no rows remain it shows a message instead, and it always ends with an empty
        /// hidden showthese field. The query runs at render time, so the list reflects the tables
        /// as they stand on each request.
        /// </summary>
        private void __Renderaddshownrelationfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 141 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
 
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                22999, 
                7, 
                true});
            __w.Write(" \r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 142 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23006, 
                261, 
                false});
            
            #line 142 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                  // DISTINCT removes repeated (RelationTypeID, icon, Name) rows, and the NOT IN
                  // subquery drops every type whose id already appears in
                  // htblshownclientrelations. The icon column is aliased so it can be read as
                  // r["icon"] below. Renaming that alias or the other selected columns makes those
                  // DataRow lookups throw ArgumentException.
                  DataTable rType = GARTATRO.DB.ExecuteDataset("SELECT distinct RelationTypeID, RelationTypeIcon16 AS icon, Name FROM tsysAssetRelationTypes" +
                                        "\r\n                                        WHERE (RelationTypeID NOT IN (SELECT RelationTypeID F" +
                                        "ROM htblshownclientrelations))");

            
            #line default
            #line hidden
            
            #line 144 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 144 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23267, 
                89, 
                true});
            // Writes a Select all paragraph and opens the shownrelationsul list. Both carry ids
            // only; this markup attaches no handlers to them.
            __w.Write(@"
    <p id=""selectallrelations"">Select all</p>
    <ul id=""shownrelationsul"">
        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23356, 
                47, 
                false});
            
            #line 147 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
         // One list item per returned row, in the order the query yields them. The query has no
         // ORDER BY, so SQL does not guarantee that order.
         foreach (DataRow r in rType.Rows) {
            
            #line default
            #line hidden
            
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23403, 
                26, 
                true});
            __w.Write("\r\n           <li data-id=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23429, 
                27, 
                false});
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                          // The relation type id goes into the data-id attribute,
                                          // encoded through HtmlEncode's object overload, so each
                                          // item carries the id of the type it shows.
                                          __w.Write(HttpUtility.HtmlEncode(r["RelationTypeID"]));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23456, 
                19, 
                true});
__w.Write("\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23475, 
                25, 
                false});
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                      // The image source joins PathPrefix's result,
                                                                      // "images/" and the encoded icon value. For example,
                                                                      // a prefix "../" and icon "a.png" give the src
                                                                      // ../images/a.png.
                                                                      __w.Write(GARTATRO.General.PathPrefix());
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23500, 
                7, 
                true});
__w.Write("images/");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23507, 
                17, 
                false});
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                                                              __w.Write(HttpUtility.HtmlEncode(r["icon"]));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23524, 
                50, 
                true});
// Sets the icon to 16 by 16 pixels and separates it from the encoded name with a non-breaking
// space.
__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23574, 
                16, 
                false});
            #line 151 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                                                                                                                                                                                          __w.Write(HttpUtility.HtmlEncode(r["Name"]));
            
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23590, 
                19, 
                true});
__w.Write("</li>    \r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 152 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23609, 
                7, 
                false});
            
            #line 152 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
        }
            
            #line default
            #line hidden
            
            #line 153 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 153 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23616, 
                17, 
                true});
            __w.Write("\r\n    </ul>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 155 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23633, 
                35, 
                false});
            
            #line 155 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
     // Checked after the list has been written, so an empty result produces an empty ul followed
     // by the message. A single row is enough to suppress the message.
     if (rType.Rows.Count == 0) { 
            
            #line default
            #line hidden
            
            #line 159 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 159 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23668, 
                60, 
                true});
            __w.Write("\r\n        <p>All relations have been added.</p>       \r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 160 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23728, 
                7, 
                false});
            
            #line 160 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
     }
            
            #line default
            #line hidden
            
            #line 161 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 161 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23735, 
                62, 
                true});
            // The hidden showthese field is written with no value in every case, so the form posts
            // it empty unless something fills it before submission.
            __w.Write("\r\n    <input type=\"hidden\" id=\"showthese\" name=\"showthese\"/>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            #line 163 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__PageInspector_BeginRenderTracing(new object[] {
                __w, 
                "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx", 
                23797, 
                7, 
                false});
            
            #line 163 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
                  
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Creates Form3 and stores it in the Form3 field. It applies the same id, POST, multipart
        /// and frmConfigPopup settings as the other forms and delegates its inner markup to
        /// __RenderForm3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            #line default
            #line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
Form3 = ((System.Web.UI.HtmlControls.HtmlForm)(__ctrl));

#line default
#line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.ID = "Form3";

#line default
#line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.Method = "post";

#line default
#line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden
#line 283 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden
            
            #line 286 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// As with the relation form, the delegate replaces child rendering, so Form3's contents come
// entirely from __RenderForm3, which receives the writer and this form.
__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm3));
            
            #line default
            #line hidden
            
            #line 359 "/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx"
// Trace data is attached last, after the delegate is set, and the form is then returned.
__PageInspector_SetTraceData(new object[] {
                    __ctrl, 
                    "/configuration/HelpdeskSetup/helpdesksetupactions.aspx", 
                    24089, 
                    99, 
                    false});
            return __ctrl;
        }
    }
}
