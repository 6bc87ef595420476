/*
 * Extends base CRUD for towns with a bulk insert of a list that reports success as a bool, and a
 * listing of the towns in one state.
 */
using Model;
using Model.TuningSection;
using MangerModel.TuningSection;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using MongoDB.Driver;
using Mongo;

namespace MangerService.TuningSection
{
    public interface ITownService : IBaseBusinessService<Town, TownViewModel>
    {
        Task<bool> InsertList(List<TownViewModel> list, string mangerId);
        Task<List<TownViewModel>> GetAllByStateId(int stateId);
    }
}
