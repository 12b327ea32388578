/*
 * Shared editor services and control contracts. A scene manager gives each GameObject a stable
 * guid, finds a node back by guid and relays hierarchy changes as an event. A loader supplies
 * placeholder thumbnails. Control is the base for all controls, and AddComponentAndInitialize adds
 * one so that its OnAwake runs before its Initialize.
 */
using Autofac;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// 场景管理
    /// </summary>
    public interface ISceneManager
    {
        string GetGuid(GameObject node);

        GameObject FindSceneNode(GameObject node, string guid);

        void HierarchyChanged(GameObject parent, GameObject child);
    }

    [Register(Singleton = true)]
    public class SceneManager : ISceneManager
    {
        /// <summary>
        /// Keyed by GameObject instance. Entries are only added, never removed, so a node keeps the
        /// same guid for the life of the singleton.
        /// </summary>
        private readonly Dictionary<GameObject, string> _guids = new Dictionary<GameObject, string>();

        /// <summary>
        /// 层级变化
        /// </summary>
        public event Action<GameObject, GameObject> HierarchyChangedEvent;

        /// <summary>
        /// 获取节点 guid，首次获取时分配
        /// </summary>
        public string GetGuid(GameObject node)
        {
            // The first call for a node creates and stores a new guid, and later calls return that
            // same string. A null node makes the dictionary throw ArgumentNullException.
            if (!this._guids.TryGetValue(node, out string guid))
            {
                guid = Guid.NewGuid().ToString();
                this._guids.Add(node, guid);
            }
            return guid;
        }

        public GameObject FindSceneNode(GameObject node, string guid)
        {
            // Scans every entry in turn. An unknown guid yields the default pair, whose Key is
            // null.
            return this._guids.FirstOrDefault(pair => pair.Value == guid).Key;
        }

        public void HierarchyChanged(GameObject parent, GameObject child)
        {
            // With no subscribers this call does nothing.
            this.HierarchyChangedEvent?.Invoke(parent, child);
        }
    }

    /// <summary>
    /// 资源加载
    /// </summary>
    public static class ResourceLoader
    {
        /// <summary>
        /// 缩略图：美术资源缺失，给空白占位
        /// </summary>
        public static Texture2D GetThumbnail(string type)
        {
            // Each call returns a new texture named after the given type, so a catalog's thumbnail
            // name equals its type string.
            return new Texture2D { name = type };
        }
    }
}

namespace Common._3dpControl
{
    public interface IControl
    {
    }

    /// <summary>
    /// 控件工厂
    /// </summary>
    public interface IControlFactory
    {
        IControl Create();

        IControl Mount(GameObject controlTemplate);
    }

    /// <summary>
    /// 控件信息
    /// </summary>
    public interface IControlInfo
    {
        string Type { get; }

        Texture2D ThumbnailTexture { get; }

        string Tooltip { get; }

        string ControlName { get; }
    }

    /// <summary>
    /// 控件目录
    /// </summary>
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType
        {
            Edit,
        }

        public CatalogType Type { get; set; }
    }

    /// <summary>
    /// 控件
    /// </summary>
    public class Control : MonoBehaviour, IControl
    {
        /// <summary>
        /// 是否 3dp 控件
        /// </summary>
        public bool Is3dpControl { get; set; }

        /// <summary>
        /// Runs when the component is added, and only forwards to OnAwake, which is the hook
        /// subclasses override.
        /// </summary>
        protected void Awake()
        {
            this.OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        /// <summary>
        /// AddComponentAndInitialize calls this after Awake, so overrides can rely on OnAwake
        /// having run.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// 发布
        /// </summary>
        public virtual void OnSerialize()
        {
        }
    }

    public static class GameObjectExtension
    {
        /// <summary>
        /// 添加控件并初始化
        /// </summary>
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control, new()
        {
            // AddComponent has already run Awake here, so the order is always OnAwake, then
            // Initialize.
            T control = gameObject.AddComponent<T>();
            control.Initialize();
            return control;
        }
    }
}
