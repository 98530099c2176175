/*
 * Creates and updates submitted records of low-code forms. Creation builds a record with
 * placeholder values, then looks up the parent form to copy its site and channel ids. It then
 * applies the caller's values through the entity's setters and inserts the record. Because the
 * lookup and validation happen first, a missing form, an undefined status or blank content throws
 * before anything is inserted. Updating a record changes only its status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.LowCode.LowCode.Manager
{
    /// <summary>
    /// 低代码记录管理
    /// </summary>
    public class LowCodeRecordsManager : DomainService
    {
        private readonly IChannelsRepository _channelsRepository;
        /// <summary>
        /// Used to resolve the parent form whose site and channel the record inherits.
        /// </summary>
        private readonly ILowCodesRepository _lowCodesRepository;
        private readonly ILowCodeRecordsRepository _lowCodeRecordsRepository;
        public LowCodeRecordsManager(IChannelsRepository channelsRepository, ILowCodesRepository lowCodesRepository, ILowCodeRecordsRepository lowCodeRecordsRepository)
        {
            _channelsRepository = channelsRepository;
            _lowCodesRepository = lowCodesRepository;
            _lowCodeRecordsRepository = lowCodeRecordsRepository;
        }

        /// <summary>
        /// A record's SiteId and ChannelId come from its form, never from the caller.
        /// </summary>
        public async Task<LowCodeRecords> CreateAsync(
            Guid lowCodeId,
            Guid userId,
            Guid? inviterId,
            string content,
            Status status,
            int sort
        )
        {
            // Placeholders only; every field except the id is overwritten by the calls that
            // follow.
            var lowCodeRecords = new LowCodeRecords(
                id: GuidGenerator.Create(),
                lowCodeId: Guid.Empty,
                userId: Guid.Empty,
                inviterId: default,
                content: String.Empty,
                status: Status.Disable,
                sort: 0
            );
            // Runs first, so an unknown form id fails before any other field is applied.
            await SetLowCodeId(lowCodeRecords, lowCodeId).ConfigureAwait(false);
            lowCodeRecords.SetStatus(status);
            lowCodeRecords.SetSort(sort);
            // Throws ArgumentException when content is null or whitespace.
            lowCodeRecords.SetContent(content);
            lowCodeRecords.SetUserId(userId);
            lowCodeRecords.SetInviterId(inviterId);

            // The entity returned by the repository is what is handed back.
            lowCodeRecords = await _lowCodeRecordsRepository.InsertAsync(lowCodeRecords).ConfigureAwait(false);

            return lowCodeRecords;
        }

        public virtual async Task<LowCodeRecords> UpdateAsync(
            Guid id,
            Status status
        )
        {
            var lowCodeRecords = await _lowCodeRecordsRepository.GetAsync(id).ConfigureAwait(false);
            // Raises BusinessException if the repository returns null for the id.
            if(lowCodeRecords == null)
            {
                throw new BusinessException("{0}不存在。", nameof(id));
            }
            
            // Only the status changes; content, user, inviter and sort keep their stored values.
            lowCodeRecords.SetStatus(status); 
          
            lowCodeRecords = await _lowCodeRecordsRepository.UpdateAsync(lowCodeRecords).ConfigureAwait(false);

            return lowCodeRecords;
        }

        /// <summary>
        /// 设置关联表单
        /// </summary>
        /// <param name="lowCodeRecords"></param>
        /// <param name="lowCodeId"></param>
        /// <returns></returns>
        /// <exception cref="BusinessException"></exception>
        private async Task SetLowCodeId(
            [Required(ErrorMessage = "{0}不能为空。")] LowCodeRecords lowCodeRecords,
            [Required(ErrorMessage = "{0}不能为空。")] Guid lowCodeId
        )
        {
            // Guid.Empty is rejected before querying the repository.
            if (lowCodeId == default)
            {
                throw new BusinessException("{0}不存在。", nameof(lowCodeId));
            }
            var lowCode = await _lowCodesRepository.GetAsync(lowCodeId).ConfigureAwait(false);
            if (lowCode == null)
            {
                throw new BusinessException("{0}不存在。", nameof(lowCodeId));
            }
            // Copies placement from the form, so a record always sits in the same site and channel
            // as its form.
            lowCodeRecords.ChannelId = lowCode.ChannelId;
            lowCodeRecords.SiteId = lowCode.SiteId;
            lowCodeRecords.LowCodeId = lowCode.Id;
        }
    }
}
