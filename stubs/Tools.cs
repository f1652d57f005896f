// Stand-in for the VSTO runtime (Microsoft.Office.Tools and its host side), which cannot be had
// here: it lets an add-in be constructed and driven through its lifecycle by a host program.
using System;
using Microsoft.Office.Tools.Excel;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Tools
{
    public interface IHostItemProvider
    {
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    public class AddInBase : IEntryPoint
    {
        private readonly IServiceProvider serviceProvider;

        /// <summary>
        /// The factory, primaryCookie and identifier are ignored and only the service provider is
        /// kept, unlike the VSTO runtime, which uses them to reach its host.
        /// </summary>
        public AddInBase(ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>
        /// The host's data cache, or null when its service provider serves none.
        /// </summary>
        protected object DataHost
        {
            get { return serviceProvider.GetService(typeof(ICachedDataProvider)); }
        }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected void BeginInit() { }
        protected void EndInit() { }

        protected void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        void IEntryPoint.Initialize() { Initialize(); }
        void IEntryPoint.InitializeDataBindings() { InitializeDataBindings(); }
        void IEntryPoint.FinishInitialization() { FinishInitialization(); }
        void IEntryPoint.OnShutdown() { OnShutdown(); }
    }

    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    public class SmartTagCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        /// <summary>
        /// Every argument is ignored and an empty collection comes back.
        /// </summary>
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new CustomTaskPaneCollection();
        }

        public SmartTagCollection CreateSmartTagCollection(IServiceProvider serviceProvider, IHostItemProvider hostItemProvider, string primaryCookie, string identifier, object containerComponent)
        {
            return new SmartTagCollection();
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }

    /// <summary>
    /// How the runtime drives an add-in: after constructing it, Initialize, InitializeDataBindings
    /// and FinishInitialization in that order, and OnShutdown when the host closes.
    /// </summary>
    public interface IEntryPoint
    {
        void Initialize();
        void InitializeDataBindings();
        void FinishInitialization();
        void OnShutdown();
    }
}
