namespace AllaZa.NotiUtility {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="NotiUtility.INotiUtility")]
    public interface INotiUtility {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/INotiUtility/RegisterNotification", ReplyAction="http://tempuri.org/INotiUtility/RegisterNotificationResponse")]
        System.IAsyncResult BeginRegisterNotification(int m_id, string m_username, string m_url, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterNotification(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/INotiUtility/PushOrderCompletedNotification", ReplyAction="http://tempuri.org/INotiUtility/PushOrderCompletedNotificationResponse")]
        System.IAsyncResult BeginPushOrderCompletedNotification(string m_username, System.AsyncCallback callback, object asyncState);
        
        void EndPushOrderCompletedNotification(System.IAsyncResult result);
    }
}
