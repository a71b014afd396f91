namespace GARTATRO.Enums {
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Every member has an explicit number, used once across both regions, because two members with
    /// one number could not be told apart. The regions interleave: general permissions use 0–17,
    /// 43, 44 and 47, and helpdesk ones use 18–24, 26–42, 45, 46, 48 and 49.
    /// </summary>
    public enum Permission
    {
        #region Permissions
        [Description("Website Access")]
        WebsiteAccess = 0,
        [Description("Access Asset Management")]
        AccessAssetManagement = 1,
        [Description("Access Scanning Targets")]
        AccessScanningTargets = 2,
        [Description("Access Scanning Credentials")]
        AccessScanningCredentials = 3,
        [Description("Access Data Selection")]
        AccessDataSelection = 4,
        /// <summary>
        /// The Description need not match the member name. This one reads Access Configuration for
        /// EditConfiguration, and SetSpam reads Ignore Tickets.
        /// </summary>
        [Description("Access Configuration")]
        EditConfiguration = 5,
        [Description("View Database Tables")]
        ViewDBTables = 6,
        [Description("Edit Asset Data")]
        EditData = 7,
        [Description("View Basic Actions")]
        BasicActions = 8,
        [Description("View Advanced Actions")]
        AdvancedActions = 9,
        [Description("Wake On Lan")]
        WakeOnLan = 10,
        [Description("Rescan Computers")]
        Rescan = 11,
        [Description("Add Asset Comments")]
        AddComments = 12,
        [Description("Add Asset Docs")]
        AddDocs = 13,
        [Description("Edit Licences")]
        EditLicenses = 14,
        [Description("Edit Reports")]
        EditReports = 15,
        [Description("Alter Global Dashboard Tabs")]
        GlobalTabs = 16,
        [Description("Access Deployment")]
        Deployment = 17,
        /// <summary>
        /// This is numbered 43 although it sits in the general region. Regions group by topic, not
        /// by number range.
        /// </summary>
        [Description("View Reports Containing Helpdesk Tables")]
        ViewHelpdeskReports = 43,
        [Description("View License Keys")]
        ViewLicenseKeys = 44,
        [Description("Access Uptime Information")]
        AccessUptimeInformation = 47,
        #endregion

        #region Helpdesk Permissions
        /// <summary>
        /// views all tickets, where you are not in all teams and tickets from all ticket types
        /// </summary>
        [Description("Allow full access to all tickets regardless of team or type")]
        AccessAllTickets = 18,
        /// <summary>
        /// set to yourself when creating a ticket
        /// </summary>
        [Description("Assign To Self When Creating Ticket")]
        AssignToSelf = 19,
        /// <summary>
        /// only agents with this power can assign other agents to tickets and unassign other agents
        /// </summary>
        [Description("Assign Tickets To Other Agents / Unassign Other Agents")]
        AssignOtherAgents = 20,
        /// <summary>
        /// edit user notes
        /// </summary>
        [Description("Edit User Notes")]
        EditClientNotes = 21,
        /// <summary>
        /// edit other agent's notes
        /// </summary>
        [Description("Edit Other Agent's Notes")]
        EditOtherAgentsNotes = 22,
        /// <summary>
        /// create internal notes
        /// </summary>
        [Description("Create Internal Notes")]
        CreateInternalNotes = 23,
        /// <summary>
        /// make a note public (send to client)
        /// </summary>
        [Description("Make Public Notes")]
        CreatePublicNotes = 24,
        /// <summary>
        /// Number 25 is skipped: CreatePublicNotes is 24 and this is 26.
        /// </summary>
        [Description("Alter Knowledgebase Articles")]
        AlterKnowledgebaseArticles = 26,
        /// <summary>
        /// view the calendar page
        /// </summary>
        [Description("Access Calendar")]
        AccessCalendar = 27,
        [Description("Alter Calendar Events")]
        AlterEvents = 28,
        [Description("Perform Ticket Actions")]
        PerformTicketActions = 29,
        [Description("Alter State")]
        AlterStates = 30,
        /// <summary>
        /// only agents with this power to alter status of tickets where you are not the responible
        /// </summary>
        [Description("Alter Other Agent's Ticket State")]
        AlterOtherAgentsStates = 31,
        [Description("Alter Priority")]
        AlterPriority = 32,
        [Description("Alter Type")]
        AlterType = 33,
        [Description("Alter Teams")]
        AlterTeams = 34,
        [Description("Alter SLA")]
        AlterSla = 35,
        [Description("Merge Tickets")]
        MergeTickets = 36,
        /// <summary>
        /// edit client
        /// </summary>        
        [Description("Alter User")]
        AlterClient = 37,
        /// <summary>
        /// edit the follow up date
        /// </summary>
        [Description("Alter Follow Up")]
        AlterFollowUp = 38,
        /// <summary>
        /// right to edit subscribers of a ticket
        /// </summary>
        [Description("Alter Subscribers")]
        AlterSubscribers = 39,
        [Description("Duplicate Ticket")]
        DupliclateTicket = 40,
        [Description("Ignore Tickets")]
        SetSpam = 41,
        [Description("Set Personal")]
        SetPersonal = 42,
        /// <summary>
        /// Helpdesk numbering resumes at 45 because 43 and 44 are taken by general permissions.
        /// </summary>
        [Description("Delete Tickets")]
        DeleteTickets = 45,
        [Description("Edit ticket description/subject")]
        EditTicketDescription = 46,
        [Description("Delete attachments")]
        DeleteAttachments = 48,
        /// <summary>
        /// At 49 this is the highest number. Below it, 25 is the only value left unused.
        /// </summary>
        [Description("Edit templates")]
        EditTemplates = 49
        #endregion
    }
}
