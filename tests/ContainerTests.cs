/*
 * xUnit tests for the container control: its catalog entry, creation and mounting, publishing and
 * relinking of child controls, and its default skin. Each test rebuilds the static container in
 * the constructor, so every test gets fresh singletons, including a new scene manager.
 */
using Autofac;
using Common._3dpControl;
using NAssetsDatabase;
using OwnBuilt.UI;
using System;
using UnityEngine;
using Xunit;
using static Autofac.DependencyInjection;

namespace ContainerControl.Tests
{
    public class ContainerTests
    {
        private readonly IControlFactory _factory;

        public ContainerTests()
        {
            // xUnit creates a new class instance for each test, so this Build runs before every
            // test.
            Build(typeof(ContainerControl).Assembly);
            this._factory = Container.ResolveKeyed<IControlFactory>("ContainerControl");
        }

        [Fact]
        public void CatalogListsContainer()
        {
            var info = Container.ResolveKeyed<IControlInfo>("ContainerInfo");

            // The thumbnail name equals the type because GetThumbnail names the texture after its
            // argument.
            Assert.Equal(("ContainerControl", "容器", "ContainerControl"), (info.Type, info.ControlName, info.ThumbnailTexture.name));
        }

        [Fact]
        public void CreateGivesImageOnOwnNode()
        {
            var control = (ContainerControl)this._factory.Create();

            Assert.Same(control.gameObject.GetComponent<ImageControl.ImageControl>(), control.UnityImage);
        }

        [Fact]
        public void MountPutsImageAndContainerOnTemplate()
        {
            var template = new GameObject("Template");

            var control = (ContainerControl)this._factory.Mount(template);

            Assert.Same(template.GetComponent<ContainerControl>(), control);
            Assert.Same(template.GetComponent<ImageControl.ImageControl>(), control.UnityImage);
            // A null template must throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => this._factory.Mount(null));
        }

        [Fact]
        public void PublishRecordsChildControlsAndLinkPutsThemBack()
        {
            var container = (ContainerControl)this._factory.Create();
            var image = ((Control)Container.ResolveKeyed<IControlFactory>("ImageControl").Create()).gameObject;
            image.transform.SetParent(container.transform);
            // A bare node with no Control component; publishing must skip it, which is why Single
            // is expected below.
            new GameObject("Node").transform.SetParent(container.transform);

            container.OnSerialize();

            Assert.Single(container.Child);

            // The image is detached before Link, so the assertion below shows that Link re-parents
            // it from the published record.
            image.transform.SetParent(null);
            // An entry whose guid no node has, to check that Link still completes and restores the
            // image.
            container.Child.Add(new ContainerControl.ContainerChildInfo("missing", null));
            Container.Resolve<IContainerLinkChildren>().Link();

            Assert.Same(container.transform, image.transform.parent);
            // Linking is expected to clear the recorded children to null.
            Assert.Null(container.Child);

            // Once the container is marked a 3dp control, publishing must leave Child null.
            container.Is3dpControl = true;
            container.OnSerialize();
            Assert.Null(container.Child);
        }

        [Fact]
        public void SkinGivesImageDefaultSprite()
        {
            var control = (ContainerControl)this._factory.Create();

            Container.ResolveKeyed<SkinSuiteBase>(typeof(ContainerControl)).Apply(control.gameObject);

            var sprite = control.UnityImage.Sprite;
            // Checks only the category and pack identifier; the asset name is not asserted here.
            Assert.Equal((Category.UISkin, "db9ab19e-9419-49e7-87de-eac8473db018"), (sprite.Category, sprite.PackIdentifier));
        }
    }
}
