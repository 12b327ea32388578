/*
 * Base for skin suites. Apply passes the target node to the subclass's OnApply, and RegisterAsSkin
 * sets an asset on a control's public property, found by name through reflection.
 */
using UnityEngine;

namespace OwnBuilt.UI
{
    /// <summary>
    /// 皮肤套件
    /// </summary>
    public abstract class SkinSuiteBase
    {
        /// <summary>
        /// 默认皮肤包
        /// </summary>
        public abstract string DefaultIdentifier { get; set; }

        /// <summary>
        /// 应用皮肤
        /// </summary>
        public void Apply(GameObject target)
        {
            this.OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        /// <summary>
        /// 把资源设到控件的同名属性
        /// </summary>
        protected void RegisterAsSkin(object control, string property, object asset)
        {
            // An unknown property name makes GetProperty return null, which then throws
            // NullReferenceException. An asset of the wrong type makes SetValue throw
            // ArgumentException.
            control.GetType().GetProperty(property).SetValue(control, asset);
        }
    }
}
