using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace App.Charting {
    public sealed partial class UpdateCheckWindow : Window
#pragma warning disable CS0108, CS0114
        , INotifyPropertyChanged
#pragma warning restore CS0108, CS0114
        {
        /// <summary>
        /// Created on first use inside UpdateCheckTask, not in the constructor, and reused on later
        /// checks.
        /// </summary>
        private UpdateClient updateClient;
        
        private string version;
        public string Version { get {
            return this.version;
        } set {
            this.version = value;
            this.OnPropertyChanged("Version");
        } }
        private string copyrightInfo;
        public string CopyrightInfo { get {
            return this.copyrightInfo;
        } set {
            this.copyrightInfo = value;
            this.OnPropertyChanged("CopyrightInfo");
        } }
        private string updateStatusText;
        public string UpdateStatusText { get {
            return this.updateStatusText;
        } set {
            this.updateStatusText = value;
            this.OnPropertyChanged("UpdateStatusText");
        } }
        private string updateDownloadUri;
        public string UpdateDownloadUri { get {
            return this.updateDownloadUri;
        } set {
            this.updateDownloadUri = value;
            this.OnPropertyChanged("UpdateDownloadUri");
        } }
        private System.Windows.Visibility updateLinkVisibility;
        public System.Windows.Visibility UpdateLinkVisibility { get {
            return this.updateLinkVisibility;
        } set {
            this.updateLinkVisibility = value;
            this.OnPropertyChanged("UpdateLinkVisibility");
        } }
        /// <summary>
        /// Incremented once per mouse button event handled by AlternateCheck.
        /// </summary>
        public int ClickCount;
        
        public event PropertyChangedEventHandler? PropertyChanged;
        
        public UpdateCheckWindow() {
            this.InitializeComponent();
            // Binding to the window itself lets XAML paths name these properties directly, such as
            // Version or UpdateStatusText.
            this.DataContext = this;
            var asm=System.Reflection.Assembly.GetExecutingAssembly();
            var vers=asm.GetName().Version;
            this.Version="v"+vers.Major+"."+vers.Minor+"."+vers.Build;
            object[] coprs=asm.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute),false);
            if(coprs.Length>0) {
                System.Reflection.AssemblyCopyrightAttribute cop=(System.Reflection.AssemblyCopyrightAttribute)coprs[0];
                this.CopyrightInfo=cop.Copyright;
            }
            // The link stays hidden until a result supplies a download address.
            this.UpdateLinkVisibility=System.Windows.Visibility.Collapsed;
            this.UpdateCheck();
        }

        protected void OnPropertyChanged(string info) {
            if(this.PropertyChanged==null)
                return;
            // The name passed must match the property name exactly, or bindings will not refresh.
            this.PropertyChanged(this,new PropertyChangedEventArgs(info));
        }
        
        private void UpdateCheck() {
            this.UpdateStatusText="Checking for updates...";
            ErrorLog.ErrorLogger.Debug(this.UpdateStatusText);
            // The continuation is scheduled on the context current at this call, so the
            // constructor must run on the UI thread for the property setters in
            // OnUpdateCheckResult to run there.
            this.UpdateCheckTask().ContinueWith(this.OnUpdateCheckResult,TaskScheduler.FromCurrentSynchronizationContext());
        }
        private async Task<ReleaseInfo?> UpdateCheckTask() {
            // Built here rather than with the window, so that a client that cannot be built fails
            // the check and shows it instead of failing the window.
            this.updateClient ??= new UpdateClient(null, null);
            return await this.updateClient.BeginCheckForExpectedMilestoneVersion();
        }
        private void OnUpdateCheckResult(Task<ReleaseInfo?> t) {
            // A faulted task is checked first because reading Result on it would throw instead of
            // returning a value.
            if(t.IsFaulted) {
                this.UpdateStatusText="Update check failed";
                ErrorLog.ErrorLogger.Debug(this.UpdateStatusText);
                return;
            }
            if(t.Result!=null) {
                if(t.Result.ResponseCode!=UpdateResponseCode.Succeeded) {
                    string text=string.Empty;
                    // Transport status is tested before the HTTP status, and both before the
                    // response code, so the lowest-level failure is the one reported.
                    if(t.Result.ExternalStatus()!=WebExceptionStatus.Success) {
                        text="Update check failed ("+t.Result.ExternalStatus().ToString();
                    } else if(t.Result.ServerStatus()!=System.Net.HttpStatusCode.OK) {
                        // A 404 reply, for example, yields "Update check failed (404 NotFound".
                        text="Update check failed ("+((int)t.Result.ServerStatus()).ToString()+" "+t.Result.ServerStatus().ToString();
                    } else {
                        text="Update check failed ("+ResponseFormatter.GetDescription(t.Result.ResponseCode);
                    }
                    this.UpdateStatusText=text;
                    ErrorLog.ErrorLogger.Debug(this.UpdateStatusText);
                    return;
                }
                if(t.Result.Milestone_Version!=null) {
                    // With an address, the status text is followed by the bound link; without one,
                    // the version number is shown as plain text.
                    if(!string.IsNullOrEmpty(t.Result.Milestone_URL)) {
                        this.UpdateDownloadUri=t.Result.Milestone_URL;
                        this.UpdateStatusText="Update Available: ";
                        this.UpdateLinkVisibility=System.Windows.Visibility.Visible;
                        ErrorLog.ErrorLogger.Debug("Update Available");
                        return;
                    }
                    this.UpdateStatusText="Update Version Available: "+t.Result.Milestone_Version?.ToString();
                    ErrorLog.ErrorLogger.Debug(this.UpdateStatusText);
                    return;
                }
                this.UpdateStatusText="Up-To-Date";
                ErrorLog.ErrorLogger.Debug(this.UpdateStatusText);
            }
            // When Result is null, the status keeps "Checking for updates...".
            return;
        }
        
        private void AlternateCheck(object sender,System.Windows.Input.MouseButtonEventArgs e) {
            this.ClickCount++;
        }

        private void CloseOnEscape(object sender,System.Windows.Input.KeyEventArgs e) {
            if(e.Key==System.Windows.Input.Key.Escape) {
                this.Close();
            }
        }

        private void OpenLink(object sender,RequestNavigateEventArgs e) {
            var args=e;
            // Shell execution hands the URI to the system's default handler, such as the browser,
            // rather than starting it as a program.
            System.Diagnostics.Process.Start(new ProcessStartInfo(args.Uri.ToString()) { UseShellExecute=true });
        }
    }
}
