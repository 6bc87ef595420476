/*
 * Minimal generic contract that only lists all items as T2.
 */
using Model;
using AutoMapper;
using Microsoft.Extensions.Options;
using MongoDB.Driver;
using Mongo;

namespace MangerService
{
    public interface IBaseSystemLookupService<T1,T2>
    {
        Task<List<T2>> GetAll();
    }
}
