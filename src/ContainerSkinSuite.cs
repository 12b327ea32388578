/*
 * Skins a container by registering the sprite named in its skin definition as the source of the
 * container's image control. The sprite is loaded from the UI skin category of the default pack.
 */
using Autofac;
using NAssetsDatabase;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;

namespace ContainerControl
{
    [Register(typeof(SkinSuiteBase), typeof(ContainerControl))]
    public class ContainerSkinSuite : SkinSuiteBase
    {
        protected override void OnApply(GameObject target)
        {
            // The target must carry a ContainerControl whose UnityImage was set by the factory,
            // because the skin registers against that image.
            ContainerControl control = target.GetComponent<ContainerControl>();

            var imageControl = control.UnityImage;
            this.RegisterAsSkin(imageControl, SkinDefine.ImageSource, new AssetSprite()
            {
                Category = Category.UISkin,
                PackIdentifier = this.DefaultIdentifier,
                Asset = SkinDefine.AssetName,
            });
        }

        public ContainerSkinDefine SkinDefine { get; set; } = new ContainerSkinDefine();

        /// <summary>
        /// This pack identifier is used as the sprite's pack in OnApply unless it is overridden.
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "db9ab19e-9419-49e7-87de-eac8473db018";
    }
}
