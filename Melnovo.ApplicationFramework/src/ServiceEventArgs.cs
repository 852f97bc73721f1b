/*
 * Carries the Type of a service that was added to or removed from a service container.
 */
using System;

namespace Melnovo.ApplicationFramework
{
    public class ServiceEventArgs : EventArgs
    {
        Type _serviceType;

        public ServiceEventArgs(Type serviceType)
        {
            _serviceType = serviceType;
        }
        public Type Service => _serviceType;
    }
}
