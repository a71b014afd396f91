namespace GARTATRO.Enums {
    /// <summary>tsysscanqueue.Type: scan the target, or only ping it first.</summary>
    public enum ScanningQueueType
    {
        Scan = 0,
        Ping = 1
    }
}
