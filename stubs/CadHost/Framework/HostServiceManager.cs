// Stand-in for the CAD host's service manager: the container in which the host registers its
// services (the window manager among them), which DependencyResolver hands on to libraries.
using System;
using System.ComponentModel.Design;
using Melnovo.ApplicationFramework;

namespace CadHost
{
    /// <summary>
    /// The host's services, kept in a ServiceContainer.
    /// </summary>
    public class HostServiceManager : ServiceManager
    {
        private readonly ServiceContainer services = new ServiceContainer();

        /// <summary>
        /// Makes this the service manager and registers the host's services in it.
        /// </summary>
        internal static void Register()
        {
            Instance = new HostServiceManager();
            HostWindowManager.Register();
        }

        public override event ServiceEventHandler ServiceAdded;

        public override event ServiceEventHandler ServiceRemoved;

        public override object GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        public override void AddService(Type serviceType, object service)
        {
            AddService(serviceType, service, false);
        }

        public override void AddService(Type serviceType, ServiceCreatorCallback callback)
        {
            AddService(serviceType, callback, false);
        }

        public override void AddService(Type serviceType, object service, bool promoteToParent)
        {
            services.AddService(serviceType, service, promoteToParent);
            ServiceAdded?.Invoke(this, new ServiceEventArgs(serviceType));
        }

        public override void AddService(Type serviceType, ServiceCreatorCallback callback, bool promoteToParent)
        {
            services.AddService(serviceType, callback, promoteToParent);
            ServiceAdded?.Invoke(this, new ServiceEventArgs(serviceType));
        }

        public override void RemoveService(Type serviceType)
        {
            RemoveService(serviceType, false);
        }

        public override void RemoveService(Type serviceType, bool removeFromParent)
        {
            services.RemoveService(serviceType, removeFromParent);
            ServiceRemoved?.Invoke(this, new ServiceEventArgs(serviceType));
        }

        public override string ApplicationName
        {
            get { throw new NotSupportedException(); }
        }
    }
}
