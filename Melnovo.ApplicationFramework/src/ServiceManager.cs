using System;
using System.ComponentModel.Design;

namespace Melnovo.ApplicationFramework
{
    /// <summary>
    /// The exception lists below describe the IServiceContainer contract. Because every member is
    /// abstract, a subclass must enforce them.
    /// </summary>
    public abstract class ServiceManager : IServiceContainer
    {
        /// <summary>
        /// This is static, so one container is shared by all code in the AppDomain.
        /// </summary>
        private static ServiceManager _serviceManager;
        /// <summary>
        /// There is no default: this returns null until the host assigns a container. The setter
        /// has no guard, so a later assignment silently replaces the container for every caller.
        /// Code that stores the result keeps the old one.
        /// </summary>
        public static ServiceManager Instance
        {
            get { return _serviceManager; }
            set { _serviceManager = value; }
        }

        //
        // Summary:
        //     Returns the service of the specified type.
        //
        // Parameters:
        //   serviceType:
        //     A System.Type that represents the type of service you want.
        //
        // Returns:
        //     An instance of the service, or null if the service cannot be found.
        public abstract object GetService(Type serviceType);
        //
        // Summary:
        //     Adds the specified service to the service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service to add.
        //
        //   service:
        //     An instance of the service type to add. This object must implement
        //     or inherit from the type indicated by serviceType.
        //
        // Exceptions:
        //   System.ArgumentException:
        //     serviceType is null.
        //
        //   System.ArgumentException:
        //     service is null.
        //
        //   System.ArgumentException:
        //     The service does not implement or inherit from the type indicated by
        //     serviceType.
        public abstract void AddService(Type serviceType, object service);
        //
        // Summary:
        //     Adds the specified service to the service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service to add.
        //
        //   callback:
        //     A callback object that is used to create the service. This allows a
        //     service to be declared as available, but delays the creation of the
        //     object until the service is requested.
        //
        // Exceptions:
        //   System.ArgumentException:
        //     serviceType is null.
        //
        //   System.ArgumentException:
        //     callback is null.
        //
        //   System.ArgumentException:
        //     The service does not implement or inherit from the type indicated by
        //     serviceType.
        public abstract void AddService(Type serviceType, ServiceCreatorCallback callback);
        //
        // Summary:
        //     Adds the specified service to this service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service to add.
        //
        //   service:
        //     An instance of the service type to add. This object must implement
        //     or inherit from the type indicated by serviceType.
        //
        //   promoteToParent:
        //     true if this service should be added to any parent service container;
        //     false if the service should only be added to the current service container.
        //
        // Exceptions:
        //   System.ArgumentException:
        //     serviceType is null.
        //
        //   System.ArgumentException:
        //     service is null.
        //
        //   System.ArgumentException:
        //     The service does not implement or inherit from the type indicated by
        //     serviceType.
        public abstract void AddService(Type serviceType, object service, bool promoteToParent);
        //
        // Summary:
        //     Adds the specified service to the service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service you are adding.
        //
        //   callback:
        //     A callback object that is used to create the service and specifies whether
        //     to allow this service to be shared with the parent's container.
        //
        //   promoteToParent:
        //     true if this service should be added to any parent service container;
        //     false if the service should only be added to the current service container.
        //
        // Exceptions:
        //   System.ArgumentException:
        //     serviceType is null.
        //
        //   System.ArgumentException:
        //     callback is null.
        //
        //   System.ArgumentException:
        //     The service does not implement or inherit from the type indicated by
        //     serviceType.
        public abstract void AddService(Type serviceType, ServiceCreatorCallback callback, bool promoteToParent);
        //
        // Summary:
        //     Removes the specified service type from the service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service to remove.
        public abstract void RemoveService(Type serviceType);
        //
        // Summary:
        //     Removes the specified service type from the service container.
        //
        // Parameters:
        //   serviceType:
        //     The type of service to remove.
        //
        //   removeFromParent:
        //     true to promote the call to any parent service containers. This is
        //     only valid for service containers that support nested levels of containment.
        public abstract void RemoveService(Type serviceType, bool removeFromParent);

        /// <summary>
        /// These are abstract events, so each subclass supplies the add and remove accessors and
        /// decides when to raise them.
        /// </summary>
        public abstract event ServiceEventHandler ServiceAdded;

        public abstract event ServiceEventHandler ServiceRemoved;

        /// <summary>
        /// Gets the name of the current application
        /// </summary>
        public abstract string ApplicationName { get;  }
    }
}
