using Autofac;
using Common;
using Common._3dpControl;
using ImageControl;
using System;
using System.Collections.Generic;
using Tomato.Exceptions;
using UnityEngine;

namespace ContainerControl
{
    /// <summary>
    /// 容器控件
    /// </summary>
    public class ContainerControl : Common._3dpControl.Control
    {
        /// <summary>
        /// 图片
        /// </summary>
        public ImageControl.ImageControl UnityImage { get; set; }

        /// <summary>
        /// 子集
        /// </summary>
        public List<ContainerChildInfo> Child { get; set; }

        protected Common.ISceneManager _sceneManager;

        public class ContainerChildInfo
        {
            public string Guid;

            public UICommon._3dpControl.ControlLayout Layout;

            public ContainerChildInfo()
            {
                this.Guid = string.Empty;
                this.Layout = new UICommon._3dpControl.ControlLayout();
            }

            public ContainerChildInfo(string guid, UICommon._3dpControl.ControlLayout layout)
            {
                this.Guid = guid;
                this.Layout = layout;
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();

            _sceneManager = DependencyInjection.Container.Resolve<Common.ISceneManager>();

            // Every awakened container joins the shared singleton list so a later Link call can
            // reparent its children. Nothing shown ever removes it from that list.
            DependencyInjection.Container.Resolve<IContainerLinkChildren>().Add(this);
        }

        /// <summary>
        /// 发布
        /// </summary>
        override public void OnSerialize()
        {
            base.OnSerialize();

            // 3dp controls do not collect children, so whatever Child already holds is kept.
            if (this.Is3dpControl)
            {
                return;
            }

            // 搜集子对象信息
            this.CollectChildInfo();
        }

        /// <summary>
        /// 搜集子对象信息
        /// </summary>
        private void CollectChildInfo()
        {
            // Child is rebuilt on every serialize. Only direct children are read, not deeper
            // descendants.
            this.Child = new List<ContainerChildInfo>();

            for (int i = 0; i < this.transform.childCount; ++i)
            {
                var child = this.transform.GetChild(i);

                if (!child.GetComponent<Common._3dpControl.Control>())
                {
                    continue;
                }

                string guid = string.Empty;

                // A child whose guid lookup throws or returns null or empty is silently left out,
                // so it will not be relinked.
                try
                {
                    guid = this._sceneManager.GetGuid(child.gameObject);
                    if (string.IsNullOrEmpty(guid))
                    {
                        continue;
                    }
                }
                catch (Exception)
                {
                    continue;
                }

                // Only the guid matters when linking. The stored layout is a fresh default, not
                // the child's current layout.
                this.Child.Add(new ContainerChildInfo(guid, new UICommon._3dpControl.ControlLayout()));
            }
        }

        /// <summary>
        /// 关联 子控件
        /// </summary>
        public void LinkChild()
        {
            // A null Child means there is nothing pending, either because it was never collected
            // or because it was already linked.
            if (this.Is3dpControl || null == this.Child)
            {
                return;
            }

            for (int i = 0; i < this.Child.Count; ++i)
            {
                GameObject gameObject = this._sceneManager.FindSceneNode(this.gameObject, this.Child[i].Guid);
                // A guid with no matching node is skipped, so linking relinks only the children it
                // can find.
                if (null == gameObject)
                {
                    continue;
                }

                gameObject.transform.SetParent(this.transform);

                // The scene manager is told of each reparent only after SetParent has completed.
                this._sceneManager.HierarchyChanged(this.transform.gameObject, gameObject);
            }

            this.Child.Clear();
            // Nulling Child makes LinkChild one-shot, so later calls return early until Child is
            // set again.
            this.Child = null;
        }
    }
}
