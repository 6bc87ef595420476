/*
 * Manages client lockers on top of the generic business service for ClientLocker and its view
 * model. It lists a client's lockers either as id and name pairs or as full view models. Removal
 * goes through Deactivate, which flags the row as deleted, while the inherited Delete is
 * overridden to throw.
 */
using AutoMapper;
using Core;
using MangerModel.ClientSection;
using Microsoft.EntityFrameworkCore;
using Model;
using Model.ClientSection;
using Mongo;
using MongoDB.Driver;

namespace MangerService.ClientSection
{
    public class ClientLockerService : BaseBusinessService<ClientLocker, ClientLockerViewModel>
    , IClientLockerService
    {
        public ClientLockerService(SqlContext db, IMapper mapper, IMongoDatabaseSettings mongoDBSettings, IMongoClient mongoClient) : base(db, mapper, mongoDBSettings, mongoClient)
        {
           

        }


        /// <summary>
        /// Projects to anonymous objects with id and name, so the result is typed only as object;
        /// the query filters on ClientId alone.
        /// </summary>
        public async Task<object> GetAllSimple(int clientId)
        {
            return await db.ClientLockers.Where(s=>s.ClientId== clientId).Select(s => new
            {
                id = s.ClientLockerId,
                name = s.Name
                

            }).ToListAsync();
        }
        public override Task<bool> Delete(int id, string managerId)
        {
            throw new Exception("you're not allowed to call this function");
        }
        /// <summary>
        /// Finds the locker by its id alone, not by client. Returns false when no row exists, or
        /// when the save fails after logging. Sets DeletedDate and ModifiedId.
        /// </summary>
        public  async Task<bool> Deactivate(int id, string managerId)
        {
            var entity = await db.ClientLockers.Where(s=> s.ClientLockerId == id).FirstOrDefaultAsync();
            if (entity == null) { return false; }
            entity.IsDeleted = true;
            entity.DeletedDate = DateTime.UtcNow;
            entity.ModifiedId = managerId;
            try
            {
                await db.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {

                await LogError(ex, "ClientLocker/Deactivate", managerId, id);
                return false;
            }
           
        }

        /// <summary>
        /// The id parameter is a client id; every locker of that client is returned, mapped to view
        /// models.
        /// </summary>
        public async Task<List<ClientLockerViewModel>> GetByClientId(int id)
        {
            var ClientLockerList = await db.ClientLockers
                .Where(x => x.ClientId == id).ToListAsync();

            return Mapper.Map<List<ClientLockerViewModel>>(ClientLockerList);
        }
    }
}
