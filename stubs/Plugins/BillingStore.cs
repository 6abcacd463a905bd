// Stand-in for an in-app purchase store (no store here): a fixed product list; every purchase answers unpaid.
namespace BillingStore
{
    public class Product
    {
        public string Id { get; }
        public string Name { get; }
        public string Description { get; }
        public string LocalizedPrice { get; }

        public Product(string id, string name, string description, string localizedPrice)
        {
            Id = id;
            Name = name;
            Description = description;
            LocalizedPrice = localizedPrice;
        }
    }

    public static class Store
    {
        // Only test code sets this, to make purchases succeed.
        public static bool TestPaid;

        public static readonly Product[] Products =
        {
            new Product("gold_small", "Small gold pack", "A small pack of gold.", "$0.99"),
            new Product("gold_medium", "Medium gold pack", "A medium pack of gold.", "$2.99"),
            new Product("gold_large", "Large gold pack", "A large pack of gold.", "$4.99"),
            new Product("remove_ads", "Remove ads", "Removes all ads.", "$1.99"),
        };

        public static bool Purchase(string id)
        {
            return TestPaid;
        }
    }
}
