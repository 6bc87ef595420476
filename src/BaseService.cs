using AutoMapper;
using Model;
using Mongo;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;

namespace MangerService
{
    /// <summary>
    /// Holds what every service shares: the database context, the mapper, and the error log in
    /// MongoDB.
    /// </summary>
    public class BaseService : IBaseService
    {
        protected readonly SqlContext db;
        protected IMapper Mapper { get; }
        private readonly IMongoDatabaseSettings mongoDBSettings;
        private readonly IMongoClient mongoClient;

        public BaseService(SqlContext db, IMapper mapper, IMongoDatabaseSettings mongoDBSettings, IMongoClient mongoClient)
        {
            this.db = db;
            Mapper = mapper;
            this.mongoDBSettings = mongoDBSettings;
            this.mongoClient = mongoClient;
        }

        /// <summary>
        /// Inserts one document into the ErrorLog collection; a failure to log is not caught here.
        /// </summary>
        protected Task LogError(Exception ex, string operation, string userId, object data)
        {
            var errorLog = mongoClient.GetDatabase(mongoDBSettings.DatabaseName).GetCollection<BsonDocument>("ErrorLog");
            return errorLog.InsertOneAsync(new BsonDocument
            {
                { "Operation", operation },
                { "UserId", BsonValue.Create(userId) },
                { "Exception", ex.ToString() },
                { "Data", JsonConvert.SerializeObject(data) },
                { "Date", DateTime.UtcNow }
            });
        }
    }
}
