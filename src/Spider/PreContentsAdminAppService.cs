/*
 * Admin service for pre-collected content records, each split into a header entity holding title,
 * code, URL, status and corresponding fields, plus an optional detail entity holding the body
 * text, linked by PreContentId. Writes go through the managers, which build or modify an entity,
 * and then through a repository, which persists it. Inserts save the header first because its Id
 * links the detail row. Reads and updates look the header up by Id and throw
 * DataNotExistsErrorException when it is absent. The detail row is handled as optional: merged in
 * when present, created on update when missing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AutoMapper;
using QuaviNia.XTime.Spider.Spider;
using QuaviNia.XTime.Spider.Permissions;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Spider.Spider.Admin.Dtos;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Spider.Spider
{
    /// <summary>
    /// QuaviNia.XTime.Spider.PreContents 服务接口实现
    /// </summary>
    public class PreContentsAdminAppService : SpiderAppService, IPreContentsAdminAppService
    {
        /// <summary>
        /// Header rows; queried directly and also joined with source sites for paging.
        /// </summary>
        private readonly IPreContentsRepository _preContentsRepository;
        /// <summary>
        /// Detail rows holding Content; looked up by PreContentId, not by their own Id.
        /// </summary>
        private readonly IPreContentInfosRepository _preContentInfosRepository;

        /// <summary>
        /// The managers build and modify entities but do not save them, so each manager call here
        /// is followed by a repository insert or update.
        /// </summary>
        private readonly Manager.PreContentInfosManager _preContentInfosManager;
        private readonly Manager.PreContentsManager _preContentsManager;
        private readonly ISourceSitesRepository _sourceSitesRepository;

        public PreContentsAdminAppService(IPreContentsRepository preContentsRepository,
            IPreContentInfosRepository preContentInfosRepository,
            Manager.PreContentInfosManager preContentInfosManager,
            Manager.PreContentsManager preContentsManager,
            ISourceSitesRepository sourceSitesRepository)
        {
            _preContentsRepository = preContentsRepository;
            _preContentInfosRepository = preContentInfosRepository;
            _preContentInfosManager = preContentInfosManager;
            _preContentsManager = preContentsManager;
            _sourceSitesRepository = sourceSitesRepository;
        }

        /// <summary>
        /// 按关键词分页查询
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task<PagedResultDto<PreContentsPageDto>> GetPageAsync(PreContentsPageRequestDto input)
        {
            var ret = new PagedResultDto<PreContentsPageDto>();
            // Converts the caller's page size and skip count into the request shape that PageBy
            // expects.
            var inputDto = new PagedAndSortedResultRequestDto
            {
                MaxResultCount = input.PageSize,
                SkipCount = input.GetSkipCount(),
            };
            //创建一个预加载的查询
            var detailQuery = (await _preContentsRepository.GetQueryableAsync().ConfigureAwait(false)).Join(await _sourceSitesRepository.GetQueryableAsync().ConfigureAwait(false),
                preContents => preContents.SourceSiteId,
                sourceSites => sourceSites.Id,
                (preContents, sourceSites) => new
                {
                    preContents,
                    sourceSites
                }).Where(a => a.preContents.ChannelId == input.ChannelId)
            .WhereIf(input.Status != null, x => x.preContents.Status == input.Status)
            .WhereIf(input.DealStatus != null, x => x.preContents.DealStatus == input.DealStatus)
            .WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.preContents.Title.Contains(input.Keyword));

            // The count uses the fully filtered join before paging, so TotalCount covers every
            // match, not only this page. The join is an inner join: a header whose SourceSiteId
            // matches no source site is left out of both the count and the items. ChannelId is
            // always filtered on; status, deal status and keyword apply only when supplied.
            ret.TotalCount = detailQuery.Count();
            // The projection runs after PageBy, so only the requested page is shaped into DTOs,
            // each carrying the joined source site's Title.
            var data = detailQuery.PageBy(inputDto).Select(x => new PreContentsPageDto
            {
                Title = x.preContents.Title,
                Code = x.preContents.Code,
                DealStatus = x.preContents.DealStatus,
                Id = x.preContents.Id,
                SourceSiteId = x.preContents.SourceSiteId,
                SourceSiteTitle = x.sourceSites.Title,
                Status = x.preContents.Status,
                Url = x.preContents.Url
            });
            ret.Items = data.ToList();
            return ret;
        }


        /// <summary>
        /// 获取预备采集内容
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public virtual async Task<PreContentsDto> GetAsync(Guid id)
        {
            var model = await _preContentsRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null) throw new DataNotExistsErrorException(nameof(id));
            var ret = ObjectMapper.Map<PreContents, PreContentsDto>(model);
            // A missing detail row is not an error; Content then keeps whatever the mapping
            // produced.
            var info = await _preContentInfosRepository.FirstOrDefaultAsync(x => x.PreContentId == id).ConfigureAwait(false);
            if (info != null)
            {
                ret.Content = info.Content;
            }

            return ret;
        }


        /// <summary>
        /// 新增预备采集内容
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public async Task<PreContentsCreateResponseDto> InsertAsync(PreContentsCreateRequestDto input)
        {
            // The manager receives every header field except Content, which belongs to the
            // separate detail entity created below.
            var model = await _preContentsManager.CreateAsync(input.SourceSiteId, input.Title, input.Code, input.Url, input.CorrespondingID, input.CorrespondingTitle, input.Status, input.DealStatus).ConfigureAwait(false);
            // The inserted entity is reassigned so that its Id is available for linking the detail
            // row.
            model = await _preContentsRepository.InsertAsync(model).ConfigureAwait(false);
            //保存实体
            //增加详情内容
            PreContentInfos contentModel = await _preContentInfosManager.CreateAsync(model.Id, input.Content).ConfigureAwait(false);
            contentModel = await _preContentInfosRepository.InsertAsync(contentModel).ConfigureAwait(false);
            // The response is mapped from the header alone; the detail row is not part of it.
            return ObjectMapper.Map<PreContents, PreContentsCreateResponseDto>(model);
        }


        /// <summary>
        /// 修改预备采集内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task<PreContentsCreateResponseDto> UpdateAsync(Guid id, PreContentsUpdateRequestDto input)
        {
            var model = await _preContentsRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null) throw new DataNotExistsErrorException(nameof(id));
            // Every editable header field is replaced with the input value, including Status and
            // DealStatus, so omitted values overwrite the stored ones.
            model = await _preContentsManager.UpdateAsync(model, input.Title, input.Code, input.Url, input.CorrespondingID, input.CorrespondingTitle, input.Status, input.DealStatus).ConfigureAwait(false);
            model = await _preContentsRepository.UpdateAsync(model).ConfigureAwait(false);

            // Upsert of the detail row: update it when one exists, otherwise create one so the
            // record gains content.
            var contentModel = await _preContentInfosRepository.FirstOrDefaultAsync(x => x.PreContentId == model.Id).ConfigureAwait(false);
            if (contentModel != null)
            {
                contentModel = await _preContentInfosManager.UpdateAsync(contentModel, input.Content).ConfigureAwait(false);
                contentModel = await _preContentInfosRepository.UpdateAsync(contentModel).ConfigureAwait(false);
            }
            else
            {
                // id is the same value as model.Id here, since the header was found by that id.
                contentModel = await _preContentInfosManager.CreateAsync(id, input.Content).ConfigureAwait(false);
                contentModel = await _preContentInfosRepository.InsertAsync(contentModel).ConfigureAwait(false);
            }

            return ObjectMapper.Map<PreContents, PreContentsCreateResponseDto>(model);
        }

        /// <summary>
        /// 更新采集对应结果
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task<PreContentsCreateResponseDto> UpdateCorrespondingAsync(Guid id, PreContentUpdateCorrespondingRequestDto input)
        {
            var model = await _preContentsRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null) throw new DataNotExistsErrorException(nameof(id));
            // Title, Code and Url are passed back unchanged. The status is forced to
            // SpiderCompleted and the deal status reset to Untreated, whatever they were before.
            model = await _preContentsManager.UpdateAsync(model, model.Title, model.Code, model.Url, input.CorrespondingID, input.CorrespondingTitle, Enum.PreContentStatus.SpiderCompleted, Enum.DealStatus.Untreated).ConfigureAwait(false);
            model = await _preContentsRepository.UpdateAsync(model).ConfigureAwait(false);
            return ObjectMapper.Map<PreContents, PreContentsCreateResponseDto>(model);
        }


        /// <summary>
        /// 根据来源Code查询采集内容，判断是否存在相同的
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task<PreContentsDto> SelectAsync(PreContentSelectByCodeRequestDto input)
        {
            // Matching ignores case and trims only the input, not the stored code. For example,
            // input " AB1 " for a given source site matches a stored "ab1" on that site. The same
            // code under another source site does not match.
            var model = await _preContentsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == input.Code.Trim().ToLower() && x.SourceSiteId == input.SourceSiteId).ConfigureAwait(false);
            // When no match is found the method throws rather than returning null, so a caller
            // checking for duplicates treats the exception as "no existing record".
            if (model == null) throw new DataNotExistsErrorException(nameof(input.Code));
            return ObjectMapper.Map<PreContents, PreContentsDto>(model);
        }
    }
}
