/*
 * Builds container controls, either by taking one from an instance pool (Create) or by attaching
 * to an existing template object (Mount). Both paths pair the container with an image control
 * stored in UnityImage. Create reads the image component already on the pooled object. Mount first
 * delegates image setup to the factory keyed "ImageControl", then adds or reuses the container
 * component. The pool is resolved once, when the factory is constructed.
 */
using Autofac;
using Common._3dpControl;
using ImageControl;
using Tomato.Exceptions;
using UICommon._3dpControl;
using UnityEngine;

namespace ContainerControl
{
    /// <summary>
    /// 容器工厂
    /// </summary>
    [Register(typeof(IControlFactory), ContainerInfo.ControlSign)]
    public class ContainerFactory : IControlFactory
    {
        /// <summary>
        /// 实例池
        /// </summary>
        private readonly UICommon._3dpControl.IControlInstancePool _instancePool;

        public ContainerFactory()
        {
            // The global container must already be configured when this factory is constructed,
            // since the pool is resolved here rather than on each call.
            this._instancePool = DependencyInjection.Container.Resolve<UICommon._3dpControl.IControlInstancePool>();
        }

        public IControl Create()
        {
            ContainerControl control = this._instancePool.Get<ContainerControl>();
            control.Initialize();

            control.UnityImage = control.gameObject.GetComponent<ImageControl.ImageControl>();
            // The container is initialized before its image, and the image is taken from the same
            // pooled game object.
            control.UnityImage.Initialize();

            return control;
        }

        public IControl Mount(UnityEngine.GameObject controlTemplate)
        {
            if (null == controlTemplate)
            {
                throw new System.ArgumentNullException("controlTemplate");
            }

            IControlFactory controlFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("ImageControl");
            if (null == controlFactory)
            {
                throw new NotFoundComponentException("controlFactory");
            }

            // The image factory mounts onto the same template first, so the image component exists
            // before the container component is attached; the cast requires that factory to return
            // an ImageControl.ImageControl.
            var image = (ImageControl.ImageControl)controlFactory.Mount(controlTemplate);

            var control = this.AddContainerControlComponent(controlTemplate);

            control.UnityImage = image;

            return control;
        }

        public virtual ContainerControl AddContainerControlComponent(GameObject controlTemplate)
        {
            // An existing component is reused, so mounting the same template twice does not add a
            // second container.
            ContainerControl control = controlTemplate.GetComponent<ContainerControl>();
            if (null == control)
            {
                control = controlTemplate.AddComponentAndInitialize<ContainerControl>();
            }
            return control;
        }
    }
}
