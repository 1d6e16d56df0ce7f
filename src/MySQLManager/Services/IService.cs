/*
 * Contract for reading the newest licence key and storing a new one.
 */
namespace MySQLManager.Services
{
    public interface IService
    {
        string SelectLicenseKey();
        void InsertLicenseKey(string licenseKey);
    }
}
