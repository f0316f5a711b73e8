namespace AllaZa.SkydriveAccess {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SkydriveAccessSoapClient : System.ServiceModel.ClientBase<SkydriveAccessSoap>, SkydriveAccessSoap {
        
        private BeginOperationDelegate onBeginLoginToSkydriveDelegate;
        
        private EndOperationDelegate onEndLoginToSkydriveDelegate;
        
        private System.Threading.SendOrPostCallback onLoginToSkydriveCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSkydriveNameDelegate;
        
        private EndOperationDelegate onEndGetSkydriveNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetSkydriveNameCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetRootsDelegate;
        
        private EndOperationDelegate onEndGetRootsDelegate;
        
        private System.Threading.SendOrPostCallback onGetRootsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetChildsFolderFilesDelegate;
        
        private EndOperationDelegate onEndGetChildsFolderFilesDelegate;
        
        private System.Threading.SendOrPostCallback onGetChildsFolderFilesCompletedDelegate;
        
        private BeginOperationDelegate onBeginDownloadSkydriveFileDelegate;
        
        private EndOperationDelegate onEndDownloadSkydriveFileDelegate;
        
        private System.Threading.SendOrPostCallback onDownloadSkydriveFileCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public SkydriveAccessSoapClient() {
        }
        
        public SkydriveAccessSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SkydriveAccessSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SkydriveAccessSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SkydriveAccessSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<LoginToSkydriveCompletedEventArgs> LoginToSkydriveCompleted;

        public event System.EventHandler<GetSkydriveNameCompletedEventArgs> GetSkydriveNameCompleted;

        public event System.EventHandler<GetRootsCompletedEventArgs> GetRootsCompleted;

        public event System.EventHandler<GetChildsFolderFilesCompletedEventArgs> GetChildsFolderFilesCompleted;

        public event System.EventHandler<DownloadSkydriveFileCompletedEventArgs> DownloadSkydriveFileCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SkydriveAccessSoap.BeginLoginToSkydrive(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoginToSkydrive(m_username, m_password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool SkydriveAccessSoap.EndLoginToSkydrive(System.IAsyncResult result) {
            return base.Channel.EndLoginToSkydrive(result);
        }
        
        private System.IAsyncResult OnBeginLoginToSkydrive(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_username = ((string)(inValues[0]));
            string m_password = ((string)(inValues[1]));
            return ((SkydriveAccessSoap)(this)).BeginLoginToSkydrive(m_username, m_password, callback, asyncState);
        }
        
        private object[] OnEndLoginToSkydrive(System.IAsyncResult result) {
            bool retVal = ((SkydriveAccessSoap)(this)).EndLoginToSkydrive(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoginToSkydriveCompleted(object state) {
            if ((this.LoginToSkydriveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.LoginToSkydriveCompleted(this, new LoginToSkydriveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void LoginToSkydriveAsync(string m_username, string m_password) {
            this.LoginToSkydriveAsync(m_username, m_password, null);
        }
        
        public void LoginToSkydriveAsync(string m_username, string m_password, object userState) {
            if ((this.onBeginLoginToSkydriveDelegate == null)) {
                this.onBeginLoginToSkydriveDelegate = new BeginOperationDelegate(this.OnBeginLoginToSkydrive);
            }
            if ((this.onEndLoginToSkydriveDelegate == null)) {
                this.onEndLoginToSkydriveDelegate = new EndOperationDelegate(this.OnEndLoginToSkydrive);
            }
            if ((this.onLoginToSkydriveCompletedDelegate == null)) {
                this.onLoginToSkydriveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginToSkydriveCompleted);
            }
            base.InvokeAsync(this.onBeginLoginToSkydriveDelegate, new object[] {
                        m_username,
                        m_password}, this.onEndLoginToSkydriveDelegate, this.onLoginToSkydriveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SkydriveAccessSoap.BeginGetSkydriveName(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSkydriveName(m_username, m_password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string SkydriveAccessSoap.EndGetSkydriveName(System.IAsyncResult result) {
            return base.Channel.EndGetSkydriveName(result);
        }
        
        private System.IAsyncResult OnBeginGetSkydriveName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_username = ((string)(inValues[0]));
            string m_password = ((string)(inValues[1]));
            return ((SkydriveAccessSoap)(this)).BeginGetSkydriveName(m_username, m_password, callback, asyncState);
        }
        
        private object[] OnEndGetSkydriveName(System.IAsyncResult result) {
            string retVal = ((SkydriveAccessSoap)(this)).EndGetSkydriveName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSkydriveNameCompleted(object state) {
            if ((this.GetSkydriveNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSkydriveNameCompleted(this, new GetSkydriveNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSkydriveNameAsync(string m_username, string m_password) {
            this.GetSkydriveNameAsync(m_username, m_password, null);
        }
        
        public void GetSkydriveNameAsync(string m_username, string m_password, object userState) {
            if ((this.onBeginGetSkydriveNameDelegate == null)) {
                this.onBeginGetSkydriveNameDelegate = new BeginOperationDelegate(this.OnBeginGetSkydriveName);
            }
            if ((this.onEndGetSkydriveNameDelegate == null)) {
                this.onEndGetSkydriveNameDelegate = new EndOperationDelegate(this.OnEndGetSkydriveName);
            }
            if ((this.onGetSkydriveNameCompletedDelegate == null)) {
                this.onGetSkydriveNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSkydriveNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetSkydriveNameDelegate, new object[] {
                        m_username,
                        m_password}, this.onEndGetSkydriveNameDelegate, this.onGetSkydriveNameCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SkydriveAccessSoap.BeginGetRoots(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRoots(m_username, m_password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebItem[] SkydriveAccessSoap.EndGetRoots(System.IAsyncResult result) {
            return base.Channel.EndGetRoots(result);
        }
        
        private System.IAsyncResult OnBeginGetRoots(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_username = ((string)(inValues[0]));
            string m_password = ((string)(inValues[1]));
            return ((SkydriveAccessSoap)(this)).BeginGetRoots(m_username, m_password, callback, asyncState);
        }
        
        private object[] OnEndGetRoots(System.IAsyncResult result) {
            WebItem[] retVal = ((SkydriveAccessSoap)(this)).EndGetRoots(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRootsCompleted(object state) {
            if ((this.GetRootsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetRootsCompleted(this, new GetRootsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRootsAsync(string m_username, string m_password) {
            this.GetRootsAsync(m_username, m_password, null);
        }
        
        public void GetRootsAsync(string m_username, string m_password, object userState) {
            if ((this.onBeginGetRootsDelegate == null)) {
                this.onBeginGetRootsDelegate = new BeginOperationDelegate(this.OnBeginGetRoots);
            }
            if ((this.onEndGetRootsDelegate == null)) {
                this.onEndGetRootsDelegate = new EndOperationDelegate(this.OnEndGetRoots);
            }
            if ((this.onGetRootsCompletedDelegate == null)) {
                this.onGetRootsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRootsCompleted);
            }
            base.InvokeAsync(this.onBeginGetRootsDelegate, new object[] {
                        m_username,
                        m_password}, this.onEndGetRootsDelegate, this.onGetRootsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SkydriveAccessSoap.BeginGetChildsFolderFiles(WebItem m_item, string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetChildsFolderFiles(m_item, m_username, m_password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebItem[] SkydriveAccessSoap.EndGetChildsFolderFiles(System.IAsyncResult result) {
            return base.Channel.EndGetChildsFolderFiles(result);
        }
        
        private System.IAsyncResult OnBeginGetChildsFolderFiles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            WebItem m_item = ((WebItem)(inValues[0]));
            string m_username = ((string)(inValues[1]));
            string m_password = ((string)(inValues[2]));
            return ((SkydriveAccessSoap)(this)).BeginGetChildsFolderFiles(m_item, m_username, m_password, callback, asyncState);
        }
        
        private object[] OnEndGetChildsFolderFiles(System.IAsyncResult result) {
            WebItem[] retVal = ((SkydriveAccessSoap)(this)).EndGetChildsFolderFiles(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetChildsFolderFilesCompleted(object state) {
            if ((this.GetChildsFolderFilesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetChildsFolderFilesCompleted(this, new GetChildsFolderFilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetChildsFolderFilesAsync(WebItem m_item, string m_username, string m_password) {
            this.GetChildsFolderFilesAsync(m_item, m_username, m_password, null);
        }
        
        public void GetChildsFolderFilesAsync(WebItem m_item, string m_username, string m_password, object userState) {
            if ((this.onBeginGetChildsFolderFilesDelegate == null)) {
                this.onBeginGetChildsFolderFilesDelegate = new BeginOperationDelegate(this.OnBeginGetChildsFolderFiles);
            }
            if ((this.onEndGetChildsFolderFilesDelegate == null)) {
                this.onEndGetChildsFolderFilesDelegate = new EndOperationDelegate(this.OnEndGetChildsFolderFiles);
            }
            if ((this.onGetChildsFolderFilesCompletedDelegate == null)) {
                this.onGetChildsFolderFilesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChildsFolderFilesCompleted);
            }
            base.InvokeAsync(this.onBeginGetChildsFolderFilesDelegate, new object[] {
                        m_item,
                        m_username,
                        m_password}, this.onEndGetChildsFolderFilesDelegate, this.onGetChildsFolderFilesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SkydriveAccessSoap.BeginDownloadSkydriveFile(WebItem m_item, string m_velvarenUsername, string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDownloadSkydriveFile(m_item, m_velvarenUsername, m_username, m_password, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string SkydriveAccessSoap.EndDownloadSkydriveFile(System.IAsyncResult result) {
            return base.Channel.EndDownloadSkydriveFile(result);
        }
        
        private System.IAsyncResult OnBeginDownloadSkydriveFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            WebItem m_item = ((WebItem)(inValues[0]));
            string m_velvarenUsername = ((string)(inValues[1]));
            string m_username = ((string)(inValues[2]));
            string m_password = ((string)(inValues[3]));
            return ((SkydriveAccessSoap)(this)).BeginDownloadSkydriveFile(m_item, m_velvarenUsername, m_username, m_password, callback, asyncState);
        }
        
        private object[] OnEndDownloadSkydriveFile(System.IAsyncResult result) {
            string retVal = ((SkydriveAccessSoap)(this)).EndDownloadSkydriveFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDownloadSkydriveFileCompleted(object state) {
            if ((this.DownloadSkydriveFileCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DownloadSkydriveFileCompleted(this, new DownloadSkydriveFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DownloadSkydriveFileAsync(WebItem m_item, string m_velvarenUsername, string m_username, string m_password) {
            this.DownloadSkydriveFileAsync(m_item, m_velvarenUsername, m_username, m_password, null);
        }
        
        public void DownloadSkydriveFileAsync(WebItem m_item, string m_velvarenUsername, string m_username, string m_password, object userState) {
            if ((this.onBeginDownloadSkydriveFileDelegate == null)) {
                this.onBeginDownloadSkydriveFileDelegate = new BeginOperationDelegate(this.OnBeginDownloadSkydriveFile);
            }
            if ((this.onEndDownloadSkydriveFileDelegate == null)) {
                this.onEndDownloadSkydriveFileDelegate = new EndOperationDelegate(this.OnEndDownloadSkydriveFile);
            }
            if ((this.onDownloadSkydriveFileCompletedDelegate == null)) {
                this.onDownloadSkydriveFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDownloadSkydriveFileCompleted);
            }
            base.InvokeAsync(this.onBeginDownloadSkydriveFileDelegate, new object[] {
                        m_item,
                        m_velvarenUsername,
                        m_username,
                        m_password}, this.onEndDownloadSkydriveFileDelegate, this.onDownloadSkydriveFileCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override SkydriveAccessSoap CreateChannel() {
            return new SkydriveAccessSoapClientChannel(this);
        }
        
        private class SkydriveAccessSoapClientChannel : ChannelBase<SkydriveAccessSoap>, SkydriveAccessSoap {
            
            public SkydriveAccessSoapClientChannel(System.ServiceModel.ClientBase<SkydriveAccessSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginLoginToSkydrive(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = m_username;
                _args[1] = m_password;
                System.IAsyncResult _result = base.BeginInvoke("LoginToSkydrive", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndLoginToSkydrive(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("LoginToSkydrive", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSkydriveName(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = m_username;
                _args[1] = m_password;
                System.IAsyncResult _result = base.BeginInvoke("GetSkydriveName", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetSkydriveName(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetSkydriveName", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRoots(string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = m_username;
                _args[1] = m_password;
                System.IAsyncResult _result = base.BeginInvoke("GetRoots", _args, callback, asyncState);
                return _result;
            }
            
            public WebItem[] EndGetRoots(System.IAsyncResult result) {
                object[] _args = new object[0];
                WebItem[] _result = ((WebItem[])(base.EndInvoke("GetRoots", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetChildsFolderFiles(WebItem m_item, string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = m_item;
                _args[1] = m_username;
                _args[2] = m_password;
                System.IAsyncResult _result = base.BeginInvoke("GetChildsFolderFiles", _args, callback, asyncState);
                return _result;
            }
            
            public WebItem[] EndGetChildsFolderFiles(System.IAsyncResult result) {
                object[] _args = new object[0];
                WebItem[] _result = ((WebItem[])(base.EndInvoke("GetChildsFolderFiles", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDownloadSkydriveFile(WebItem m_item, string m_velvarenUsername, string m_username, string m_password, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = m_item;
                _args[1] = m_velvarenUsername;
                _args[2] = m_username;
                _args[3] = m_password;
                System.IAsyncResult _result = base.BeginInvoke("DownloadSkydriveFile", _args, callback, asyncState);
                return _result;
            }
            
            public string EndDownloadSkydriveFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("DownloadSkydriveFile", _args, result)));
                return _result;
            }
        }
    }
}
