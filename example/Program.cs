/*
 * Builds the dependency container from the assembly holding the container control, then takes one
 * container through catalog lookup, creation, publishing its children, relinking them, mounting on
 * a template and applying its skin, printing each result. The steps share that container instance
 * and the singleton scene manager, so the order matters: linking runs after publishing and after
 * the children are detached.
 */
using Autofac;
using Common;
using Common._3dpControl;
using ContainerControl;
using OwnBuilt.UI;
using System;
using UnityEngine;
using Container = ContainerControl.ContainerControl;

// 编辑器的部分：由注册的类构建服务，再依次做容器的各项工作
DependencyInjection.Build(typeof(Container).Assembly);
var services = DependencyInjection.Container;

var info = services.ResolveKeyed<IControlInfo>("ContainerInfo");
Console.WriteLine($"catalog: {info.Type} {info.ControlName} {info.Tooltip} {info.ThumbnailTexture.name}");

// The factory is resolved by the catalog's Type string, so the catalog entry and the factory
// registration must use the same key.
var factory = services.ResolveKeyed<IControlFactory>(info.Type);
var container = (Container)factory.Create();
Console.WriteLine($"create: {container.gameObject.name}, image on {container.UnityImage.gameObject.name}");

var images = services.ResolveKeyed<IControlFactory>("ImageControl");
// Two image controls and a bare node that has no Control component; the tests expect publishing to
// record only the controls.
var children = new[] { ((Control)images.Create()).transform, ((Control)images.Create()).transform, new GameObject("Node").transform };
Array.ForEach(children, child => child.SetParent(container.transform));
container.OnSerialize();
Console.WriteLine($"publish: {string.Join(", ", container.Child.ConvertAll(child => child.Guid))}");

// Detaching every child empties the container's transform, so the count printed after Link shows
// only what Link put back.
Array.ForEach(children, child => child.SetParent(null));
((SceneManager)services.Resolve<ISceneManager>()).HierarchyChangedEvent += (parent, child) => Console.WriteLine($"link: {child.name} under {parent.name}");
services.Resolve<IContainerLinkChildren>().Link();
Console.WriteLine($"link: child count {container.transform.childCount}");

var template = new GameObject("Template");
var mounted = (Container)factory.Mount(template);
Console.WriteLine($"mount: {mounted.gameObject.name}, image on {mounted.UnityImage.gameObject.name}");
// Mount(null) is expected to throw ArgumentNullException; catching it lets the demo go on.
try
{
    factory.Mount(null);
}
catch (ArgumentNullException e)
{
    Console.WriteLine($"mount(null): {e.Message}");
}

// The skin suite is keyed by the control's Type object, not by a string.
services.ResolveKeyed<SkinSuiteBase>(typeof(Container)).Apply(template);
var sprite = mounted.UnityImage.Sprite;
Console.WriteLine($"skin: {sprite.Category} {sprite.PackIdentifier} {sprite.Asset}");
