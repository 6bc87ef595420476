using AutoMapper;
using Core.Interface;
using Microsoft.EntityFrameworkCore;
using Model;
using Mongo;
using MongoDB.Driver;

namespace MangerService
{
    /// <summary>
    /// Generic CRUD over the entity T1, taking and returning the view model T2; each service
    /// supplies its own Delete.
    /// </summary>
    public abstract class BaseBusinessService<T1, T2> : BaseService, IBaseBusinessService<T1, T2> where T1 : class
    {
        public BaseBusinessService(SqlContext db, IMapper mapper, IMongoDatabaseSettings mongoDBSettings, IMongoClient mongoClient) : base(db, mapper, mongoDBSettings, mongoClient)
        {
        }

        public async Task<List<T2>> GetAll()
        {
            var list = await db.Set<T1>().ToListAsync();
            return Mapper.Map<List<T2>>(list);
        }

        public async Task<T2> GetById(int id, string mangerId)
        {
            var entity = await db.Set<T1>().FindAsync(id);
            return Mapper.Map<T2>(entity);
        }

        public async Task<T2> Insert(T2 model, string mangerId)
        {
            var entity = Mapper.Map<T1>(model);
            db.Set<T1>().Add(entity);
            return await SaveAndMap(entity, model, mangerId, "Insert");
        }

        public Task<T2> Edit(T2 model, string mangerId)
        {
            return Edit(model, mangerId, null);
        }

        /// <summary>
        /// With dbFNToCheckParent set, edits only when the stored row's property of that name
        /// holds the same value as the model's; otherwise returns null.
        /// </summary>
        public async Task<T2> Edit(T2 model, string mangerId, string dbFNToCheckParent)
        {
            var keyName = db.Model.FindEntityType(typeof(T1)).FindPrimaryKey().Properties[0].Name;
            var entity = await db.Set<T1>().FindAsync(typeof(T2).GetProperty(keyName).GetValue(model));
            if (entity == null) { return default; }
            if (dbFNToCheckParent != null
                && !Equals(typeof(T1).GetProperty(dbFNToCheckParent).GetValue(entity), typeof(T2).GetProperty(dbFNToCheckParent).GetValue(model)))
            {
                return default;
            }
            Mapper.Map(model, entity);
            return await SaveAndMap(entity, model, mangerId, "Edit");
        }

        /// <summary>
        /// Saves the pending change and answers the entity mapped back; a failed save is logged and
        /// answered with null.
        /// </summary>
        private async Task<T2> SaveAndMap(T1 entity, T2 model, string mangerId, string operation)
        {
            try
            {
                await db.SaveChangesAsync();
                return Mapper.Map<T2>(entity);
            }
            catch (Exception ex)
            {
                await LogError(ex, typeof(T1).Name + "/" + operation, mangerId, model);
                return default;
            }
        }

        public abstract Task<bool> Delete(int id, string mangerId);

        public int NextCode<T>(int clientId) where T : class, IClientInterface
        {
            return db.Set<T>().Count(s => s.ClientId == clientId) + 1;
        }
    }
}
