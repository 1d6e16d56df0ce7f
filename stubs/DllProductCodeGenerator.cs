// Stand-in for the maker's licence-key library, which can't be had here. It knows no key
// format: decode refuses every key, so the stored key is always taken as invalid.
namespace DllProductCodeGenerator
{
    public class ProductCode
    {
        public string version;
    }

    public class ProductCodeService
    {
        public ProductCode decode(string licenseKey)
        {
            return null;
        }
    }
}
