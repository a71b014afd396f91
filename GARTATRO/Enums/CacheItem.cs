/*
 * Names cache entries by enum member, each carrying a Description string. The members fall into
 * groups: helpdesk data lists, connection and web-state values, lock entries ending in _lock, and
 * scan-server state. Values are implicit and follow declaration order. Inserting or moving a
 * member therefore shifts the numeric value of every later member, so anything stored as a number
 * would then read a different entry.
 */
namespace GARTATRO.Enums {
    using System.ComponentModel;

    public enum CacheItem
    {
        [Description("clients")]
        Client,
        [Description("agents")]
        Agent,
        [Description("tickettypes")]
        TicketType,
        [Description("ticketstates")]
        TicketState,
        [Description("priorities")]
        Priority,
        [Description("teams")]
        Team,
        [Description("eventtypes")]
        EventType,
        [Description("kbcategories")]
        KBCategory,
        [Description("news")]
        News,
        [Description("hdcustomfields")]
        HDCustomField,
        [Description("kbarticles")]
        KBArticle,
        [Description("hdreports")]
        HDReport,
        [Description("hdshortcuts")]
        HDShortcut,
        [Description("hdsource")]
        HDSource,
        [Description("events")]
        Event,
        [Description("languages")]
        Languages,
        [Description("templatecategories")]
        TemplateCategory,
        [Description("templates")]
        Template,
        /// <summary>
        /// From here on the Description strings keep mixed casing instead of the all-lowercase form
        /// used above.
        /// </summary>
        [Description("License")]
        License,
        [Description("TicketCustomField")]
        TicketCustomField,
        [Description("Ticketdescription")]
        Ticketdescription,
        [Description("Tabs")]
        Tabs,
        
        [Description("AgentTeams")]
        AgentTeams,
        [Description("TeamMembers")]
        TeamMembers,

        [Description("WebUsers")]
        WebUsers,
        [Description("WebRoles")]
        WebRoles,

        [Description("TerminateThreads")]
        TerminateThreads,
        /// <summary>
        /// The Description starts with a lowercase letter, though the member name is capitalised.
        /// </summary>
        [Description("refreshThreads")]
        RefreshThreads,
        /// <summary>
        /// The member name is singular while its Description is plural, matching the
        /// SessionCounts_lock text below.
        /// </summary>
        [Description("SessionCounts")]
        SessionCount,

        [Description("ConnectionString")]
        ConnectionString,

        #region Web cache
        [Description("IsSqlServer")]
        IsSqlServer,
        [Description("SQLVersion")]
        SQLVersion,
        [Description("SQLLogging")]
        SQLLogging,
        [Description("WebVersion")]
        WebVersion,
        [Description("LoginReturn")]
        LoginReturn,
        [Description("IISVersion")]
        IISVersion,
        #endregion

        #region hd cache locks
        /// <summary>
        /// Each _lock member here shares a stem with a data member above, but the texts differ: for
        /// example, hdreport_lock pairs with hdreports, and tickettypes_lock with tickettypes.
        /// </summary>
        [Description("hdreport_lock")]
        HDReport_lock,
        [Description("tickettypes_lock")]
        TicketTypes_lock,
        [Description("ticketstates_lock")]
        TicketStates_lock,
        [Description("teams_lock")]
        Teams_lock,
        [Description("priorities_lock")]
        Priorities_lock,
        [Description("eventtypes_lock")]
        Eventtypes_lock,
        [Description("kbcategories_lock")]
        KBCategories_lock,
        [Description("news_lock")]
        News_lock,
        [Description("hdcustomfields_lock")]
        HDCustomfields_lock,
        [Description("kbarticles_lock")]
        KBArticles_lock,
        [Description("hdshortcuts_lock")]
        HDShortcuts_lock,
        [Description("TerminateThreads_lock")]
        TerminateThreads_lock,
        /// <summary>
        /// ErrorLog_lock and ScanningMenuReports_lock have no matching data member in this enum.
        /// </summary>
        [Description("ErrorLog_lock")]
        ErrorLog_lock,
        [Description("SessionCounts_lock")]
        SessionCounts_lock,
        [Description("templatecategories_lock")]
        TemplateCategories_lock,
        [Description("templates_lock")]
        Templates_lock,
        [Description("scanningmenureports_lock")]
        ScanningMenuReports_lock,
        [Description("LoginReturn_lock")]
        LoginReturn_lock,
        [Description("Events_lock")]
        Events_lock,
        [Description("HDSource_lock")]
        HDSource_lock,
        [Description("TicketCustomField_lock")]
        TicketCustomField_lock,
        [Description("Ticketdescription_lock")]
        Ticketdescription_lock,
        #endregion

        #region scan server state (set at the start)
        [Description("ScanServerVersion")]
        ScanServerVersion,
        [Description("ScanServerAvailable")]
        ScanServerAvailable,
        [Description("InventoryServerAvailable")]
        InventoryServerAvailable,
        [Description("ServerType")]
        ServerType,
        [Description("LockObjDailyScansComplete")]
        LockObjDailyScansComplete,
        [Description("ScanServerStatus")]
        ScanServerStatus
        #endregion
    }
}
