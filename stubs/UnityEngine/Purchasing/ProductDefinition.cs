// Stand-in for Unity IAP's UnityEngine.Purchasing.ProductDefinition: a product's store id.
namespace UnityEngine.Purchasing
{
    public partial class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }
}
