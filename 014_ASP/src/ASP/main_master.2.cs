/*
 * Builds the control tree of the main master page, which derives from main. __BuildControlTree
 * disables view state and then adds five children in a fixed order: a leading literal, the head
 * from __BuildControlmaster_Head, a literal, a generic HTML control, and a literal that closes the
 * html element. FrameworkInitialize sets the shared string resource pointer before building that
 * tree. Tracing methods are resolved once into static fields.
 */
#pragma warning disable 1591

namespace ASP {
    
    public partial class main_master : global::main {
        
        /// <summary>
        /// Builds the final literal, which holds the closing html tag and is added last so it
        /// renders after all other content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control9() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
</html>
");
            object[] __parserStateList = new object[] {
                ((object)(@__ctrl)),
                ((object)(null)),
                ((int)(131012)),
                ((int)(11)),
                ((bool)(true))};
            __PageInspector_SetTraceData(__parserStateList);
            return @__ctrl;
        }
        
        /// <summary>
        /// Children render in the order they are added here, so reordering these calls changes the
        /// page markup; the head must precede the generic control, and the closing literal must
        /// come last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(main_master @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Both the view-state mode and EnableViewState are switched off, so neither the master
            // nor its children save view state.
            @__ctrl.ViewStateMode = System.Web.UI.ViewStateMode.Disabled;
            @__ctrl.EnableViewState = false;
                System.Web.UI.LiteralControl @__ctrl1;
                @__ctrl1 = this.@__BuildControl__control2();
                @__parser.AddParsedSubObject(@__ctrl1);
                    global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
                    @__ctrl2 = this.@__BuildControlmaster_Head();
                    @__parser.AddParsedSubObject(@__ctrl2);
                    System.Web.UI.LiteralControl @__ctrl3;
                    @__ctrl3 = this.@__BuildControl__control5();
                    @__parser.AddParsedSubObject(@__ctrl3);
                    System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl7;
                    @__ctrl7 = this.@__BuildControl__control6();
                    @__parser.AddParsedSubObject(@__ctrl7);
                    System.Web.UI.LiteralControl @__ctrl8;
                    @__ctrl8 = this.@__BuildControl__control9();
                    @__parser.AddParsedSubObject(@__ctrl8);
        }
        
        /// <summary>
        /// Unlike the pages, this override only sets the resource pointer and builds the tree; it
        /// attaches no file dependencies and does not call ValidateInput.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
        }
        /// <summary>
        /// Resolved by static initialization before first use; a null value makes the matching
        /// tracing wrapper do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
#pragma warning restore 1591
