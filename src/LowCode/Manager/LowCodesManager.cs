/*
 * Creates and updates low-code forms. Creation builds a form with placeholder values, then sets
 * the channel, which also copies that channel's SiteId. It then checks that the code is unique
 * within that site, applies the remaining fields through the entity's setters and inserts the
 * form. Updating changes only name, thumbnail, description, config, status and sort. Channel,
 * code, type and application type stay as created. SetCode is public and can also be used to
 * change an existing form's code under the same uniqueness rule.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.LowCode;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.LowCode.LowCode.Manager
{
    /// <summary>
    /// 低代码表单管理
    /// </summary>
    public class LowCodesManager : DomainService
    {
        /// <summary>
        /// Used to confirm that the channel exists and to read its SiteId.
        /// </summary>
        private readonly IChannelsRepository _channelsRepository;
        private readonly ILowCodesRepository _lowCodesRepository;
        public LowCodesManager(IChannelsRepository channelsRepository, ILowCodesRepository lowCodesRepository)
        {
            _channelsRepository = channelsRepository;
            _lowCodesRepository = lowCodesRepository;
        }

        /// <summary>
        /// 创建低代码
        /// </summary>
        /// <returns></returns>
        public async Task<LowCodes> CreateAsync(
            Guid channelId,
            string name,
            string thumb,
            string synopsis,
            string code,
            string config,
            Status status,
            LowCodeType type,
            SystemType systemType,
            int sort
        )
        {
            // Code starts as String.Empty so that SetCode treats the form as new and rejects any
            // existing match in the site.
            var lowCodes = new LowCodes(
                id: GuidGenerator.Create(),
                channelId: Guid.Empty,
                name: String.Empty,
                thumb: String.Empty,
                synopsis: String.Empty,
                code: String.Empty,
                config: String.Empty,
                status: Status.Disable,
                type: LowCodeType.Form,
                systemType: SystemType.Web,
                sort: 0
            );
            await SetChannelId(lowCodes, channelId).ConfigureAwait(false);
            // SetCode runs after SetChannelId, so the duplicate query filters on the form's SiteId.
            await SetCode(lowCodes, code).ConfigureAwait(false);

            // Throws for a blank name. The channel and code checks have already run, but nothing
            // has been inserted yet.
            lowCodes.SetName(name);
            lowCodes.SetSort(sort);
            lowCodes.SetConfig(config);
            lowCodes.SetSynopsis(synopsis);
            lowCodes.SetStatus(status);
            lowCodes.SetThumb(thumb);
            // Type and application type are set only here; UpdateAsync never changes them.
            lowCodes.SetType(type);
            lowCodes.SetSystemType(systemType);

            lowCodes = await _lowCodesRepository.InsertAsync(lowCodes).ConfigureAwait(false);

            return lowCodes;
        }

        /// <summary>
        /// 更新低代码表单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="thumb"></param>
        /// <param name="synopsis"></param>
        /// <param name="config"></param>
        /// <param name="status"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        /// <exception cref="BusinessException"></exception>
        public virtual async Task<LowCodes> UpdateAsync(
            Guid id,
            string name,
            string thumb,
            string synopsis,
            string config,
            Status status,
            int sort
        )
        {
            var lowCodes = await _lowCodesRepository.GetAsync(id).ConfigureAwait(false);
            // Raises BusinessException if the repository returns null for the id.
            if(lowCodes == null)
            {
                throw new BusinessException("{0}不存在。", nameof(id));
            }

            // Code, channel, site, type and application type are left as stored.
            lowCodes.SetName(name);
            lowCodes.SetSort(sort);
            lowCodes.SetConfig(config);
            lowCodes.SetSynopsis(synopsis);
            lowCodes.SetStatus(status);
            lowCodes.SetThumb(thumb);

            lowCodes = await _lowCodesRepository.UpdateAsync(lowCodes).ConfigureAwait(false);

            return lowCodes;
        }

        /// <summary>
        /// 设置频道
        /// </summary>
        /// <param name="lowCodes">低代码表单</param>
        /// <param name="channelId">频道ID</param>
        /// <returns></returns>
        private async Task SetChannelId(
            [Required(ErrorMessage = "{0}不能为空。")] LowCodes lowCodes,
            [Required(ErrorMessage = "{0}不能为空。")] Guid channelId
        )
        {
            // Guid.Empty is rejected before querying the repository.
            if (channelId == default)
            {
                throw new BusinessException("{0}不存在。", nameof(channelId));
            }
            var channel = await _channelsRepository.GetAsync(channelId).ConfigureAwait(false);
            if (channel == null)
            {
                throw new BusinessException("{0}不存在。", nameof(channelId));
            }


            lowCodes.ChannelId = channel.Id;
            // The form's site comes from its channel, so a code's uniqueness scope follows the
            // chosen channel.
            lowCodes.SiteId = channel.SiteId;
        }

        /// <summary>
        /// 设置编码
        /// </summary>
        /// <param name="lowCodes"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public async Task SetCode([Required(ErrorMessage = "{0}不能为空。")] LowCodes lowCodes, [Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string code)
        {
            // The lookup trims the code, and the trimmed code is what gets stored.
            var lowCodesModel = (await _lowCodesRepository.GetListAsync(x => x.Code == code.Trim() && x.SiteId == lowCodes.SiteId).ConfigureAwait(false)).FirstOrDefault();
            // An empty Code means the form has no code yet, so any form in the site already using
            // this code is a conflict.
            if (string.IsNullOrEmpty(lowCodes.Code))
            {
                if (lowCodesModel != null)
                {
                    throw new ArgumentException(string.Format("{0}已经存在。", nameof(code)));
                }
            }
            else
            {
                // An existing form may keep its own code. For example, if form A already has
                // "abc", calling SetCode(A, "abc") passes, while form B in the same site asking
                // for " abc " trims to "abc", matches A and throws.
                if (lowCodesModel != null && lowCodesModel.Id != lowCodes.Id)
                {
                    throw new ArgumentException(string.Format("{0}已经存在。", nameof(code)));
                }
            }
            // Stores the trimmed value, the same one that was checked.
            lowCodes.Code = code.Trim();
        }
    }
}
