namespace GameInit.Game
{
    /// <summary>
    /// A store product and the shop table row it grants.
    /// </summary>
    public class ShopGood
    {
        public string ProductID;
        public int ShopType;
        public int ConfigId;
    }
}
