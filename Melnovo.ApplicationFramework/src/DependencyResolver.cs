using System;

namespace Melnovo.ApplicationFramework
{
    /// <summary>
    /// Hands a library the implementation that the host registered for a contract, such as the
    /// window manager. The host registers implementations as services of ServiceManager.Instance.
    /// </summary>
    public static class DependencyResolver
    {
        /// <summary>
        /// The service registered for T. Throws InvalidOperationException when there is no service
        /// manager or nothing is registered for T.
        /// </summary>
        public static T GetImplementationOf<T>()
        {
            object service = ServiceManager.Instance == null ? null : ServiceManager.Instance.GetService(typeof(T));
            if (service == null)
            {
                throw new InvalidOperationException("No implementation of " + typeof(T).FullName + " is registered.");
            }
            return (T)service;
        }
    }
}
