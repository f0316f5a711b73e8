namespace AllaZa.NotiUtility {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NotiUtilityClient : System.ServiceModel.ClientBase<INotiUtility>, INotiUtility {
        private System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate onBeginRegisterNotificationDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate onEndRegisterNotificationDelegate;
        private System.Threading.SendOrPostCallback onRegisterNotificationCompletedDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate onBeginPushOrderCompletedNotificationDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate onEndPushOrderCompletedNotificationDelegate;
        private System.Threading.SendOrPostCallback onPushOrderCompletedNotificationCompletedDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate onBeginOpenDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate onEndOpenDelegate;
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate onBeginCloseDelegate;
        private System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate onEndCloseDelegate;
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public NotiUtilityClient() {
        }
        
        public NotiUtilityClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NotiUtilityClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NotiUtilityClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NotiUtilityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Gets or sets the cookie container. This property can be used to obtain or modify the collection of cookies that are associated with this channel factory, and over channels produced by this channel factory prior to the channel opening. Once the channel is opened, use the IContextManager interface on the channel to access the cookies that are in effect for the channel, or to modify the cookies for the channel once it has been opened.
        /// </summary>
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
        
        /// <summary>
        /// Occurs when the RegisterNotification operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterNotificationCompleted;
        
        /// <summary>
        /// Occurs when the PushOrderCompletedNotification operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PushOrderCompletedNotificationCompleted;
        
        /// <summary>
        /// Occurs when the Open operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <summary>
        /// Occurs when the Close operation completes.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AllaZa.NotiUtility.INotiUtility.BeginRegisterNotification(int m_id, string m_username, string m_url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterNotification(m_id, m_username, m_url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AllaZa.NotiUtility.INotiUtility.EndRegisterNotification(System.IAsyncResult result) {
            base.Channel.EndRegisterNotification(result);
        }
        
        private System.IAsyncResult OnBeginRegisterNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int m_id = ((int)(inValues[0]));
            string m_username = ((string)(inValues[1]));
            string m_url = ((string)(inValues[2]));
            return ((AllaZa.NotiUtility.INotiUtility)(this)).BeginRegisterNotification(m_id, m_username, m_url, callback, asyncState);
        }
        
        private object[] OnEndRegisterNotification(System.IAsyncResult result) {
            ((AllaZa.NotiUtility.INotiUtility)(this)).EndRegisterNotification(result);
            return null;
        }
        
        private void OnRegisterNotificationCompleted(object state) {
            if ((this.RegisterNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs)(state));
                this.RegisterNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RegisterNotificationAsync(int m_id, string m_username, string m_url) {
            this.RegisterNotificationAsync(m_id, m_username, m_url, null);
        }
        
        public void RegisterNotificationAsync(int m_id, string m_username, string m_url, object userState) {
            if ((this.onBeginRegisterNotificationDelegate == null)) {
                this.onBeginRegisterNotificationDelegate = new System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate(this.OnBeginRegisterNotification);
            }
            if ((this.onEndRegisterNotificationDelegate == null)) {
                this.onEndRegisterNotificationDelegate = new System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate(this.OnEndRegisterNotification);
            }
            if ((this.onRegisterNotificationCompletedDelegate == null)) {
                this.onRegisterNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterNotificationDelegate, new object[] {
                        m_id,
                        m_username,
                        m_url}, this.onEndRegisterNotificationDelegate, this.onRegisterNotificationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AllaZa.NotiUtility.INotiUtility.BeginPushOrderCompletedNotification(string m_username, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPushOrderCompletedNotification(m_username, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void AllaZa.NotiUtility.INotiUtility.EndPushOrderCompletedNotification(System.IAsyncResult result) {
            base.Channel.EndPushOrderCompletedNotification(result);
        }
        
        private System.IAsyncResult OnBeginPushOrderCompletedNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_username = ((string)(inValues[0]));
            return ((AllaZa.NotiUtility.INotiUtility)(this)).BeginPushOrderCompletedNotification(m_username, callback, asyncState);
        }
        
        private object[] OnEndPushOrderCompletedNotification(System.IAsyncResult result) {
            ((AllaZa.NotiUtility.INotiUtility)(this)).EndPushOrderCompletedNotification(result);
            return null;
        }
        
        private void OnPushOrderCompletedNotificationCompleted(object state) {
            if ((this.PushOrderCompletedNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs)(state));
                this.PushOrderCompletedNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PushOrderCompletedNotificationAsync(string m_username) {
            this.PushOrderCompletedNotificationAsync(m_username, null);
        }
        
        public void PushOrderCompletedNotificationAsync(string m_username, object userState) {
            if ((this.onBeginPushOrderCompletedNotificationDelegate == null)) {
                this.onBeginPushOrderCompletedNotificationDelegate = new System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate(this.OnBeginPushOrderCompletedNotification);
            }
            if ((this.onEndPushOrderCompletedNotificationDelegate == null)) {
                this.onEndPushOrderCompletedNotificationDelegate = new System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate(this.OnEndPushOrderCompletedNotification);
            }
            if ((this.onPushOrderCompletedNotificationCompletedDelegate == null)) {
                this.onPushOrderCompletedNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPushOrderCompletedNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginPushOrderCompletedNotificationDelegate, new object[] {
                        m_username}, this.onEndPushOrderCompletedNotificationDelegate, this.onPushOrderCompletedNotificationCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotiUtility>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<INotiUtility>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<INotiUtility>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override AllaZa.NotiUtility.INotiUtility CreateChannel() {
            return new NotiUtilityClientChannel(this);
        }
        
        private class NotiUtilityClientChannel : System.ServiceModel.ClientBase<INotiUtility>.ChannelBase<INotiUtility>, INotiUtility {
            
            public NotiUtilityClientChannel(System.ServiceModel.ClientBase<INotiUtility> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginRegisterNotification(int m_id, string m_username, string m_url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = m_id;
                _args[1] = m_username;
                _args[2] = m_url;
                System.IAsyncResult _result = base.BeginInvoke("RegisterNotification", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRegisterNotification(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterNotification", _args, result);
            }
            
            public System.IAsyncResult BeginPushOrderCompletedNotification(string m_username, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = m_username;
                System.IAsyncResult _result = base.BeginInvoke("PushOrderCompletedNotification", _args, callback, asyncState);
                return _result;
            }
            
            public void EndPushOrderCompletedNotification(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("PushOrderCompletedNotification", _args, result);
            }
        }
    }
}
