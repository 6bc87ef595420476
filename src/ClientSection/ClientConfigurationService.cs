/*
 * Reads and saves the configuration entries of one client through the SQL context, mapping rows to
 * view models with AutoMapper. Save walks the incoming list and picks an action per item: empty
 * Json with an id removes that row, Json without an id adds a row, and Json with an id updates it.
 * All of these changes are written by one SaveChangesAsync inside a transaction. The method then
 * returns the client's rows as re-read by GetClientConfiguration, or null after logging if
 * anything throws.
 */
using AutoMapper;
using Core;
using MangerModel.ClientSection;
using Microsoft.EntityFrameworkCore;
using Model;
using Model.ClientSection;
using Mongo;
using MongoDB.Driver;
using Newtonsoft.Json;

namespace MangerService.ClientSection
{
    public class ClientConfigurationService: BaseService
    , IClientConfigurationService
{
        public ClientConfigurationService(SqlContext db, IMapper mapper, IMongoDatabaseSettings mongoDBSettings, IMongoClient mongoClient) : base(db, mapper, mongoDBSettings, mongoClient)
        {
        }

        /// <summary>
        /// Returns every configuration row of the client, mapped to view models; an empty list when
        /// the client has none.
        /// </summary>
        public async Task<List<ClientConfigurationViewModel>> GetClientConfiguration(int clientId)
        {
            var res = await db.ClientConfigurations
                .Where(s => s.ClientId == clientId).ToListAsync();
            return Mapper.Map<List<ClientConfigurationViewModel>>(res);
        }


        /// <summary>
        /// Items act in list order, but nothing reaches the database until the single save near the
        /// end. For example, an item with id 5 and empty Json plus an item without id but with Json
        /// removes row 5 and inserts one row in the same commit.
        /// </summary>
        public async Task<List<ClientConfigurationViewModel>> Save(List<ClientConfigurationViewModel> list, int clientId, string mangerId)
        {
            // The transaction is opened before the loop so that the save and the commit cover
            // every item of the list together.
            var transaction = db.Database.BeginTransaction();
            try
            {

                foreach (var item in list)
                {

                    if (string.IsNullOrEmpty(item.Json))
                    {

                        // An item with neither Json nor an id matches no branch and is skipped.
                        if (item.ClientConfigurationId != null)
                        {
                            // Lookup filters on the clientId argument, so an id belonging to
                            // another client is skipped silently.
                            var ClientConfigurationExist = await db.ClientConfigurations.FirstOrDefaultAsync(s => s.ClientConfigurationId == item.ClientConfigurationId && s.ClientId == clientId);
                            if (ClientConfigurationExist != null)
                            {
                                db.ClientConfigurations.Remove(ClientConfigurationExist);
                            }

                        }
                    }
                    // add new or update existing
                    if (!string.IsNullOrEmpty(item.Json))
                    {

                        // New rows take the client from the clientId argument, not from the item,
                        // and only the type and Json from the item.
                        if (item.ClientConfigurationId == null)
                        {
                            db.ClientConfigurations.Add(new ClientConfiguration()
                            {
                                ClientId = clientId,
                                CreatedId = mangerId,
                                CreatedDate = DateTime.UtcNow,
                                ClientConfigurationTypeId = item.ClientConfigurationTypeId,
                                Json=item.Json
                            });
                        }
                        else
                        {
                            // An id that no longer exists, or belongs to another client, is
                            // ignored rather than treated as an error.
                            var ClientConfigurationExist = await db.ClientConfigurations.FirstOrDefaultAsync(s => s.ClientConfigurationId == item.ClientConfigurationId && s.ClientId == clientId);
                            if (ClientConfigurationExist != null)
                            {
                                ClientConfigurationExist.Json = item.Json;
                                ClientConfigurationExist.ModifiedId = mangerId;
                                ClientConfigurationExist.ModifiedDate = DateTime.UtcNow;
                            }

                        }
                    }


                }

                // save added, updated and deleted data into db
                await db.SaveChangesAsync();
                // Commit runs only after SaveChangesAsync has succeeded; a failing save jumps to
                // the catch with the transaction still open.
                await transaction.CommitAsync();
                await transaction.DisposeAsync();
                // The result reflects the database after the commit rather than echoing the input
                // list.
                return await GetClientConfiguration(clientId);
            }
            catch (Exception ex)
            {

                // The input list is logged with the exception; callers must treat a null result as
                // failure.
                await LogError(ex, GetType().Name + "/Operation", mangerId, list);
                // After a commit there is nothing left to roll back.
                if (db.Database.CurrentTransaction != null)
                {
                    await transaction.RollbackAsync();
                }
                await transaction.DisposeAsync();
                return null;
            }
            finally
            {

                transaction?.Dispose();
            }

        }
    }
}
