// Starts the stand-in for a MongoDB server (see StandInServer.cs) on 127.0.0.1, at the port given as
// the first argument (27017 when none; 0 takes a free one).
var server = new MongoStandIn.StandInServer(args.Length > 0 ? int.Parse(args[0]) : 27017);
server.Start();
Console.Error.WriteLine("MongoDB stand-in listening on 127.0.0.1:" + server.Port);
await Task.Delay(Timeout.Infinite);
