/*
 * An empty layout type and a singleton pool. Get resolves the factory keyed by a type's simple
 * name and mounts a control on a new node, so each call makes a new control.
 */
using Autofac;
using Common._3dpControl;
using UnityEngine;

namespace UICommon._3dpControl
{
    /// <summary>
    /// 控件布局
    /// </summary>
    public class ControlLayout
    {
    }

    /// <summary>
    /// 控件实例池
    /// </summary>
    public interface IControlInstancePool
    {
        T Get<T>();
    }

    [Register(Singleton = true)]
    public class ControlInstancePool : IControlInstancePool
    {
        /// <summary>
        /// 以 T 类名注册的工厂挂载到新节点
        /// </summary>
        public T Get<T>()
        {
            // For ImageControl.ImageControl the name is "ImageControl", which matches the image
            // factory's key. A type with no factory under its name makes ResolveKeyed throw.
            var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>(typeof(T).Name);
            // Throws InvalidCastException if the mounted control is not a T.
            return (T)factory.Mount(new GameObject(typeof(T).Name));
        }
    }
}
