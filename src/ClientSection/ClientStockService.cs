/*
 * Serves client stock records from the SQL context: an id-and-name list per client, a mapped
 * view-model list per client, and a soft deactivation. Other operations come from the base
 * service. Delete is blocked, so removal has to go through Deactivate.
 */
using Model;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using MangerModel.ClientSection;
using Model.ClientSection;
using Mongo;
using MongoDB.Driver;

namespace MangerService.ClientSection
{
    public class ClientStockService: BaseBusinessService<Model.ClientSection.ClientStock, ClientStockViewModel>, IClientStockService
    {
        public ClientStockService(SqlContext db, IMapper mapper, IMongoDatabaseSettings mongoDBSettings, IMongoClient mongoClient): base(db, mapper, mongoDBSettings, mongoClient)
        {

        }
        /// <summary>
        /// Projects each row to an anonymous object holding only the id and name, so callers get a
        /// lightweight list for that client.
        /// </summary>
        public async Task<object> GetAllSimple(int clientId)
        {
            return await db.ClientStocks.Where(s => s.ClientId== clientId).Select(s => new
            {
                s.ClientStockId,
                s.Name,
            }).ToListAsync();
        }
        /// <summary>
        /// Always throws, so callers of the base interface cannot hard-delete a stock row.
        /// </summary>
        public override Task<bool> Delete(int id, string managerId)
        {
            throw new Exception("you're not allowed to call this function");
        }
        /// <summary>
        /// Returns false when no row has the id or when saving throws. On success the row stays in
        /// the table, flagged as deleted with a UTC time and the manager's id.
        /// </summary>
        public async Task<bool> Deactivate(int id, string managerId)
        {
            var entity = await db.ClientStocks.Where(s => s.ClientStockId == id).FirstOrDefaultAsync();
            if (entity == null)
                return false;
            entity.IsDeleted = true;
            entity.DeletedDate = DateTime.UtcNow;
            entity.ModifiedId = managerId;
            try
            {
                await db.SaveChangesAsync();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public async Task<List<ClientStockViewModel>> GetByClientId(int id)
        {
           
            var list = await db.ClientStocks.Where(x => x.ClientId == id).ToListAsync();
            return Mapper.Map<List<ClientStockViewModel>>(list);
        }

    }
}
