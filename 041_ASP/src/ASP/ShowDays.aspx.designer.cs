namespace ASP {
    
    
    /// <summary>
    /// configuration_helpdesksetup_showdays_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_helpdesksetup_showdays_aspx : global::configuration_HelpdeskSetup_ShowDays, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdesksetup_showdays_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskSetup/ShowDays.aspx";
            if ((global::ASP.configuration_helpdesksetup_showdays_aspx.@__initialized == false)) {
                global::ASP.configuration_helpdesksetup_showdays_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskSetup/ShowDays.aspx";
                dependencies[1] = "~/configuration/HelpdeskSetup/ShowDays.aspx.cs";
                global::ASP.configuration_helpdesksetup_showdays_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdesksetup_showdays_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n\r\n    <table class=\"scanschedule\">\r\n    <tr>\r\n        <td class=\"schedu" +
                    "leDay\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters19 = new object[] {
                    @__ctrl,
                    null,
                    1891,
                    94,
                    true};
            __PageInspector_SetTraceData(parameters19);
            return @__ctrl;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersClass = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            if ((helpersClass != null)) {
                return helpersClass.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_helpdesksetup_showdays_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchMon() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chMon = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chMon";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Monday";
            
            #line default
            #line hidden
            object[] parameters20 = new object[] {
                    @__ctrl,
                    null,
                    1985,
                    55,
                    false};
            __PageInspector_SetTraceData(parameters20);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters21 = new object[] {
                    @__ctrl,
                    null,
                    2040,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters21);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtMon() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtMon = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtMon";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtMon";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters22 = new object[] {
                    @__ctrl,
                    null,
                    2083,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters22);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters23 = new object[] {
                    @__ctrl,
                    null,
                    2184,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters23);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtMon2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtMon2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtMon2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtMon2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters24 = new object[] {
                    @__ctrl,
                    null,
                    2248,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters24);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters25 = new object[] {
                    @__ctrl,
                    null,
                    2351,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters25);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchTue() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chTue = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chTue";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Tuesday";
            
            #line default
            #line hidden
            object[] parameters26 = new object[] {
                    @__ctrl,
                    null,
                    2435,
                    56,
                    false};
            __PageInspector_SetTraceData(parameters26);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control6() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters27 = new object[] {
                    @__ctrl,
                    null,
                    2491,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters27);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTue() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtTue = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtTue";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtTue";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters28 = new object[] {
                    @__ctrl,
                    null,
                    2534,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters28);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control7() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters29 = new object[] {
                    @__ctrl,
                    null,
                    2635,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters29);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTue2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtTue2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtTue2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtTue2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters30 = new object[] {
                    @__ctrl,
                    null,
                    2699,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters30);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control8() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters31 = new object[] {
                    @__ctrl,
                    null,
                    2802,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters31);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchWed() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chWed = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chWed";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Wednesday";
            
            #line default
            #line hidden
            object[] parameters32 = new object[] {
                    @__ctrl,
                    null,
                    2886,
                    58,
                    false};
            __PageInspector_SetTraceData(parameters32);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control9() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters33 = new object[] {
                    @__ctrl,
                    null,
                    2944,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters33);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtWed() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtWed = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtWed";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtWed";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters34 = new object[] {
                    @__ctrl,
                    null,
                    2987,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters34);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control10() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters35 = new object[] {
                    @__ctrl,
                    null,
                    3088,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters35);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtWed2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtWed2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtWed2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtWed2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters36 = new object[] {
                    @__ctrl,
                    null,
                    3152,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters36);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control11() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters37 = new object[] {
                    @__ctrl,
                    null,
                    3255,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters37);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchThu() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chThu = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chThu";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Thursday";
            
            #line default
            #line hidden
            object[] parameters38 = new object[] {
                    @__ctrl,
                    null,
                    3339,
                    57,
                    false};
            __PageInspector_SetTraceData(parameters38);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control12() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters39 = new object[] {
                    @__ctrl,
                    null,
                    3396,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters39);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtThu() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtThu = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtThu";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtThu";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters40 = new object[] {
                    @__ctrl,
                    null,
                    3439,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters40);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control13() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters41 = new object[] {
                    @__ctrl,
                    null,
                    3540,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters41);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtThu2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtThu2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtThu2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtThu2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters42 = new object[] {
                    @__ctrl,
                    null,
                    3604,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters42);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control14() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters43 = new object[] {
                    @__ctrl,
                    null,
                    3707,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters43);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchFri() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chFri = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chFri";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Friday";
            
            #line default
            #line hidden
            object[] parameters44 = new object[] {
                    @__ctrl,
                    null,
                    3791,
                    55,
                    false};
            __PageInspector_SetTraceData(parameters44);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control15() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters45 = new object[] {
                    @__ctrl,
                    null,
                    3846,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters45);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtFri() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtFri = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtFri";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtFri";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters46 = new object[] {
                    @__ctrl,
                    null,
                    3889,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters46);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control16() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters47 = new object[] {
                    @__ctrl,
                    null,
                    3990,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters47);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtFri2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtFri2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtFri2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtFri2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters48 = new object[] {
                    @__ctrl,
                    null,
                    4054,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters48);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control17() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters49 = new object[] {
                    @__ctrl,
                    null,
                    4157,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters49);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchSat() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chSat = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chSat";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Saturday";
            
            #line default
            #line hidden
            object[] parameters50 = new object[] {
                    @__ctrl,
                    null,
                    4241,
                    57,
                    false};
            __PageInspector_SetTraceData(parameters50);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control18() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters51 = new object[] {
                    @__ctrl,
                    null,
                    4298,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters51);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSat() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtSat = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtSat";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtSat";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters52 = new object[] {
                    @__ctrl,
                    null,
                    4341,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters52);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control19() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters53 = new object[] {
                    @__ctrl,
                    null,
                    4442,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters53);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSat2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtSat2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtSat2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtSat2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters54 = new object[] {
                    @__ctrl,
                    null,
                    4506,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters54);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control20() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td class=\"schedule" +
                    "Day\">\r\n            ");
            
            #line default
            #line hidden
            object[] parameters55 = new object[] {
                    @__ctrl,
                    null,
                    4609,
                    84,
                    true};
            __PageInspector_SetTraceData(parameters55);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchSun() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.chSun = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "chSun";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Text = "Sunday";
            
            #line default
            #line hidden
            object[] parameters56 = new object[] {
                    @__ctrl,
                    null,
                    4693,
                    55,
                    false};
            __PageInspector_SetTraceData(parameters56);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control21() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters57 = new object[] {
                    @__ctrl,
                    null,
                    4748,
                    43,
                    true};
            __PageInspector_SetTraceData(parameters57);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSun() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtSun = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtSun";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtSun";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters58 = new object[] {
                    @__ctrl,
                    null,
                    4791,
                    101,
                    false};
            __PageInspector_SetTraceData(parameters58);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control22() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n        <td>to</td>\r\n        <td>\r\n            ");
            
            #line default
            #line hidden
            object[] parameters59 = new object[] {
                    @__ctrl,
                    null,
                    4892,
                    64,
                    true};
            __PageInspector_SetTraceData(parameters59);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSun2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.txtSun2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "txtSun2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Name = "txtSun2";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.Value = "12:00 PM";
            
            #line default
            #line hidden
            object[] parameters60 = new object[] {
                    @__ctrl,
                    null,
                    4956,
                    103,
                    false};
            __PageInspector_SetTraceData(parameters60);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control23() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n        </td>\r\n    </tr>\r\n    </table>\r\n\r\n    ");
            
            #line default
            #line hidden
            object[] parameters61 = new object[] {
                    @__ctrl,
                    null,
                    5059,
                    48,
                    true};
            __PageInspector_SetTraceData(parameters61);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlzoneid() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.zoneid = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "zoneid";
            
            #line default
            #line hidden
            object[] parameters62 = new object[] {
                    @__ctrl,
                    null,
                    5107,
                    45,
                    false};
            __PageInspector_SetTraceData(parameters62);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control24() {
            global::System.Web.UI.LiteralControl @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n\r\n");
            
            #line default
            #line hidden
            object[] parameters63 = new object[] {
                    @__ctrl,
                    null,
                    5152,
                    4,
                    true};
            __PageInspector_SetTraceData(parameters63);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEditZoneDays() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.frmEditZoneDays = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ID = "frmEditZoneDays";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            // Mono's CssStyleCollection refuses a property named twice, so the IE8-only "height: 162px\\9" hack is left out.
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 300px; height: 175px; *height: 190px;");
            
            #line default
            #line hidden
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.CheckBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlchMon();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl4;
            @__ctrl4 = this.@__BuildControltxtMon();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl6;
            @__ctrl6 = this.@__BuildControltxtMon2();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.CheckBox @__ctrl8;
            @__ctrl8 = this.@__BuildControlchTue();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl10;
            @__ctrl10 = this.@__BuildControltxtTue();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.LiteralControl @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control7();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl12;
            @__ctrl12 = this.@__BuildControltxtTue2();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.LiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.CheckBox @__ctrl14;
            @__ctrl14 = this.@__BuildControlchWed();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.LiteralControl @__ctrl15;
            @__ctrl15 = this.@__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl15);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl16;
            @__ctrl16 = this.@__BuildControltxtWed();
            @__parser.AddParsedSubObject(@__ctrl16);
            global::System.Web.UI.LiteralControl @__ctrl17;
            @__ctrl17 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl17);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl18;
            @__ctrl18 = this.@__BuildControltxtWed2();
            @__parser.AddParsedSubObject(@__ctrl18);
            global::System.Web.UI.LiteralControl @__ctrl19;
            @__ctrl19 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl19);
            global::System.Web.UI.WebControls.CheckBox @__ctrl20;
            @__ctrl20 = this.@__BuildControlchThu();
            @__parser.AddParsedSubObject(@__ctrl20);
            global::System.Web.UI.LiteralControl @__ctrl21;
            @__ctrl21 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl21);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl22;
            @__ctrl22 = this.@__BuildControltxtThu();
            @__parser.AddParsedSubObject(@__ctrl22);
            global::System.Web.UI.LiteralControl @__ctrl23;
            @__ctrl23 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl23);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl24;
            @__ctrl24 = this.@__BuildControltxtThu2();
            @__parser.AddParsedSubObject(@__ctrl24);
            global::System.Web.UI.LiteralControl @__ctrl25;
            @__ctrl25 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl25);
            global::System.Web.UI.WebControls.CheckBox @__ctrl26;
            @__ctrl26 = this.@__BuildControlchFri();
            @__parser.AddParsedSubObject(@__ctrl26);
            global::System.Web.UI.LiteralControl @__ctrl27;
            @__ctrl27 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl27);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl28;
            @__ctrl28 = this.@__BuildControltxtFri();
            @__parser.AddParsedSubObject(@__ctrl28);
            global::System.Web.UI.LiteralControl @__ctrl29;
            @__ctrl29 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl29);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl30;
            @__ctrl30 = this.@__BuildControltxtFri2();
            @__parser.AddParsedSubObject(@__ctrl30);
            global::System.Web.UI.LiteralControl @__ctrl31;
            @__ctrl31 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl31);
            global::System.Web.UI.WebControls.CheckBox @__ctrl32;
            @__ctrl32 = this.@__BuildControlchSat();
            @__parser.AddParsedSubObject(@__ctrl32);
            global::System.Web.UI.LiteralControl @__ctrl33;
            @__ctrl33 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl33);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl34;
            @__ctrl34 = this.@__BuildControltxtSat();
            @__parser.AddParsedSubObject(@__ctrl34);
            global::System.Web.UI.LiteralControl @__ctrl35;
            @__ctrl35 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl35);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl36;
            @__ctrl36 = this.@__BuildControltxtSat2();
            @__parser.AddParsedSubObject(@__ctrl36);
            global::System.Web.UI.LiteralControl @__ctrl37;
            @__ctrl37 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl37);
            global::System.Web.UI.WebControls.CheckBox @__ctrl38;
            @__ctrl38 = this.@__BuildControlchSun();
            @__parser.AddParsedSubObject(@__ctrl38);
            global::System.Web.UI.LiteralControl @__ctrl39;
            @__ctrl39 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl39);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl40;
            @__ctrl40 = this.@__BuildControltxtSun();
            @__parser.AddParsedSubObject(@__ctrl40);
            global::System.Web.UI.LiteralControl @__ctrl41;
            @__ctrl41 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(@__ctrl41);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl42;
            @__ctrl42 = this.@__BuildControltxtSun2();
            @__parser.AddParsedSubObject(@__ctrl42);
            global::System.Web.UI.LiteralControl @__ctrl43;
            @__ctrl43 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl43);
            global::System.Web.UI.WebControls.HiddenField @__ctrl44;
            @__ctrl44 = this.@__BuildControlzoneid();
            @__parser.AddParsedSubObject(@__ctrl44);
            global::System.Web.UI.LiteralControl @__ctrl45;
            @__ctrl45 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl45);
            object[] parameters64 = new object[] {
                    @__ctrl,
                    null,
                    1779,
                    3384,
                    false};
            __PageInspector_SetTraceData(parameters64);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_helpdesksetup_showdays_aspx @__ctrl) {
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.EnableEventValidation = false;
            
            #line default
            #line hidden
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmEditZoneDays();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters65 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    264,
                    119,
                    false};
            __PageInspector_BeginRenderTracing(parameters65);
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            this.Response.Expires = -1;
            
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters66 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters66);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters67 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    383,
                    865,
                    true};
            __PageInspector_BeginRenderTracing(parameters67);
            base.WriteUTF8ResourceString(@__w, 57517, 865, true);
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters68 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters68);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters69 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1248,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(parameters69);
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["zoneid"]));
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters70 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters70);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters71 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1271,
                    24,
                    true};
            __PageInspector_BeginRenderTracing(parameters71);
            @__w.Write(" select,#frmEditZoneDays");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters72 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters72);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters73 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1295,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(parameters73);
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["zoneid"]));
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters74 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters74);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters75 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1318,
                    57,
                    true};
            __PageInspector_BeginRenderTracing(parameters75);
            @__w.Write(" input\');\r\n    $(document).on(\'change\', \'#frmEditZoneDays");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters76 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters76);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters77 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1375,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(parameters77);
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["zoneid"]));
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters78 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters78);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters79 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1398,
                    24,
                    true};
            __PageInspector_BeginRenderTracing(parameters79);
            @__w.Write(" select,#frmEditZoneDays");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters80 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters80);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters81 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1422,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(parameters81);
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["zoneid"]));
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters82 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters82);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters83 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1445,
                    73,
                    true};
            __PageInspector_BeginRenderTracing(parameters83);
            @__w.Write(" input\', function(event) {\r\n        var from = $(this);\r\n        $.post" +
                    "(\"");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters84 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters84);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters85 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1518,
                    26,
                    false};
            __PageInspector_BeginRenderTracing(parameters85);
            @__w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters86 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters86);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters87 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1544,
                    63,
                    true};
            __PageInspector_BeginRenderTracing(parameters87);
            @__w.Write("configuration/HelpdeskSetup/ShowDays.aspx\", $(\"#frmEditZoneDays");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters88 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters88);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters89 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1607,
                    23,
                    false};
            __PageInspector_BeginRenderTracing(parameters89);
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["zoneid"]));
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters90 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters90);
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters91 = new object[] {
                    @__w,
                    "/configuration/HelpdeskSetup/ShowDays.aspx",
                    1630,
                    149,
                    true};
            __PageInspector_BeginRenderTracing(parameters91);
            @__w.Write("\").serialize());\r\n    });\r\n\r\n</script>\r\n<style type=\"text/css\">\r\n     " +
                    ".scanschedule td\r\n     {       \r\n         border: none;\r\n     }\r\n\r\n</sty" +
                    "le>\r\n\r\n");
            #line default
            #line hidden
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            object[] parameters92 = new object[] {
                    @__w};
            __PageInspector_EndRenderTracing(parameters92);
            
            #line 1 "configuration/helpdesksetup/ShowDays.aspx"
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_helpdesksetup_showdays_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesksetup_showdays_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1613938206;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
