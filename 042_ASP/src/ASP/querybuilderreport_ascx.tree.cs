/*
 * Builds this user control's child controls and renders them inside a fixed HTML layout.
 * FrameworkInitialize calls __BuildControlTree, which creates each control through a builder
 * method, stores it in the inherited field and adds it to the Controls collection in a fixed
 * order. It then installs __Render__control1, which writes the children by collection index
 * between literal markup, so the build order and the render indices must stay in step. The query
 * builder's Init, SqlError and SQLUpdated events and the three buttons' Click events go to
 * handlers of the QueryBuilderReport base class.
 */
#pragma warning disable 1591
// The generated class of ~/QueryBuilderReport.ascx (042 QueryBuilderReport.ascx), which the precompiled site lost and the
// report editor (~/editreport.aspx, 016) places as QueryBuilder1: written in the generated style from the markup, with
// the query builder's controls (stubs/ActiveQueryBuilder), the Save, Execute and Save As buttons and the control's render.

namespace ASP {
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class querybuilderreport_ascx : global::QueryBuilderReport {
        
        /// <summary>
        /// Shared by every instance of this class and set on the first construction; nothing else
        /// is gated by it here, so it carries no one-time work.
        /// </summary>
        private static bool @__initialized;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public querybuilderreport_ascx() {
            // The framework resolves this control's relative paths and its template against this
            // value.
            this.AppRelativeVirtualPath = "~/QueryBuilderReport.ascx";
            if ((global::ASP.querybuilderreport_ascx.@__initialized == false)) {
                global::ASP.querybuilderreport_ascx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Becomes Controls[0], so it renders first, ahead of the script manager.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControldBobjName() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.dBobjName = @__ctrl;
            @__ctrl.ID = "dBobjName";
            return @__ctrl;
        }
        
        /// <summary>
        /// As Controls[1] it renders before the script block and before any control that depends on
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new global::System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl @__BuildControlQueryBuilderControl1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.QueryBuilderControl();
            this.QueryBuilderControl1 = @__ctrl;
            // The stylesheet skin is applied before the properties below are set, so the values
            // assigned afterwards win over the skin's.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "QueryBuilderControl1";
            @__ctrl.Language = "en";
            @__ctrl.MultipleQueriesPerSession = true;
            @__ctrl.QueryBuilder.QueryStructureTreeOptions.TreeVisible = true;
            // The handlers are attached before the control is added to the tree, so
            // QueryBuilderControl1_Init runs when the control itself initializes.
            @__ctrl.Init += new System.EventHandler(this.QueryBuilderControl1_Init);
            @__ctrl.SqlError += new global::ActiveDatabaseSoftware.ActiveQueryBuilder.SqlErrorEventHandler(this.queryBuilder1_SqlError);
            @__ctrl.SQLUpdated += new System.EventHandler(this.QueryBuilderControl1_OnSQLUpdated);
            return @__ctrl;
        }
        
        /// <summary>
        /// The builders from here to statbar differ only in their type and ID: each applies the
        /// page's stylesheet skin and stores the control in the inherited field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar @__BuildControlSubQueryNavigationBar1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SubQueryNavigationBar();
            this.SubQueryNavigationBar1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SubQueryNavigationBar1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas @__BuildControlCanvas1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Canvas();
            this.Canvas1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Canvas1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid @__BuildControlGrid1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.Grid();
            this.Grid1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Grid1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar @__BuildControlstatbar() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.StatusBar();
            this.statbar = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "statbar";
            return @__ctrl;
        }
        
        /// <summary>
        /// The panel is built with no children of its own; its only setting beyond the ID is the
        /// trigger below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.UpdatePanel @__BuildControlUpdatePanel1() {
            global::System.Web.UI.UpdatePanel @__ctrl;
            @__ctrl = new global::System.Web.UI.UpdatePanel();
            this.UpdatePanel1 = @__ctrl;
            @__ctrl.ID = "UpdatePanel1";
            // The trigger names the button by its ID string, so renaming the Save button's ID
            // breaks this link without any build error.
            global::System.Web.UI.AsyncPostBackTrigger @__ctrl1 = new global::System.Web.UI.AsyncPostBackTrigger();
            @__ctrl1.ControlID = "Save";
            @__ctrl1.EventName = "Click";
            @__ctrl.Triggers.Add(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shared by Save, Execute and Save As. Unlike the other builders it stores no field, so
        /// __BuildControlTree assigns the returned button itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlButton(string id, string text, System.EventHandler click) {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = id;
            @__ctrl.Text = text;
            @__ctrl.Click += click;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor @__BuildControlSQLEditor1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.SqlEditor();
            this.SQLEditor1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "SQLEditor1";
            // Unit with UnitType.Percentage at 100 renders as width:100%, so the editor fills its
            // container.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, global::System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree @__BuildControlObjectTree1() {
            global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree @__ctrl;
            @__ctrl = new global::ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control.ObjectTree();
            this.ObjectTree1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ObjectTree1";
            // These paging, grouping and sorting values are passed to the library as they stand.
            @__ctrl.ItemsPerPage = 999;
            @__ctrl.GroupingType = 2;
            @__ctrl.PreloadedPagesCount = 900;
            @__ctrl.SortingType = 0;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(querybuilderreport_ascx @__ctrl) {
            // AddParsedSubObject appends to Controls, so each call below fixes an index that
            // __Render__control1 relies on, from dBobjName at 0 to ObjectTree1 at 12.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControldBobjName());
            @__parser.AddParsedSubObject(this.@__BuildControlScriptManager1());
            @__parser.AddParsedSubObject(this.@__BuildControlQueryBuilderControl1());
            @__parser.AddParsedSubObject(this.@__BuildControlSubQueryNavigationBar1());
            @__parser.AddParsedSubObject(this.@__BuildControlCanvas1());
            @__parser.AddParsedSubObject(this.@__BuildControlGrid1());
            @__parser.AddParsedSubObject(this.@__BuildControlstatbar());
            @__parser.AddParsedSubObject(this.@__BuildControlUpdatePanel1());
            // The field is assigned before the button is added, so the base class can reach Save
            // during later events.
            this.Save = this.@__BuildControlButton("Save", "Save", new System.EventHandler(this.SaveQuery));
            @__parser.AddParsedSubObject(this.Save);
            this.Execute = this.@__BuildControlButton("Execute", "Execute", new System.EventHandler(this.ExecuteQuery));
            @__parser.AddParsedSubObject(this.Execute);
            this.SaveAs = this.@__BuildControlButton("SaveAs", "Save As", new System.EventHandler(this.SaveQueryAs));
            @__parser.AddParsedSubObject(this.SaveAs);
            @__parser.AddParsedSubObject(this.@__BuildControlSQLEditor1());
            @__parser.AddParsedSubObject(this.@__BuildControlObjectTree1());
            // With a render delegate set, the control no longer renders its children in order;
            // only __Render__control1 decides what is written and where.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// The indices map to the build order: 0 hidden field, 1 script manager, 2 query builder, 3
        /// navigation bar, 4 canvas, 5 grid, 6 status bar, 7 update panel, 8 Save, 9 Execute, 10
        /// Save As, 11 SQL editor, 12 object tree.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n");
            parameterContainer.Controls[1].RenderControl(@__w);
            // The script path is relative, so the browser resolves it against the URL of the
            // hosting page, not against this control's folder.
            @__w.Write("\r\n  <script src=\"js/jquery.browser.min.js\" type=\"text/javascript\"></script>\r\n<script type=\"text/javascript\">\r\n    ");
            // The inherited javascript string is written verbatim into the script block, with no
            // encoding.
            @__w.Write(javascript);
            @__w.Write("\r\n\r\n</script>\r\n");
            parameterContainer.Controls[2].RenderControl(@__w);
            // The padding-right of 200px on the center div keeps room for the fixed right-hand div
            // written after Controls[11].
            @__w.Write("\r\n       \r\n   <div id=\"all\">\r\n\t<div class=\"header\">\r\n\t</div>\r\n\t<div id=\"content-container\">\r\n\t   \r\n\t\t<div id=\"qb-ui\" >\r\n\t\t\t\r\n\t\t\t<div id=\"center\" style=\"margin-left: 0px; padding-right: 200px;\">\r\n\t\t        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                <div id=\"DropoffCanvas\" style=\"width: 100%;\">\r\n\t\t\t\t    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                </div>\r\n\t\t\t\t");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n\t\t\t\t");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n\t\r\n\t\r\n            ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n            ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n            ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n                \r\n               \r\n                ");
            parameterContainer.Controls[11].RenderControl(@__w);
            // The object tree is placed in a div fixed to the top-right corner of the window,
            // outside the scrolling center column.
            @__w.Write("\r\n               \r\n\t\t\t</div>\r\n           \r\n             <div id=\"boom\" style=\"position: fixed; padding-top: 40px;top:0; right: 0;\">\r\n                ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n             </div>\r\n\t\t</div>\r\n\r\n\t</div>\r\n\t\r\n\t\r\n</div>");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class runs first, then the tree is built. Because the framework calls this
            // before Init, every field above exists before any event handler runs.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}

#pragma warning restore 1591
