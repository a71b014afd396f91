namespace GARTATRO.Enums {
    /// <summary>
    /// The sort column of the scanning targets table, numbered as its filters f1..f4 (enabled,
    /// type, target, description), then last scan and info.
    /// </summary>
    public enum ScanningTargetsOrderBy
    {
        Enabled = 1,
        Type = 2,
        Target = 3,
        Description = 4,
        LastScan = 5,
        Info = 6
    }
}
