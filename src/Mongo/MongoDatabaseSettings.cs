/*
 * A plain settings holder; the example and the tests fill it by hand.
 */
namespace Mongo
{
    public class MongoDatabaseSettings : IMongoDatabaseSettings
    {
        public string ConnectionString { get; set; }
        public string DatabaseName { get; set; }
    }
}
