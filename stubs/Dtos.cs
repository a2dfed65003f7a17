// Stand-in for Volo.Abp.Ddd.Application.Contracts: the paging DTOs and PageBy that this project calls.
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Dtos
{
    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; }
    }

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }

        /// <summary>
        /// In this stub it defaults to 0; ABP's defaults to 10 and adds Sorting.
        /// </summary>
        public int MaxResultCount { get; set; }
    }
}

namespace System.Linq
{
    public static class PagedResultRequestQueryableExtensions
    {
        public static IQueryable<T> PageBy<T>(this IQueryable<T> query, PagedAndSortedResultRequestDto request)
        {
            return query.PageBy(request.SkipCount, request.MaxResultCount);
        }
    }
}
