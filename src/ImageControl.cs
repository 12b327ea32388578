/*
 * An image control that holds a sprite asset, and its factory registered under the key
 * "ImageControl".
 */
using Autofac;
using Common._3dpControl;
using NAssetsDatabase;
using UnityEngine;

namespace ImageControl
{
    /// <summary>
    /// 图片控件
    /// </summary>
    public class ImageControl : Control
    {
        /// <summary>
        /// 图片
        /// </summary>
        public AssetSprite Sprite { get; set; }
    }

    /// <summary>
    /// 图片工厂
    /// </summary>
    [Register(typeof(IControlFactory), "ImageControl")]
    public class ImageFactory : IControlFactory
    {
        public IControl Create()
        {
            // Create is Mount on a new node named "ImageControl", so both paths add the control
            // the same way.
            return this.Mount(new GameObject("ImageControl"));
        }

        public IControl Mount(GameObject controlTemplate)
        {
            // A null template fails with NullReferenceException inside AddComponentAndInitialize.
            return controlTemplate.AddComponentAndInitialize<ImageControl>();
        }
    }
}
