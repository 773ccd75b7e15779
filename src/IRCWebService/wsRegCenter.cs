namespace Intel.SoftwareManager.DataProvider.IRC.IRCWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using global::System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsRegCenterSoap", Namespace="http://Intel.com/wsRegCenterTools/112004")]
    public class wsRegCenter : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthHeader authHeaderValueField;
        
        private System.Threading.SendOrPostCallback ActivateLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateNodeLockedLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateFloatingLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateRecordLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecordLicenseInstallData2OperationCompleted;
        
        private System.Threading.SendOrPostCallback RecordLicenseInstallData3OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubscriptionEndDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoForISNOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlinePackageRootURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSNVsMediaIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSNVsMediaIDListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetISMProductInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TRSProductInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLatestDownloadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicensesInfoOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public wsRegCenter() {
            this.Url = global::Intel.SoftwareManager.DataProvider.IRC.Properties.Settings.Default.ism_dataprovider_irc_com_intel_ircws_wsRegCenter;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public AuthHeader AuthHeaderValue {
            get {
                return this.authHeaderValueField;
            }
            set {
                this.authHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event ActivateLicenseCompletedEventHandler ActivateLicenseCompleted;
        
        public event ActivateNodeLockedLicenseCompletedEventHandler ActivateNodeLockedLicenseCompleted;
        
        public event ActivateFloatingLicenseCompletedEventHandler ActivateFloatingLicenseCompleted;
        
        public event ActivateRecordLicenseCompletedEventHandler ActivateRecordLicenseCompleted;
        
        public event RecordLicenseInstallData2CompletedEventHandler RecordLicenseInstallData2Completed;
        
        public event RecordLicenseInstallData3CompletedEventHandler RecordLicenseInstallData3Completed;
        
        public event GetSubscriptionEndDatesCompletedEventHandler GetSubscriptionEndDatesCompleted;
        
        public event GetInfoForISNCompletedEventHandler GetInfoForISNCompleted;
        
        public event GetOnlinePackageRootURLCompletedEventHandler GetOnlinePackageRootURLCompleted;
        
        public event CheckSNVsMediaIDCompletedEventHandler CheckSNVsMediaIDCompleted;
        
        public event CheckSNVsMediaIDListCompletedEventHandler CheckSNVsMediaIDListCompleted;
        
        public event GetISMProductInfoCompletedEventHandler GetISMProductInfoCompleted;
        
        public event TRSProductInfoCompletedEventHandler TRSProductInfoCompleted;
        
        public event GetLatestDownloadURLCompletedEventHandler GetLatestDownloadURLCompleted;
        
        public event GetLicensesInfoCompletedEventHandler GetLicensesInfoCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/ActivateLicense", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string ActivateLicense(string serialNumber, string options) {
            object[] results = this.Invoke("ActivateLicense", new object[] {
                        serialNumber,
                        options});
            return ((string)(results[0]));
        }
        
        public void ActivateLicenseAsync(string serialNumber, string options) {
            this.ActivateLicenseAsync(serialNumber, options, null);
        }
        
        public void ActivateLicenseAsync(string serialNumber, string options, object userState) {
            if ((this.ActivateLicenseOperationCompleted == null)) {
                this.ActivateLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateLicenseOperationCompleted);
            }
            this.InvokeAsync("ActivateLicense", new object[] {
                        serialNumber,
                        options}, this.ActivateLicenseOperationCompleted, userState);
        }
        
        private void OnActivateLicenseOperationCompleted(object arg) {
            if ((this.ActivateLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateLicenseCompleted(this, new ActivateLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/ActivateNodeLockedLicense", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string ActivateNodeLockedLicense(string serialNumber, string nodeId, string options) {
            object[] results = this.Invoke("ActivateNodeLockedLicense", new object[] {
                        serialNumber,
                        nodeId,
                        options});
            return ((string)(results[0]));
        }
        
        public void ActivateNodeLockedLicenseAsync(string serialNumber, string nodeId, string options) {
            this.ActivateNodeLockedLicenseAsync(serialNumber, nodeId, options, null);
        }
        
        public void ActivateNodeLockedLicenseAsync(string serialNumber, string nodeId, string options, object userState) {
            if ((this.ActivateNodeLockedLicenseOperationCompleted == null)) {
                this.ActivateNodeLockedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateNodeLockedLicenseOperationCompleted);
            }
            this.InvokeAsync("ActivateNodeLockedLicense", new object[] {
                        serialNumber,
                        nodeId,
                        options}, this.ActivateNodeLockedLicenseOperationCompleted, userState);
        }
        
        private void OnActivateNodeLockedLicenseOperationCompleted(object arg) {
            if ((this.ActivateNodeLockedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateNodeLockedLicenseCompleted(this, new ActivateNodeLockedLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/ActivateFloatingLicense", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string ActivateFloatingLicense(string serialNumber, string serverName, string serverId) {
            object[] results = this.Invoke("ActivateFloatingLicense", new object[] {
                        serialNumber,
                        serverName,
                        serverId});
            return ((string)(results[0]));
        }
        
        public void ActivateFloatingLicenseAsync(string serialNumber, string serverName, string serverId) {
            this.ActivateFloatingLicenseAsync(serialNumber, serverName, serverId, null);
        }
        
        public void ActivateFloatingLicenseAsync(string serialNumber, string serverName, string serverId, object userState) {
            if ((this.ActivateFloatingLicenseOperationCompleted == null)) {
                this.ActivateFloatingLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateFloatingLicenseOperationCompleted);
            }
            this.InvokeAsync("ActivateFloatingLicense", new object[] {
                        serialNumber,
                        serverName,
                        serverId}, this.ActivateFloatingLicenseOperationCompleted, userState);
        }
        
        private void OnActivateFloatingLicenseOperationCompleted(object arg) {
            if ((this.ActivateFloatingLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateFloatingLicenseCompleted(this, new ActivateFloatingLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/ActivateRecordLicense", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string ActivateRecordLicense(string serialNumber, string options, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo) {
            object[] results = this.Invoke("ActivateRecordLicense", new object[] {
                        serialNumber,
                        options,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo});
            return ((string)(results[0]));
        }
        
        public void ActivateRecordLicenseAsync(string serialNumber, string options, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo) {
            this.ActivateRecordLicenseAsync(serialNumber, options, mediaID, Platform, processName, processCode, processSpec, macAddress, addInfo, null);
        }
        
        public void ActivateRecordLicenseAsync(string serialNumber, string options, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, object userState) {
            if ((this.ActivateRecordLicenseOperationCompleted == null)) {
                this.ActivateRecordLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateRecordLicenseOperationCompleted);
            }
            this.InvokeAsync("ActivateRecordLicense", new object[] {
                        serialNumber,
                        options,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo}, this.ActivateRecordLicenseOperationCompleted, userState);
        }
        
        private void OnActivateRecordLicenseOperationCompleted(object arg) {
            if ((this.ActivateRecordLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateRecordLicenseCompleted(this, new ActivateRecordLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/RecordLicenseInstallData2", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string RecordLicenseInstallData2(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport) {
            object[] results = this.Invoke("RecordLicenseInstallData2", new object[] {
                        serialNumber,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo,
                        os,
                        architecture,
                        fulfillment,
                        product,
                        componentList,
                        msvsList,
                        productList,
                        licType,
                        support,
                        addlSupport});
            return ((string)(results[0]));
        }
        
        public void RecordLicenseInstallData2Async(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport) {
            this.RecordLicenseInstallData2Async(serialNumber, mediaID, Platform, processName, processCode, processSpec, macAddress, addInfo, os, architecture, fulfillment, product, componentList, msvsList, productList, licType, support, addlSupport, null);
        }
        
        public void RecordLicenseInstallData2Async(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport, object userState) {
            if ((this.RecordLicenseInstallData2OperationCompleted == null)) {
                this.RecordLicenseInstallData2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecordLicenseInstallData2OperationCompleted);
            }
            this.InvokeAsync("RecordLicenseInstallData2", new object[] {
                        serialNumber,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo,
                        os,
                        architecture,
                        fulfillment,
                        product,
                        componentList,
                        msvsList,
                        productList,
                        licType,
                        support,
                        addlSupport}, this.RecordLicenseInstallData2OperationCompleted, userState);
        }
        
        private void OnRecordLicenseInstallData2OperationCompleted(object arg) {
            if ((this.RecordLicenseInstallData2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecordLicenseInstallData2Completed(this, new RecordLicenseInstallData2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/RecordLicenseInstallData3", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string RecordLicenseInstallData3(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport, string installStatus) {
            object[] results = this.Invoke("RecordLicenseInstallData3", new object[] {
                        serialNumber,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo,
                        os,
                        architecture,
                        fulfillment,
                        product,
                        componentList,
                        msvsList,
                        productList,
                        licType,
                        support,
                        addlSupport,
                        installStatus});
            return ((string)(results[0]));
        }
        
        public void RecordLicenseInstallData3Async(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport, string installStatus) {
            this.RecordLicenseInstallData3Async(serialNumber, mediaID, Platform, processName, processCode, processSpec, macAddress, addInfo, os, architecture, fulfillment, product, componentList, msvsList, productList, licType, support, addlSupport, installStatus, null);
        }
        
        public void RecordLicenseInstallData3Async(string serialNumber, string mediaID, string Platform, string processName, string processCode, string processSpec, string macAddress, string addInfo, string os, string architecture, string fulfillment, string product, string componentList, string msvsList, string productList, string licType, string support, string addlSupport, string installStatus, object userState) {
            if ((this.RecordLicenseInstallData3OperationCompleted == null)) {
                this.RecordLicenseInstallData3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecordLicenseInstallData3OperationCompleted);
            }
            this.InvokeAsync("RecordLicenseInstallData3", new object[] {
                        serialNumber,
                        mediaID,
                        Platform,
                        processName,
                        processCode,
                        processSpec,
                        macAddress,
                        addInfo,
                        os,
                        architecture,
                        fulfillment,
                        product,
                        componentList,
                        msvsList,
                        productList,
                        licType,
                        support,
                        addlSupport,
                        installStatus}, this.RecordLicenseInstallData3OperationCompleted, userState);
        }
        
        private void OnRecordLicenseInstallData3OperationCompleted(object arg) {
            if ((this.RecordLicenseInstallData3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecordLicenseInstallData3Completed(this, new RecordLicenseInstallData3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetSubscriptionEndDates", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string GetSubscriptionEndDates(string request) {
            object[] results = this.Invoke("GetSubscriptionEndDates", new object[] {
                        request});
            return ((string)(results[0]));
        }
        
        public void GetSubscriptionEndDatesAsync(string request) {
            this.GetSubscriptionEndDatesAsync(request, null);
        }
        
        public void GetSubscriptionEndDatesAsync(string request, object userState) {
            if ((this.GetSubscriptionEndDatesOperationCompleted == null)) {
                this.GetSubscriptionEndDatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubscriptionEndDatesOperationCompleted);
            }
            this.InvokeAsync("GetSubscriptionEndDates", new object[] {
                        request}, this.GetSubscriptionEndDatesOperationCompleted, userState);
        }
        
        private void OnGetSubscriptionEndDatesOperationCompleted(object arg) {
            if ((this.GetSubscriptionEndDatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubscriptionEndDatesCompleted(this, new GetSubscriptionEndDatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetInfoForISN", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public System.Data.DataTable GetInfoForISN(string ircLogin, string isnLogin) {
            object[] results = this.Invoke("GetInfoForISN", new object[] {
                        ircLogin,
                        isnLogin});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetInfoForISNAsync(string ircLogin, string isnLogin) {
            this.GetInfoForISNAsync(ircLogin, isnLogin, null);
        }
        
        public void GetInfoForISNAsync(string ircLogin, string isnLogin, object userState) {
            if ((this.GetInfoForISNOperationCompleted == null)) {
                this.GetInfoForISNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoForISNOperationCompleted);
            }
            this.InvokeAsync("GetInfoForISN", new object[] {
                        ircLogin,
                        isnLogin}, this.GetInfoForISNOperationCompleted, userState);
        }
        
        private void OnGetInfoForISNOperationCompleted(object arg) {
            if ((this.GetInfoForISNCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInfoForISNCompleted(this, new GetInfoForISNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetOnlinePackageRootURL", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string GetOnlinePackageRootURL(string bootstrapID) {
            object[] results = this.Invoke("GetOnlinePackageRootURL", new object[] {
                        bootstrapID});
            return ((string)(results[0]));
        }
        
        public void GetOnlinePackageRootURLAsync(string bootstrapID) {
            this.GetOnlinePackageRootURLAsync(bootstrapID, null);
        }
        
        public void GetOnlinePackageRootURLAsync(string bootstrapID, object userState) {
            if ((this.GetOnlinePackageRootURLOperationCompleted == null)) {
                this.GetOnlinePackageRootURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOnlinePackageRootURLOperationCompleted);
            }
            this.InvokeAsync("GetOnlinePackageRootURL", new object[] {
                        bootstrapID}, this.GetOnlinePackageRootURLOperationCompleted, userState);
        }
        
        private void OnGetOnlinePackageRootURLOperationCompleted(object arg) {
            if ((this.GetOnlinePackageRootURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOnlinePackageRootURLCompleted(this, new GetOnlinePackageRootURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/CheckSNVsMediaID", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string CheckSNVsMediaID(string mediaID, string sn) {
            object[] results = this.Invoke("CheckSNVsMediaID", new object[] {
                        mediaID,
                        sn});
            return ((string)(results[0]));
        }
        
        public void CheckSNVsMediaIDAsync(string mediaID, string sn) {
            this.CheckSNVsMediaIDAsync(mediaID, sn, null);
        }
        
        public void CheckSNVsMediaIDAsync(string mediaID, string sn, object userState) {
            if ((this.CheckSNVsMediaIDOperationCompleted == null)) {
                this.CheckSNVsMediaIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckSNVsMediaIDOperationCompleted);
            }
            this.InvokeAsync("CheckSNVsMediaID", new object[] {
                        mediaID,
                        sn}, this.CheckSNVsMediaIDOperationCompleted, userState);
        }
        
        private void OnCheckSNVsMediaIDOperationCompleted(object arg) {
            if ((this.CheckSNVsMediaIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckSNVsMediaIDCompleted(this, new CheckSNVsMediaIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/CheckSNVsMediaIDList", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string CheckSNVsMediaIDList(string mediaIDList, string sn) {
            object[] results = this.Invoke("CheckSNVsMediaIDList", new object[] {
                        mediaIDList,
                        sn});
            return ((string)(results[0]));
        }
        
        public void CheckSNVsMediaIDListAsync(string mediaIDList, string sn) {
            this.CheckSNVsMediaIDListAsync(mediaIDList, sn, null);
        }
        
        public void CheckSNVsMediaIDListAsync(string mediaIDList, string sn, object userState) {
            if ((this.CheckSNVsMediaIDListOperationCompleted == null)) {
                this.CheckSNVsMediaIDListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckSNVsMediaIDListOperationCompleted);
            }
            this.InvokeAsync("CheckSNVsMediaIDList", new object[] {
                        mediaIDList,
                        sn}, this.CheckSNVsMediaIDListOperationCompleted, userState);
        }
        
        private void OnCheckSNVsMediaIDListOperationCompleted(object arg) {
            if ((this.CheckSNVsMediaIDListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckSNVsMediaIDListCompleted(this, new CheckSNVsMediaIDListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetISMProductInfo", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string GetISMProductInfo(string mediaID, string updateID, string showTestUpdate) {
            object[] results = this.Invoke("GetISMProductInfo", new object[] {
                        mediaID,
                        updateID,
                        showTestUpdate});
            return ((string)(results[0]));
        }
        
        public void GetISMProductInfoAsync(string mediaID, string updateID, string showTestUpdate) {
            this.GetISMProductInfoAsync(mediaID, updateID, showTestUpdate, null);
        }
        
        public void GetISMProductInfoAsync(string mediaID, string updateID, string showTestUpdate, object userState) {
            if ((this.GetISMProductInfoOperationCompleted == null)) {
                this.GetISMProductInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetISMProductInfoOperationCompleted);
            }
            this.InvokeAsync("GetISMProductInfo", new object[] {
                        mediaID,
                        updateID,
                        showTestUpdate}, this.GetISMProductInfoOperationCompleted, userState);
        }
        
        private void OnGetISMProductInfoOperationCompleted(object arg) {
            if ((this.GetISMProductInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetISMProductInfoCompleted(this, new GetISMProductInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/TRSProductInfo", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string TRSProductInfo(string serialNumber) {
            object[] results = this.Invoke("TRSProductInfo", new object[] {
                        serialNumber});
            return ((string)(results[0]));
        }
        
        public void TRSProductInfoAsync(string serialNumber) {
            this.TRSProductInfoAsync(serialNumber, null);
        }
        
        public void TRSProductInfoAsync(string serialNumber, object userState) {
            if ((this.TRSProductInfoOperationCompleted == null)) {
                this.TRSProductInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTRSProductInfoOperationCompleted);
            }
            this.InvokeAsync("TRSProductInfo", new object[] {
                        serialNumber}, this.TRSProductInfoOperationCompleted, userState);
        }
        
        private void OnTRSProductInfoOperationCompleted(object arg) {
            if ((this.TRSProductInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TRSProductInfoCompleted(this, new TRSProductInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetLatestDownloadURL", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetLatestDownloadURL(string mediaId, string updateId, string config) {
            this.Invoke("GetLatestDownloadURL", new object[] {
                        mediaId,
                        updateId,
                        config});
        }
        
        public void GetLatestDownloadURLAsync(string mediaId, string updateId, string config) {
            this.GetLatestDownloadURLAsync(mediaId, updateId, config, null);
        }
        
        public void GetLatestDownloadURLAsync(string mediaId, string updateId, string config, object userState) {
            if ((this.GetLatestDownloadURLOperationCompleted == null)) {
                this.GetLatestDownloadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLatestDownloadURLOperationCompleted);
            }
            this.InvokeAsync("GetLatestDownloadURL", new object[] {
                        mediaId,
                        updateId,
                        config}, this.GetLatestDownloadURLOperationCompleted, userState);
        }
        
        private void OnGetLatestDownloadURLOperationCompleted(object arg) {
            if ((this.GetLatestDownloadURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLatestDownloadURLCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://Intel.com/wsRegCenterTools/112004/GetLicensesInfo", RequestNamespace="http://Intel.com/wsRegCenterTools/112004", ResponseNamespace="http://Intel.com/wsRegCenterTools/112004", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
        public string GetLicensesInfo(string snList) {
            object[] results = this.Invoke("GetLicensesInfo", new object[] {
                        snList});
            return ((string)(results[0]));
        }
        
        public void GetLicensesInfoAsync(string snList) {
            this.GetLicensesInfoAsync(snList, null);
        }
        
        public void GetLicensesInfoAsync(string snList, object userState) {
            if ((this.GetLicensesInfoOperationCompleted == null)) {
                this.GetLicensesInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicensesInfoOperationCompleted);
            }
            this.InvokeAsync("GetLicensesInfo", new object[] {
                        snList}, this.GetLicensesInfoOperationCompleted, userState);
        }
        
        private void OnGetLicensesInfoOperationCompleted(object arg) {
            if ((this.GetLicensesInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicensesInfoCompleted(this, new GetLicensesInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
