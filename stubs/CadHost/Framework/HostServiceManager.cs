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

        public override object GetService(Type serviceType)
        {
            return services.GetService(serviceType);
        }

        public override void AddService(Type serviceType, object service)
        {
            services.AddService(serviceType, service);
        }

        public override void AddService(Type serviceType, ServiceCreatorCallback callback) { throw new NotSupportedException(); }
        public override void AddService(Type serviceType, object service, bool promoteToParent) { throw new NotSupportedException(); }
        public override void AddService(Type serviceType, ServiceCreatorCallback callback, bool promoteToParent) { throw new NotSupportedException(); }
        public override void RemoveService(Type serviceType) { throw new NotSupportedException(); }
        public override void RemoveService(Type serviceType, bool removeFromParent) { throw new NotSupportedException(); }
        public override event ServiceEventHandler ServiceAdded { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override event ServiceEventHandler ServiceRemoved { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        public override string ApplicationName { get { throw new NotSupportedException(); } }
    }
}
