namespace GARTATRO.Enums {
    /// <summary>A scanning target that is a collection of assets.</summary>
    public enum ScanCollectionTypes
    {
        AssetGroup = 1,
        AssetType = 2,
        Report = 3
    }
}
