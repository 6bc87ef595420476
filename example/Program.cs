// Plays the caller of the service layer: joins the parts as the API's start-up would, then calls
// each job once and prints what comes back.
using AutoMapper;
using MangerModel.ClientSection;
using MangerService;
using MangerService.ClientSection;
using Microsoft.EntityFrameworkCore;
using Model;
using Model.ClientSection;
using MongoDB.Driver;
using Newtonsoft.Json;

// A file database, so rows pile up across runs; EnsureCreated builds the schema only when
// example.db does not exist yet.
var db = new SqlContext(new DbContextOptionsBuilder<SqlContext>().UseSqlite("Data Source=example.db").Options);
db.Database.EnsureCreated();
// Insert and Edit need this profile's reverse maps to turn view models into entities.
var mapper = new MapperConfiguration(cfg => cfg.AddProfile<MappingProfile>()).CreateMapper();
var mongoDBSettings = new Mongo.MongoDatabaseSettings
{
    ConnectionString = Environment.GetEnvironmentVariable("MONGO_URL") ?? "mongodb://127.0.0.1:27017",
    DatabaseName = "MangerService"
};
var mongoClient = new MongoClient(mongoDBSettings.ConnectionString);
// All three services share one context and one MongoClient, so their changes meet in the same
// change tracker.
var configurations = new ClientConfigurationService(db, mapper, mongoDBSettings, mongoClient);
var lockers = new ClientLockerService(db, mapper, mongoDBSettings, mongoClient);
var stocks = new ClientStockService(db, mapper, mongoDBSettings, mongoClient);

const int clientId = 1;
const string managerId = "manager-1";
var entry = new ClientConfigurationViewModel { ClientId = clientId, ClientConfigurationTypeId = 1, Json = "{\"theme\":\"dark\"}" };
// Save takes the client id separately from the entry's own ClientId.
Console.WriteLine("Configuration Save: " + JsonConvert.SerializeObject(await configurations.Save(new List<ClientConfigurationViewModel> { entry }, clientId, managerId)));
Console.WriteLine("GetClientConfiguration: " + JsonConvert.SerializeObject(await configurations.GetClientConfiguration(clientId)));

var locker = await lockers.Insert(new ClientLockerViewModel { ClientId = clientId, Name = "Front desk" }, managerId);
Console.WriteLine("Locker Insert: " + JsonConvert.SerializeObject(locker));
Console.WriteLine("Locker GetAllSimple: " + JsonConvert.SerializeObject(await lockers.GetAllSimple(clientId)));
// Deactivate flags the locker instead of removing it, so GetByClientId below still lists it with
// IsDeleted true.
Console.WriteLine("Locker Deactivate: " + await lockers.Deactivate(locker.ClientLockerId, managerId));
Console.WriteLine("Locker GetByClientId: " + JsonConvert.SerializeObject(await lockers.GetByClientId(clientId)));

var stock = await stocks.Insert(new ClientStockViewModel { ClientId = clientId, Name = "Main store" }, managerId);
Console.WriteLine("Stock Insert: " + JsonConvert.SerializeObject(stock));
Console.WriteLine("Stock GetAllSimple: " + JsonConvert.SerializeObject(await stocks.GetAllSimple(clientId)));
Console.WriteLine("Stock Deactivate: " + await stocks.Deactivate(stock.ClientStockId, managerId));
Console.WriteLine("Stock GetByClientId: " + JsonConvert.SerializeObject(await stocks.GetByClientId(clientId)));

// Counts this client's lockers, deactivated ones included, and adds one: with a new example.db,
// one locker gives 2.
Console.WriteLine("Locker NextCode: " + lockers.NextCode<ClientLocker>(clientId));
