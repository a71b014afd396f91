namespace GARTATRO.Enums {
    /// <summary>
    /// The kind of a configuration change in the audit trail (ConfigLog.Write, tblConfigLog.Type). The
    /// callers that pass a plain number use the same values: 1 altered, 2 added, 3 deleted.
    /// </summary>
    public enum ChangeType
    {
        updated = 1,
        added = 2,
        deleted = 3
    }
}
