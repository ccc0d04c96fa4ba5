// Stand-in for the Silverlight application model and its dispatcher, and for the part of the
// plug-in that runs an application (PluginHost).
using System.Collections.Generic;

namespace System.Windows;

public class StartupEventArgs : EventArgs
{
}

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
    {
        ExceptionObject = ex;
        Handled = handled;
    }

    public Exception ExceptionObject { get; }
    public bool Handled { get; set; }
}

public class Application
{
    public Application()
    {
        Current = this;
    }

    public static Application Current { get; private set; }

    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    public UIElement RootVisual { get; set; }
    public ResourceDictionary Resources { get; } = new ResourceDictionary();

    public static void LoadComponent(object component, Uri resourceLocator)
    {
        XamlReader.Load(component, resourceLocator);
    }

    internal void RaiseStartup() => Startup?.Invoke(this, new StartupEventArgs());
    internal void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);
    internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);
}

public class Deployment
{
    public static Deployment Current { get; } = new Deployment();
    public Dispatcher Dispatcher { get; } = new Dispatcher();
}

public class Dispatcher
{
    internal readonly Queue<Action> Queue = new Queue<Action>();

    /// <summary>
    /// Queues the work; the plug-in runs it after the current handler has returned.
    /// </summary>
    public void BeginInvoke(Action a)
    {
        Queue.Enqueue(a);
    }
}

/// <summary>
/// Runs an application as the plug-in does: Startup, the RootVisual's Loaded, then the work queued
/// on the dispatcher, and Exit when it stops. An exception that escapes the application's code
/// goes to Application.UnhandledException; the plug-in goes on when the handler marks it Handled.
/// </summary>
public sealed class PluginHost
{
    private readonly Application application;

    public PluginHost(Application application)
    {
        this.application = application;
    }

    public void Start()
    {
        Run(application.RaiseStartup);
        if (application.RootVisual is FrameworkElement root)
            Run(root.RaiseLoaded);
        RunDispatcher();
    }

    /// <summary>
    /// Runs the queued work, and the work that it queues in turn, until none is left.
    /// </summary>
    public void RunDispatcher()
    {
        while (Deployment.Current.Dispatcher.Queue.TryDequeue(out Action work))
            Run(work);
    }

    public void Stop()
    {
        Run(application.RaiseExit);
    }

    private void Run(Action work)
    {
        try
        {
            work();
        }
        catch (Exception ex)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            application.RaiseUnhandledException(e);
            if (!e.Handled) throw;
        }
    }
}
