namespace FenbeZo {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Microsoft.Office.Tools;
    
    
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase {
        
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        
        internal Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;
        
        internal Microsoft.Office.Interop.Excel.Application Application;
        
        /// <summary>
        /// The factory goes into Globals first, because InitializeControls reads Globals.Factory.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        public ThisAddIn(Microsoft.Office.Tools.Excel.ApplicationFactory factory, IServiceProvider serviceProvider) : 
                base(factory, serviceProvider, "AddIn", "ThisAddIn") {
            Globals.Factory = factory;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void Initialize() {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Excel.Application>(typeof(Microsoft.Office.Interop.Excel.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            // Creates the two collections that BeginInitialization, EndInitialization and
            // OnShutdown use.
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void FinishInitialization() {
            // Startup and Shutdown are hooked before OnStartup raises Startup, so
            // ThisAddIn_Startup runs.
            this.InternalStartup();
            this.OnStartup();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void InitializeDataBindings() {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void InitializeCachedData() {
            // Without a data host there is no cache to fill.
            if ((this.DataHost == null)) {
                return;
            }
            // Cached members are filled only once the host's cache is initialized.
            if (((ICachedDataProvider)(this.DataHost)).IsCacheInitialized) {
                ((ICachedDataProvider)(this.DataHost)).FillCachedData(this);
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void InitializeData() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void BindToData() {
        }
        
        /// <summary>
        /// StartCaching, StopCaching, IsCached and NeedsFill assume DataHost is set. Unlike
        /// InitializeCachedData, they do not check it for null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode()]
        private void StartCaching(string MemberName) {
            ((ICachedDataProvider)(this.DataHost)).StartCaching(this, MemberName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode()]
        private void StopCaching(string MemberName) {
            ((ICachedDataProvider)(this.DataHost)).StopCaching(this, MemberName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode()]
        private bool IsCached(string MemberName) {
            return ((ICachedDataProvider)(this.DataHost)).IsCached(this, MemberName);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void BeginInitialization() {
            // The BeginInit calls nest, so EndInitialization closes them in reverse order.
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.VstoSmartTags.BeginInit();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void EndInitialization() {
            this.VstoSmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void InitializeControls() {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(((IServiceProvider)(null)), ((IHostItemProvider)(null)), "CustomTaskPanes", "CustomTaskPanes", this);
            this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection(((IServiceProvider)(null)), ((IHostItemProvider)(null)), "VstoSmartTags", "VstoSmartTags", this);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        private void InitializeComponents() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DebuggerNonUserCode()]
        private bool NeedsFill(string MemberName) {
            return ((ICachedDataProvider)(this.DataHost)).NeedsFill(this, MemberName);
        }
        
        /// <summary>
        /// The collections are disposed before the base shutdown runs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void OnShutdown() {
            ((IDisposable)(this.VstoSmartTags)).Dispose();
            ((IDisposable)(this.CustomTaskPanes)).Dispose();
            base.OnShutdown();
        }
    }
    
    internal sealed partial class Globals {
        
        internal static ThisAddIn ThisAddIn;
        
        internal static Microsoft.Office.Tools.Excel.ApplicationFactory Factory;
    }
}
