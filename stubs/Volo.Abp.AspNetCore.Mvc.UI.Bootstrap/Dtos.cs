// Stand-in for the DTO base classes of the ABP package Volo.Abp.Ddd.Application.Contracts.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }

    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
    {
        TotalCount = totalCount;
    }
}

/// <summary>
/// Lacks ABP's Sorting and its upper limit of 1000 on MaxResultCount.
/// </summary>
public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;
}
