/*
 * Generic contract shared by the business services. T2 is the view model accepted and returned,
 * and T1 appears in no member.
 */
using Model;
using Core.Interface;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using MongoDB.Driver;
using Mongo;

namespace MangerService
{
    /// <summary>
    /// Implementations bind T1 to their entity type, as ClientStockService does with ClientStock.
    /// </summary>
    public interface IBaseBusinessService<T1,T2>
    {
        Task<List<T2>> GetAll();
        Task<T2> GetById(int id, string mangerId);
        Task<T2> Insert(T2 model, string mangerId);
        Task<T2> Edit(T2 model, string mangerId);
        Task<T2> Edit(T2 model, string mangerId, string dbFNToCheckParent);
        Task<bool> Delete(int id, string mangerId);
        /// <summary>
        /// Restricted to types implementing IClientInterface, and takes the client id whose next
        /// code is wanted.
        /// </summary>
        int NextCode<T>(int clientId) where T : class, IClientInterface;
    }
}
