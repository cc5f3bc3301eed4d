// Stand-in for Unity IAP's UnityEngine.Purchasing.Product (the store is not here): a bought product.
namespace UnityEngine.Purchasing
{
    public partial class Product
    {
        public ProductDefinition definition { get; }
        public string receipt { get; }
        public string transactionID { get; }

        public Product(string id, string receipt, string transactionID)
        {
            definition = new ProductDefinition(id);
            this.receipt = receipt;
            this.transactionID = transactionID;
        }
    }
}
