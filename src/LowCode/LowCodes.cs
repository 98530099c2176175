/*
 * Defines a low-code form: its name, cover image, description, code, configuration string, status,
 * form type, application type and sort value. The form is an audited, soft-deletable,
 * tenant-scoped aggregate root. SiteId, ChannelId and Code have internal setters. LowCodesManager
 * assigns them after checking that the channel exists and that the code is unique within the site.
 * The other fields change only through Set methods. Those methods reject blank names and undefined
 * enum values, and return the same instance for chaining.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Enum.LowCode;

namespace QuaviNia.XTime.LowCode.LowCode
{
    /// <summary>
    /// 低代码管理
    /// </summary>
    public class LowCodes : AuditedAggregateRoot<Guid>, ISoftDelete, IMultiTenant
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
        /// 名称
        /// </summary>
        [MaxLength(200)]
        public string Name { get; private set; }
        /// <summary>
        /// 封面图片
        /// </summary>
        [MaxLength(500)]
        public string Thumb { get; private set; }
        /// <summary>
        /// 描述
        /// </summary>
        [MaxLength(500)]
        public string Synopsis { get; internal set; } = string.Empty;
        /// <summary>
        /// 编码
        /// </summary>
        [MaxLength(50)]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// 配置
        /// </summary>
        public string Config { get; private set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; }
        /// <summary>
        /// 类型
        /// </summary>
        public LowCodeType Type { get; private set; }
        /// <summary>
        /// 应用类型
        /// </summary>
        public SystemType SystemType { get; private set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; }
        /// <summary>
        /// Required by ISoftDelete; ABP's default filter hides forms marked deleted, including from
        /// the code-uniqueness lookup in LowCodesManager.
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Filled from the local clock at construction, separately from the CreationTime that
        /// AuditedAggregateRoot provides.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Parameterless constructor for ORM materialization.
        /// </summary>
        protected LowCodes()
        {
        }
        /// <summary>
        /// SiteId is not a parameter here. It stays Guid.Empty until LowCodesManager copies it from
        /// the channel.
        /// </summary>
        internal LowCodes(
            Guid id,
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
        ) : base(id)
        {
            // Values are assigned without checks; validation happens only in the Set methods,
            // which the manager calls after constructing placeholders.
            ChannelId = channelId;
            Name = name;
            Thumb = thumb;
            Synopsis = synopsis;
            Code = code;
            Config = config;
            Status = status;
            Type = type;
            SystemType = systemType;
            Sort = sort;
        }

        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public LowCodes SetName(
            [Required][MaxLength(200)] string name
            )
        {
            // Only blankness is checked here. The 200-character limit is declared by attributes
            // and not tested in this body.
            Check.NotNullOrWhiteSpace(name, nameof(name));

            Name = name;
            return this;
        }
        /// <summary>
        /// 设置图片
        /// </summary>
        /// <param name="thumb">封面图片</param>
        /// <returns></returns>
        public LowCodes SetThumb(
            [MaxLength(500)] string thumb
        )
        {
            // Accepts null and any length; the body itself does no validation.
            Thumb = thumb;
            return this;
        }
        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="synopsis">描述</param>
        /// <returns></returns>
        public LowCodes SetSynopsis(
            [MaxLength(500)] string synopsis
        )
        {
            // Accepts null even though the property starts as string.Empty.
            Synopsis = synopsis;
            return this;
        }
        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public LowCodes SetConfig(string config)
        {
            // Stored as given, with no format or null check.
            Config = config;
            return this;
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status">状态</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public LowCodes SetStatus(Status status)
        {
            // Undefined numeric values cast to Status are rejected before assignment.
            if (!System.Enum.IsDefined(typeof(Status), status))
            {
                throw new ArgumentException("{0}参数错误", nameof(status));
            }

            Status = status;
            return this;
        }
        /// <summary>
        /// 设置类型
        /// </summary>
        /// <param name="lowCodeType">类型</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public LowCodes SetType(
            LowCodeType lowCodeType
        )
        {
            // The same defined-value check as SetStatus, applied to LowCodeType.
            if (!System.Enum.IsDefined(typeof(LowCodeType), lowCodeType))
            {
                throw new ArgumentException("{0}参数错误", nameof(lowCodeType));
            }

            Type = lowCodeType;
            return this;
        }
        /// <summary>
        /// 设置应用类型
        /// </summary>
        /// <param name="systemType">系统应用类型</param>
        /// <returns></returns>
        public LowCodes SetSystemType(
            SystemType systemType
        )
        {
            // The same defined-value check, applied to SystemType.
            if (!System.Enum.IsDefined(typeof(SystemType), systemType))
            {
                throw new ArgumentException("{0}参数错误", nameof(systemType));
            }

            SystemType = systemType;
            return this;
        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        public LowCodes SetSort(int sort)
        {
            // Any int, including negative, is accepted.
            Sort = sort;
            return this;
        }

    }
}
