namespace Mellelix.DataObjects.FixedAsset
{
    /// <summary>The GL accounts that the assets of a fixed asset type post to.</summary>
    public class DOAssetGLCode : DOBase
    {
        public int AssetGLCodeID { get; set; }
        public int FixedAssetTypeID { get; set; }
        public int AssetAccountID { get; set; }
        public int AccumDepAccountID { get; set; }
        public int DepExpenseAccountID { get; set; }
    }
}
