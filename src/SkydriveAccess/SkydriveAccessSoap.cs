namespace AllaZa.SkydriveAccess {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="SkydriveAccess.SkydriveAccessSoap")]
    public interface SkydriveAccessSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/LoginToSkydrive", ReplyAction="*")]
        System.IAsyncResult BeginLoginToSkydrive(string m_username, string m_password, System.AsyncCallback callback, object asyncState);
        
        bool EndLoginToSkydrive(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/GetSkydriveName", ReplyAction="*")]
        System.IAsyncResult BeginGetSkydriveName(string m_username, string m_password, System.AsyncCallback callback, object asyncState);
        
        string EndGetSkydriveName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/GetRoots", ReplyAction="*")]
        System.IAsyncResult BeginGetRoots(string m_username, string m_password, System.AsyncCallback callback, object asyncState);
        
        WebItem[] EndGetRoots(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/GetChildsFolderFiles", ReplyAction="*")]
        System.IAsyncResult BeginGetChildsFolderFiles(WebItem m_item, string m_username, string m_password, System.AsyncCallback callback, object asyncState);
        
        WebItem[] EndGetChildsFolderFiles(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DownloadSkydriveFile", ReplyAction="*")]
        System.IAsyncResult BeginDownloadSkydriveFile(WebItem m_item, string m_velvarenUsername, string m_username, string m_password, System.AsyncCallback callback, object asyncState);
        
        string EndDownloadSkydriveFile(System.IAsyncResult result);
    }
    
    public enum WebFolderItemType {
        Folder,
        File,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WebFolderInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WebFolderItemType ItemType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WebItem {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IconSource { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WebFolderInfo WebItemInfo { get; set; }
    }
    
    public class LoginToSkydriveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public LoginToSkydriveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public class GetSkydriveNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetSkydriveNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    public class GetRootsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetRootsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public WebItem[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((WebItem[])(this.results[0]));
            }
        }
    }
    
    public class GetChildsFolderFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetChildsFolderFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public WebItem[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((WebItem[])(this.results[0]));
            }
        }
    }
    
    public class DownloadSkydriveFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public DownloadSkydriveFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
