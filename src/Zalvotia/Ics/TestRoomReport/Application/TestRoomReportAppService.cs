using System;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.TestRoomReport.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoomReport;

/// <summary>
/// Reading, creating and updating one entity set by its Guid Id; members are mapped by name.
/// </summary>
public abstract class TestRoomReportAppService<TEntity, TDto, TCreateInput, TUpdateInput>
    where TEntity : class
{
    protected TestRoomReportDbContext DbContext { get; }

    protected TestRoomReportAppService(TestRoomReportDbContext dbContext)
    {
        DbContext = dbContext;
    }

    public virtual async Task<TDto> GetAsync(Guid id)
    {
        return await DbContext.Set<TEntity>().Where(e => EF.Property<Guid>(e, "Id") == id).ProjectToType<TDto>().SingleAsync();
    }

    public virtual async Task<TDto> CreateAsync(TCreateInput input)
    {
        var entity = input.Adapt<TEntity>();
        DbContext.Add(entity);
        await DbContext.SaveChangesAsync();
        return await GetAsync(DbContext.Entry(entity).Property<Guid>("Id").CurrentValue);
    }

    public virtual async Task<TDto> UpdateAsync(Guid id, TUpdateInput input)
    {
        input.Adapt(await DbContext.Set<TEntity>().FindAsync(id));
        await DbContext.SaveChangesAsync();
        return await GetAsync(id);
    }

    /// <summary>
    /// One page of the filtered and ordered query, with the count of all it holds.
    /// </summary>
    protected async Task<PagedResultDto<TDto>> GetPagedListAsync(IQueryable<TEntity> query, PagedAndSortedResultRequestDto input)
    {
        var items = await query.PageBy(input.SkipCount, input.MaxResultCount).ProjectToType<TDto>().ToListAsync();
        return new PagedResultDto<TDto>(await query.CountAsync(), items);
    }
}
