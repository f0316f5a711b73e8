namespace AllaZa.DocDownloadService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="DocDownloadService.DocDownloadSoap")]
    public interface DocDownloadSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/GetDownloadFiles", ReplyAction="*")]
        System.IAsyncResult BeginGetDownloadFiles(string m_userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<FileItem> EndGetDownloadFiles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/UploadFileToServer", ReplyAction="*")]
        System.IAsyncResult BeginUploadFileToServer(string m_fileName, string m_userId, string m_url, System.AsyncCallback callback, object asyncState);
        
        string EndUploadFileToServer(System.IAsyncResult result);
    }
    
    public enum FileFormat {
        Doc,
        Ppt,
        Xls,
        Pdf,
        Other,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class FileItem : System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime createTimeField;
        
        private string fileNameField;
        
        private long fileSizeField;
        
        private string fileUrlField;
        
        private FileFormat formatField;
        
        private string iconSourceField;
        
        private bool isAddToCartField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateTime {
            get { return this.createTimeField; }
            set { this.createTimeField = value; this.RaisePropertyChanged("CreateTime"); }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get { return this.fileNameField; }
            set { this.fileNameField = value; this.RaisePropertyChanged("FileName"); }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FileSize {
            get { return this.fileSizeField; }
            set { this.fileSizeField = value; this.RaisePropertyChanged("FileSize"); }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileUrl {
            get { return this.fileUrlField; }
            set { this.fileUrlField = value; this.RaisePropertyChanged("FileUrl"); }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FileFormat Format {
            get { return this.formatField; }
            set { this.formatField = value; this.RaisePropertyChanged("Format"); }
        }
        
        public string IconSource {
            get { return this.iconSourceField; }
            set { this.iconSourceField = value; this.RaisePropertyChanged("IconSource"); }
        }
        
        public bool IsAddToCart {
            get { return this.isAddToCartField; }
            set { this.isAddToCartField = value; this.RaisePropertyChanged("IsAddToCart"); }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    public class GetDownloadFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetDownloadFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<FileItem> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.ObjectModel.ObservableCollection<FileItem>)(this.results[0]));
            }
        }
    }
    
    public class UploadFileToServerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UploadFileToServerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocDownloadSoapClient : System.ServiceModel.ClientBase<DocDownloadSoap>, DocDownloadSoap {
        
        private BeginOperationDelegate onBeginGetDownloadFilesDelegate;
        
        private EndOperationDelegate onEndGetDownloadFilesDelegate;
        
        private System.Threading.SendOrPostCallback onGetDownloadFilesCompletedDelegate;
        
        private BeginOperationDelegate onBeginUploadFileToServerDelegate;
        
        private EndOperationDelegate onEndUploadFileToServerDelegate;
        
        private System.Threading.SendOrPostCallback onUploadFileToServerCompletedDelegate;
        
        public DocDownloadSoapClient() {
        }
        
        public event System.EventHandler<GetDownloadFilesCompletedEventArgs> GetDownloadFilesCompleted;
        
        public event System.EventHandler<UploadFileToServerCompletedEventArgs> UploadFileToServerCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DocDownloadSoap.BeginGetDownloadFiles(string m_userId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDownloadFiles(m_userId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<FileItem> DocDownloadSoap.EndGetDownloadFiles(System.IAsyncResult result) {
            return base.Channel.EndGetDownloadFiles(result);
        }
        
        private System.IAsyncResult OnBeginGetDownloadFiles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_userId = ((string)(inValues[0]));
            return ((DocDownloadSoap)(this)).BeginGetDownloadFiles(m_userId, callback, asyncState);
        }
        
        private object[] OnEndGetDownloadFiles(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<FileItem> retVal = ((DocDownloadSoap)(this)).EndGetDownloadFiles(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDownloadFilesCompleted(object state) {
            if ((this.GetDownloadFilesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDownloadFilesCompleted(this, new GetDownloadFilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDownloadFilesAsync(string m_userId) {
            if ((this.onBeginGetDownloadFilesDelegate == null)) {
                this.onBeginGetDownloadFilesDelegate = new BeginOperationDelegate(this.OnBeginGetDownloadFiles);
            }
            if ((this.onEndGetDownloadFilesDelegate == null)) {
                this.onEndGetDownloadFilesDelegate = new EndOperationDelegate(this.OnEndGetDownloadFiles);
            }
            if ((this.onGetDownloadFilesCompletedDelegate == null)) {
                this.onGetDownloadFilesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDownloadFilesCompleted);
            }
            base.InvokeAsync(this.onBeginGetDownloadFilesDelegate, new object[] {
                        m_userId}, this.onEndGetDownloadFilesDelegate, this.onGetDownloadFilesCompletedDelegate, null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DocDownloadSoap.BeginUploadFileToServer(string m_fileName, string m_userId, string m_url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFileToServer(m_fileName, m_userId, m_url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string DocDownloadSoap.EndUploadFileToServer(System.IAsyncResult result) {
            return base.Channel.EndUploadFileToServer(result);
        }
        
        private System.IAsyncResult OnBeginUploadFileToServer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string m_fileName = ((string)(inValues[0]));
            string m_userId = ((string)(inValues[1]));
            string m_url = ((string)(inValues[2]));
            return ((DocDownloadSoap)(this)).BeginUploadFileToServer(m_fileName, m_userId, m_url, callback, asyncState);
        }
        
        private object[] OnEndUploadFileToServer(System.IAsyncResult result) {
            string retVal = ((DocDownloadSoap)(this)).EndUploadFileToServer(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFileToServerCompleted(object state) {
            if ((this.UploadFileToServerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UploadFileToServerCompleted(this, new UploadFileToServerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFileToServerAsync(string m_fileName, string m_userId, string m_url) {
            if ((this.onBeginUploadFileToServerDelegate == null)) {
                this.onBeginUploadFileToServerDelegate = new BeginOperationDelegate(this.OnBeginUploadFileToServer);
            }
            if ((this.onEndUploadFileToServerDelegate == null)) {
                this.onEndUploadFileToServerDelegate = new EndOperationDelegate(this.OnEndUploadFileToServer);
            }
            if ((this.onUploadFileToServerCompletedDelegate == null)) {
                this.onUploadFileToServerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFileToServerCompleted);
            }
            base.InvokeAsync(this.onBeginUploadFileToServerDelegate, new object[] {
                        m_fileName,
                        m_userId,
                        m_url}, this.onEndUploadFileToServerDelegate, this.onUploadFileToServerCompletedDelegate, null);
        }
        
        protected override DocDownloadSoap CreateChannel() {
            return new DocDownloadSoapClientChannel(this);
        }
        
        private class DocDownloadSoapClientChannel : ChannelBase<DocDownloadSoap>, DocDownloadSoap {
            
            public DocDownloadSoapClientChannel(System.ServiceModel.ClientBase<DocDownloadSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetDownloadFiles(string m_userId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = m_userId;
                System.IAsyncResult _result = base.BeginInvoke("GetDownloadFiles", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<FileItem> EndGetDownloadFiles(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<FileItem> _result = ((System.Collections.ObjectModel.ObservableCollection<FileItem>)(base.EndInvoke("GetDownloadFiles", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUploadFileToServer(string m_fileName, string m_userId, string m_url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = m_fileName;
                _args[1] = m_userId;
                _args[2] = m_url;
                System.IAsyncResult _result = base.BeginInvoke("UploadFileToServer", _args, callback, asyncState);
                return _result;
            }
            
            public string EndUploadFileToServer(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("UploadFileToServer", _args, result)));
                return _result;
            }
        }
    }
}
