/*
 * Describes the container control to the catalog of editable controls: its type sign, thumbnail,
 * tooltip and display name. The sign constant is also the factory's registration key, so both stay
 * tied to one value.
 */
using Autofac;
using Common;
using Common._3dpControl;
using System;
using UnityEngine;

namespace ContainerControl
{
    /// <summary>
    /// 容器
    /// </summary>
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Edit)]
    [Register(typeof(IControlInfo), "ContainerInfo")]
    class ContainerInfo : IControlInfo
    {
        /// <summary>
        /// 控件标记
        /// </summary>
        public const string ControlSign = "ContainerControl";
        /// <summary>
        /// 获取控件标记
        /// </summary>
        public string Type
        {
            get { return ControlSign; }
        }
        /// <summary>
        /// 获取缩略图
        /// </summary>
        public Texture2D ThumbnailTexture
        {
            // The thumbnail is looked up by type sign on every read; nothing is cached here.
            get { return ResourceLoader.GetThumbnail(this.Type); }
        }
        /// <summary>
        /// 获取工具提示
        /// </summary>
        public string Tooltip { 
            // The tooltip and the control name return the same fixed text.
            get { return "容器"; }
        }
        /// <summary>
        /// 控件名
        /// </summary>
        public string ControlName
        {
            get { return "容器"; }
        }
    }
}
