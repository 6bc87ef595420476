/*
 * Names the server and database that BaseService.LogError writes its ErrorLog into.
 */
namespace Mongo
{
    public interface IMongoDatabaseSettings
    {
        string ConnectionString { get; set; }
        string DatabaseName { get; set; }
    }
}
