/*
 * Scans assemblies for classes marked with RegisterAttribute and registers each one in an Autofac
 * container, either under all the interfaces it implements or under one service and key, and
 * optionally as one shared instance. The built container is kept in a static property that the
 * rest of the program resolves from, so Build must run before any resolve.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Autofac
{
    /// <summary>
    /// 注册标记
    /// </summary>
    public class RegisterAttribute : Attribute
    {
        /// <summary>
        /// With service left null the class is registered under every interface it implements, and
        /// the key is not used.
        /// </summary>
        public RegisterAttribute(Type service = null, object key = null)
        {
            this.Service = service;
            this.Key = key;
        }

        public Type Service { get; }

        public object Key { get; }

        /// <summary>
        /// 单例
        /// </summary>
        public bool Singleton { get; set; }
    }

    /// <summary>
    /// 依赖注入
    /// </summary>
    public static class DependencyInjection
    {
        /// <summary>
        /// Replaced on each Build call; before the first Build it is null.
        /// </summary>
        public static IContainer Container { get; private set; }

        /// <summary>
        /// 由程序集中标记注册的类构建容器
        /// </summary>
        public static void Build(params Assembly[] assemblies)
        {
            var builder = new ContainerBuilder();
            foreach (var type in assemblies.SelectMany(assembly => assembly.GetTypes()))
            {
                var register = type.GetCustomAttribute<RegisterAttribute>();
                if (null == register)
                {
                    continue;
                }

                var registration = builder.RegisterType(type);
                if (null == register.Service)
                {
                    registration.AsImplementedInterfaces();
                }
                else
                {
                    // A class registered here can only be reached through ResolveKeyed with this
                    // key and service.
                    registration.Keyed(register.Key, register.Service);
                }

                // Without SingleInstance, Autofac gives a new instance on each resolve.
                if (register.Singleton)
                {
                    registration.SingleInstance();
                }
            }
            Container = builder.Build();
        }
    }
}
