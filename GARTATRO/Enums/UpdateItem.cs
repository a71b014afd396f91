namespace GARTATRO.Enums {
    using System;

    /// <summary>
    /// A setting group whose change time UpdateController.Update stamps in the single tsysUpdate
    /// row (Config=1), so that the scanning service reloads that group. Each member is a column of
    /// tsysUpdate, named as the member.
    /// </summary>
    public enum UpdateItem
    {
        TsysConfig,
        HelpDeskConfig,
        HelpDeskMailConfig,
        OutgoingEmailTemplates,
        AgentOptions,
        Forms,
        AssetGroupScan,
        DomainUserScanning,
        ScheduledComputerScanning,
        IpScanRanges,
        IpExcluxions,
        LogSchedule,
        AsDomains,
        AsWorkgroups,
        AsServers,
        AsOU,
        ASSites,
        DoNotScan,
        DomainExclusions,
        EventsIgnore,
        AssetTypeExclusions
    }

    public static class UpdateItemExtensions
    {
        /// <summary>The tsysUpdate column of the item.</summary>
        public static string GetName(this UpdateItem item)
        {
            return item.ToString();
        }
    }
}
