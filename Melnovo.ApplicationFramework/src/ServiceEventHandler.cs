namespace Melnovo.ApplicationFramework
{
    /// <summary>
    /// Handler signature for the service manager's events. The service type arrives in ServiceEventArgs.
    /// </summary>
    public delegate void ServiceEventHandler(object sender, ServiceEventArgs e);
}
