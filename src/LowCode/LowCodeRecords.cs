/*
 * Holds one submitted record of a low-code form: the form it belongs to, the submitting user, an
 * optional inviter, the submitted content, a status and a sort value. SiteId and ChannelId have
 * internal setters and are not set by the constructor. LowCodeRecordsManager copies them from the
 * parent form before inserting. Each Set method validates its input where it checks anything and
 * returns the same instance, so calls can be chained. The entity is soft-deletable and
 * tenant-scoped through the ABP interfaces it implements.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.LowCode.LowCode
{
    /// <summary>
    /// 低代码记录
    /// </summary>
    public class LowCodeRecords : Entity<Guid>, ISoftDelete, IMultiTenant
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 频道ID
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 低代码ID
        /// </summary>
        public Guid LowCodeId { get; set; }
        /// <summary>
        /// 用户
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 邀请人
        /// </summary>
        public Guid? InviterId { get; set; }
        /// <summary>
        /// 表单数据
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; internal set; }
        /// <summary>
        /// Required by ISoftDelete; with ABP's default data filter, rows where this is true are
        /// left out of queries.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Taken from the local clock when an instance is constructed, not UTC. It is separate from
        /// any ABP auditing time.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Parameterless constructor used when the ORM materializes rows.
        /// </summary>
        protected LowCodeRecords()
        {
        }

        /// <summary>
        /// Does no validation, and leaves SiteId and ChannelId at Guid.Empty until code in the
        /// assembly assigns them.
        /// </summary>
        internal LowCodeRecords(
            Guid id,
            Guid lowCodeId,
            Guid userId,
            Guid? inviterId,
            string content,
            Status status,
            int sort
        ) : base(id)
        {
            LowCodeId = lowCodeId;
            UserId = userId;
            InviterId = inviterId;
            Content = content;
            Status = status;
            Sort = sort;
        }

        /// <summary>
        /// 设置表单数据
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public LowCodeRecords SetContent(string content)
        {
            // Throws ArgumentException for null, empty or whitespace-only content, so a record can
            // never be given blank content through this method.
            Check.NotNullOrWhiteSpace(content, nameof(content));
            Content = content;
            return this;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public LowCodeRecords SetStatus(Status status)
        {
            // Enum.IsDefined rejects integers cast to Status that match no named member, so only
            // declared statuses can be stored.
            if (!System.Enum.IsDefined(typeof(Status), status))
            {
                // The second argument is the parameter name reported by the exception.
                throw new ArgumentException("{0}参数错误", nameof(status));
            }

            Status = status;
            return this;
        }

        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort"></param>
        /// <returns></returns>
        public LowCodeRecords SetSort(int sort)
        {
            // No range check: zero and negative values are accepted as given.
            Sort = sort;
            return this;
        }
        /// <summary>
        /// 设置用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public LowCodeRecords SetUserId(Guid userId)
        {
            UserId = userId;
            return this;
        }
        /// <summary>
        /// 设置邀请人
        /// </summary>
        /// <param name="inviterId"></param>
        /// <returns></returns>
        public LowCodeRecords SetInviterId(Guid? inviterId)
        {
            // Passing null clears the inviter.
            InviterId = inviterId;
            return this;
        }
    }
}
