namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// The splash screen shown while the host starts. The host supplies it.
    /// </summary>
    public abstract class SplashScreen { }
}
