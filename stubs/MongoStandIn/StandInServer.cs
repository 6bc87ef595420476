// Stand-in for a MongoDB server, not a MongoDB server: it answers over the wire protocol only what
// MongoDB.Driver 3.14 sends for the error log (handshake, insert, find), keeping documents in memory.
using System.Net;
using System.Net.Sockets;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoStandIn
{
    public class StandInServer
    {
        private const int OpReply = 1;
        private const int OpQuery = 2004;
        private const int OpMsg = 2013;
        private readonly TcpListener listener;
        private readonly Dictionary<string, List<BsonDocument>> collections = new Dictionary<string, List<BsonDocument>>();

        public StandInServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Start()
        {
            listener.Start();
            _ = Accept();
        }

        private async Task Accept()
        {
            while (true)
            {
                _ = Serve(await listener.AcceptTcpClientAsync());
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var header = new byte[16];
                try
                {
                    while (true)
                    {
                        await stream.ReadExactlyAsync(header);
                        var body = new byte[BitConverter.ToInt32(header, 0) - 16];
                        await stream.ReadExactlyAsync(body);
                        var requestId = BitConverter.ToInt32(header, 4);
                        var opCode = BitConverter.ToInt32(header, 12);
                        if (opCode == OpQuery)
                        {
                            // flags, then the collection name as a cstring, then skip and limit
                            var position = Array.IndexOf(body, (byte)0, 4) + 9;
                            var reply = Handle(ReadDocument(body, position), new List<BsonDocument>());
                            await Write(stream, requestId, OpReply, new byte[20], reply);
                        }
                        else if (opCode == OpMsg)
                        {
                            await Write(stream, requestId, OpMsg, new byte[5], ReadMessage(body));
                        }
                    }
                }
                catch (Exception ex) when (ex is EndOfStreamException || ex is IOException)
                {
                }
            }
        }

        private BsonDocument ReadMessage(byte[] body)
        {
            // When bit 0 of the flags is set, the trailing checksum is skipped here, whereas a
            // MongoDB server verifies it.
            var end = body.Length - ((BitConverter.ToInt32(body, 0) & 1) == 1 ? 4 : 0);
            BsonDocument command = null;
            var documents = new List<BsonDocument>();
            var position = 4;
            while (position < end)
            {
                var kind = body[position++];
                if (kind == 0)
                {
                    command = ReadDocument(body, position);
                    position += BitConverter.ToInt32(body, position);
                    continue;
                }
                var sectionEnd = position + BitConverter.ToInt32(body, position);
                position = Array.IndexOf(body, (byte)0, position + 4) + 1;
                while (position < sectionEnd)
                {
                    documents.Add(ReadDocument(body, position));
                    position += BitConverter.ToInt32(body, position);
                }
            }
            return Handle(command, documents);
        }

        private static BsonDocument ReadDocument(byte[] body, int position)
        {
            return BsonSerializer.Deserialize<BsonDocument>(body[position..(position + BitConverter.ToInt32(body, position))]);
        }

        private BsonDocument Handle(BsonDocument command, List<BsonDocument> documents)
        {
            var name = command.GetElement(0).Name;
            if (name == "isMaster" || name == "ismaster" || name == "hello")
            {
                return new BsonDocument
                {
                    { "ismaster", true },
                    { "isWritablePrimary", true },
                    { "helloOk", true },
                    { "minWireVersion", 0 },
                    { "maxWireVersion", 17 },
                    { "maxBsonObjectSize", 16 * 1024 * 1024 },
                    { "maxMessageSizeBytes", 48000000 },
                    { "maxWriteBatchSize", 100000 },
                    { "localTime", DateTime.UtcNow },
                    { "ok", 1 }
                };
            }
            // Any other command is answered ok:1 without being carried out, whereas a MongoDB
            // server runs it or answers an error for an unknown command.
            if (name != "insert" && name != "find")
            {
                return new BsonDocument { { "ok", 1 } };
            }
            var key = command["$db"] + "." + command[0];
            lock (collections)
            {
                if (!collections.TryGetValue(key, out var stored))
                {
                    stored = collections[key] = new List<BsonDocument>();
                }
                if (name == "insert")
                {
                    // Documents are stored as sent: no _id is added and a duplicate _id is not
                    // refused, unlike a MongoDB server, which does both.
                    stored.AddRange(documents);
                    documents.ForEach(document => Console.WriteLine(document.ToJson()));
                    return new BsonDocument { { "n", documents.Count }, { "ok", 1 } };
                }
                var filter = command.GetValue("filter", new BsonDocument()).AsBsonDocument;
                // Each filter field must equal the stored field exactly, so query operators are
                // not applied; skip, limit, sort and projection are ignored too, and every match
                // comes back in the first batch.
                var found = stored.Where(document => filter.All(field => document.GetValue(field.Name, BsonNull.Value) == field.Value));
                var cursor = new BsonDocument { { "firstBatch", new BsonArray(found) }, { "id", 0L }, { "ns", key } };
                return new BsonDocument { { "cursor", cursor }, { "ok", 1 } };
            }
        }

        private static async Task Write(NetworkStream stream, int responseTo, int opCode, byte[] prefix, BsonDocument document)
        {
            if (opCode == OpReply)
            {
                BitConverter.GetBytes(1).CopyTo(prefix, 16);
            }
            var bson = document.ToBson();
            var message = new byte[16 + prefix.Length + bson.Length];
            BitConverter.GetBytes(message.Length).CopyTo(message, 0);
            BitConverter.GetBytes(responseTo).CopyTo(message, 8);
            BitConverter.GetBytes(opCode).CopyTo(message, 12);
            prefix.CopyTo(message, 16);
            bson.CopyTo(message, 16 + prefix.Length);
            await stream.WriteAsync(message);
        }
    }
}
