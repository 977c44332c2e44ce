// Stand-in for taldario.LicenseValidator.Interface.Data.Product (licensing library): a product that a
// licence key is checked for, known by its name.
namespace taldario.LicenseValidator.Interface.Data
{
    public class Product
    {
        public Product(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
