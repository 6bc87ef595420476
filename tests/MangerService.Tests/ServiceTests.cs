using AutoMapper;
using MangerModel.ClientSection;
using MangerService.ClientSection;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Model;
using Model.ClientSection;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoStandIn;
using Newtonsoft.Json;
using Xunit;

namespace MangerService.Tests
{
    /// <summary>
    /// Builds the services as the example does: SQLite in memory, the MappingProfile mapper, and a
    /// MongoDB client on the stand-in, each test with its own database and error log.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Started once on a free port and never stopped; every test's MongoClient points at it.
        /// </summary>
        private static readonly StandInServer mongo = StartMongo();
        /// <summary>
        /// An in-memory SQLite database lives only while a connection to it is open, so this one
        /// connection is opened before EnsureCreated and kept until Dispose.
        /// </summary>
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
        private readonly SqlContext db;
        private readonly IMongoCollection<BsonDocument> errorLog;
        private readonly ClientConfigurationService configurations;
        private readonly ClientLockerService lockers;
        private readonly ClientStockService stocks;

        public ServiceTests()
        {
            connection.Open();
            // Handing EF the open connection, not a connection string, keeps it on this one
            // in-memory database.
            db = new SqlContext(new DbContextOptionsBuilder<SqlContext>().UseSqlite(connection).Options);
            db.Database.EnsureCreated();
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<MappingProfile>()).CreateMapper();
            var settings = new Mongo.MongoDatabaseSettings { ConnectionString = "mongodb://127.0.0.1:" + mongo.Port, DatabaseName = "Test" + Guid.NewGuid().ToString("N") };
            var mongoClient = new MongoClient(settings.ConnectionString);
            errorLog = mongoClient.GetDatabase(settings.DatabaseName).GetCollection<BsonDocument>("ErrorLog");
            configurations = new ClientConfigurationService(db, mapper, settings, mongoClient);
            lockers = new ClientLockerService(db, mapper, settings, mongoClient);
            stocks = new ClientStockService(db, mapper, settings, mongoClient);
        }

        private static StandInServer StartMongo()
        {
            // Port 0 lets the system pick a free port, which Port then reports.
            var server = new StandInServer(0);
            server.Start();
            return server;
        }

        public void Dispose()
        {
            db.Dispose();
            connection.Dispose();
        }

        private List<BsonDocument> Logged(string operation)
        {
            return errorLog.Find(new BsonDocument("Operation", operation)).ToList();
        }

        [Fact]
        public async Task ConfigurationSaveAddsThenUpdatesAndRemoves()
        {
            // Client 8's entries go in first, so the later batch for client 7 can name them by id.
            var others = await configurations.Save(new List<ClientConfigurationViewModel>
            {
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 1, Json = "{\"c\":1}" },
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 2, Json = "{\"d\":1}" }
            }, 8, "m0");
            // ClientId is left at 0 on both entries; the assert below shows that Save stamps them
            // with its clientId argument, 7.
            var added = await configurations.Save(new List<ClientConfigurationViewModel>
            {
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 1, Json = "{\"a\":1}" },
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 2, Json = "{\"b\":1}" }
            }, 7, "m1");
            Assert.Equal(new[] { 7, 7 }, added.Select(s => s.ClientId));

            added[0].Json = "{\"a\":2}";
            // An existing entry saved with empty Json is removed, which is why only one entry is
            // left below.
            added[1].Json = "";
            // Client 8's entries are slipped into client 7's batch by id; the comparison with
            // others below expects both to be unchanged, the emptied one included.
            var saved = await configurations.Save(added.Concat(new[]
            {
                new ClientConfigurationViewModel { ClientConfigurationId = others[0].ClientConfigurationId, ClientId = 8, Json = "{\"c\":2}" },
                new ClientConfigurationViewModel { ClientConfigurationId = others[1].ClientConfigurationId, ClientId = 8, Json = "" }
            }).ToList(), 7, "m2");

            // Of four inputs only client 7's updated entry returns: its emptied entry is gone and
            // client 8's are left out.
            var entry = Assert.Single(saved);
            Assert.Equal("{\"a\":2}", entry.Json);
            Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(await configurations.GetClientConfiguration(7)));
            Assert.Equal(JsonConvert.SerializeObject(others), JsonConvert.SerializeObject(await configurations.GetClientConfiguration(8)));
            var row = await db.ClientConfigurations.SingleAsync(s => s.ClientId == 7);
            // CreatedId keeps the first saver, m1, and ModifiedId takes the second, m2, so an
            // update must not overwrite the creator.
            Assert.Equal(("m1", "m2"), (row.CreatedId, row.ModifiedId));
            Assert.NotNull(row.ModifiedDate);
        }

        [Fact]
        public async Task ConfigurationSaveThatFailsRollsBackAndLogsTheBatch()
        {
            // The trigger aborts only the insert whose Json is 'bad'; the 'good' entry on its own
            // would go in.
            db.Database.ExecuteSqlRaw("CREATE TRIGGER Fail BEFORE INSERT ON ClientConfigurations WHEN NEW.Json = 'bad' BEGIN SELECT RAISE(ABORT, 'provoked'); END");

            var saved = await configurations.Save(new List<ClientConfigurationViewModel>
            {
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 1, Json = "good" },
                new ClientConfigurationViewModel { ClientConfigurationTypeId = 2, Json = "bad" }
            }, 7, "m1");

            Assert.Null(saved);
            // No rows at all: the test expects the good entry to be rolled back together with the
            // bad one.
            Assert.Equal(0, await db.ClientConfigurations.CountAsync());
            // One log entry for the whole batch, under the name Save logs with rather than the
            // entity's name.
            var logged = Assert.Single(Logged("ClientConfigurationService/Operation"));
            Assert.Equal("m1", logged["UserId"]);
            // Data is the logged input as JSON and must include the entry that made the insert
            // fail.
            Assert.Contains("\"Json\":\"bad\"", logged["Data"].AsString);
        }

        [Fact]
        public async Task LockersCrudPerClientListsAndDeactivate()
        {
            var locker = await lockers.Insert(new ClientLockerViewModel { ClientId = 1, Name = "A" }, "m1");
            await lockers.Insert(new ClientLockerViewModel { ClientId = 2, Name = "B" }, "m1");
            Assert.Equal("A", (await lockers.GetById(locker.ClientLockerId, "m1")).Name);
            Assert.Null(await lockers.GetById(99, "m1"));

            locker.Name = "A2";
            Assert.Equal("A2", (await lockers.Edit(locker, "m1")).Name);
            // GetAll spans all clients, so client 2's locker B is listed beside A2.
            Assert.Equal(new[] { "A2", "B" }, (await lockers.GetAll()).Select(s => s.Name));
            // Lockers cannot be removed: Delete must throw, and ThrowsAsync demands exactly
            // Exception, not a subclass.
            await Assert.ThrowsAsync<Exception>(() => lockers.Delete(locker.ClientLockerId, "m1"));

            Assert.Equal("A2", Assert.Single(await lockers.GetByClientId(1)).Name);
            // The simple locker list uses lower-case id and name, unlike the stock list's
            // ClientStockId and Name.
            Assert.Equal("[{\"id\":1,\"name\":\"A2\"}]", JsonConvert.SerializeObject(await lockers.GetAllSimple(1)));

            Assert.True(await lockers.Deactivate(locker.ClientLockerId, "m2"));
            Assert.False(await lockers.Deactivate(99, "m2"));
            var row = await db.ClientLockers.FindAsync(locker.ClientLockerId);
            Assert.True(row.IsDeleted);
            Assert.NotNull(row.DeletedDate);
            // The row is kept, flagged deleted, dated, and stamped with the deactivating manager,
            // m2, rather than the inserter.
            Assert.Equal("m2", row.ModifiedId);
            Assert.True(Assert.Single(await lockers.GetByClientId(1)).IsDeleted);
        }

        [Fact]
        public async Task StockLocationsPerClientListsAndDeactivate()
        {
            var stock = await stocks.Insert(new ClientStockViewModel { ClientId = 1, Name = "S" }, "m1");
            await stocks.Insert(new ClientStockViewModel { ClientId = 2, Name = "T" }, "m1");
            await Assert.ThrowsAsync<Exception>(() => stocks.Delete(stock.ClientStockId, "m1"));

            // Id 1 because each test starts from an empty schema; only client 1's stock is listed.
            Assert.Equal("[{\"ClientStockId\":1,\"Name\":\"S\"}]", JsonConvert.SerializeObject(await stocks.GetAllSimple(1)));
            Assert.True(await stocks.Deactivate(stock.ClientStockId, "m2"));
            Assert.False(await stocks.Deactivate(99, "m2"));
            var row = Assert.Single(await stocks.GetByClientId(1));
            Assert.True(row.IsDeleted);
            Assert.Equal("m2", (await db.ClientStocks.FindAsync(stock.ClientStockId)).ModifiedId);
        }

        [Fact]
        public async Task NextCodeCountsPerClientAndEditChecksTheParent()
        {
            await lockers.Insert(new ClientLockerViewModel { ClientId = 1, Name = "A" }, "m1");
            var locker = await lockers.Insert(new ClientLockerViewModel { ClientId = 1, Name = "B" }, "m1");
            await lockers.Insert(new ClientLockerViewModel { ClientId = 2, Name = "C" }, "m1");
            // NextCode is the client's row count plus one: client 1 has 2 rows, giving 3; client 2
            // has 1, giving 2; client 3 has none, giving 1.
            Assert.Equal((3, 2, 1), (lockers.NextCode<ClientLocker>(1), lockers.NextCode<ClientLocker>(2), lockers.NextCode<ClientLocker>(3)));

            var moved = new ClientLockerViewModel { ClientLockerId = locker.ClientLockerId, ClientId = 2, Name = "Moved" };
            // The model says client 2 but the stored row is client 1's, so the ClientId parent
            // check refuses the edit with null.
            Assert.Null(await lockers.Edit(moved, "m1", "ClientId"));
            // The name is still B because Edit returns before mapping the model onto the tracked
            // entity.
            Assert.Equal("B", (await db.ClientLockers.FindAsync(locker.ClientLockerId)).Name);
            moved.ClientId = 1;
            // With ClientId matching, the same model passes the check and is saved.
            Assert.Equal("Moved", (await lockers.Edit(moved, "m1", "ClientId")).Name);
            moved.ClientLockerId = 99;
            Assert.Null(await lockers.Edit(moved, "m1", "ClientId"));
        }

        [Fact]
        public async Task InsertThatFailsIsLoggedAndAnsweredWithNull()
        {
            // Every insert into ClientLockers now aborts, which sends Insert into SaveAndMap's
            // catch.
            db.Database.ExecuteSqlRaw("CREATE TRIGGER Fail BEFORE INSERT ON ClientLockers BEGIN SELECT RAISE(ABORT, 'provoked'); END");

            Assert.Null(await lockers.Insert(new ClientLockerViewModel { ClientId = 1, Name = "A" }, "m1"));
            // The operation name is the entity type name plus the step, and UserId is the manager
            // id given to Insert.
            Assert.Equal("m1", Assert.Single(Logged("ClientLocker/Insert"))["UserId"]);
        }
    }
}
