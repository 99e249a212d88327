/*
 * Holds the API settings, login details and selected IRP for e-invoice calls, and fills RestSharp
 * requests with the headers those calls need. The constructor can load settings and login details
 * from config files, and setting SelIRP reloads login details when that option is on. StartAPITxn
 * raises StartingApiTxn first, then rejects the call if credentials are missing or a handler set
 * CancleApiTxn. The internal invoke methods let other code raise the token-refresh events.
 * AddApiHeaders reads both eInvApiSetting and eInvApiLoginDetails, so both must be set first.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace BelteRio.API
{
    public class eInvoiceSession
    {
        #region : Properties :
        public bool IsProduction { get; set; } = false;
        private int _selIrp = 1;
        public int SelIRP { 
            get {
                return _selIrp;
            } 
            // Every assignment raises SelIrpChanged, even when the value is unchanged. When
            // LoadAPILoginDetailsFromConfigFile is true, eInvApiLoginDetails is also replaced by
            // the details loaded for the new IRP.
            set {
                _selIrp = value;
                if (LoadAPILoginDetailsFromConfigFile)
                    eInvApiLoginDetails = Shared.LoadAPILoginDetails(_selIrp, "<ApiLoginDetailsFile>");
                SelIrpChanged?.Invoke(this, new SelIrpChangedEventArg() { SelIrp = _selIrp });
            }
        }
        public eInvoiceAPISetting eInvApiSetting { get; set; }
        public eInvoiceAPILoginDetails eInvApiLoginDetails { get; set; }
        public bool CancleApiTxn { get; set; } = false;
        public string CancelApiMsg { get; set; }

        public bool LoadAPISettingsFromConfigFile { get; set; } = true;
        public bool LoadAPILoginDetailsFromConfigFile { get; set; } = true;
        #endregion

        #region : Events :
        public event EventHandler StartingApiTxn;
        public event EventHandler StartingRefreshAuthToken;
        public event EventHandler<AuthTokenEventArg> RefreshAuthTokenCompleted;
        public event EventHandler<SelIrpChangedEventArg> SelIrpChanged;

        /// <summary>
        /// The last step goes through the SelIRP setter, so SelIrpChanged fires and the login
        /// details are loaded once more. With both flags false, settings and login details stay
        /// null until assigned, and StartAPITxn returns a failure.
        /// </summary>
        public eInvoiceSession(bool LoadAPISettingsFromConfigFile = true, bool LoadAPILoginDetailsFromConfigFile = true, int SelIrp = 1)
        {
            this.LoadAPISettingsFromConfigFile = LoadAPISettingsFromConfigFile;
            this.LoadAPILoginDetailsFromConfigFile = LoadAPILoginDetailsFromConfigFile;
            if (LoadAPISettingsFromConfigFile)
                eInvApiSetting = Shared.LoadAPISetting("<ApiSettingsFile>");
            if (LoadAPILoginDetailsFromConfigFile)
                eInvApiLoginDetails = Shared.LoadAPILoginDetails(SelIrp, "<ApiLoginDetailsFile>");
            SelIRP = SelIrp;
        }

        /// <summary>
        /// Static, so one value is shared by every session.
        /// </summary>
        public static string GspApiBaseUrl = "https://gsp.adaequare.com";
        #endregion

        #region : Functions :
        public async Task<TxnResp> StartAPITxn(bool CallFromAuthAPI = false)
        {
            // The event is raised before the checks, so a handler can set CancleApiTxn and
            // CancelApiMsg to stop this call.
            StartingApiTxn?.Invoke(this, null);
            TxnResp res = new TxnResp() { IsSuccess = true };
            // Missing credentials are checked before cancellation, so their message wins when both
            // apply. A success result carries no TxnOutcome.
            if (eInvApiSetting == null || eInvApiLoginDetails == null || String.IsNullOrEmpty(eInvApiLoginDetails.UserName) || String.IsNullOrEmpty(eInvApiLoginDetails.Password)
                || String.IsNullOrEmpty(eInvApiSetting.AspUserId) || String.IsNullOrEmpty(eInvApiSetting.AspPassword)) {
                res.IsSuccess = false;
                res.TxnOutcome = "You have not mentioned either AspUserid, AspPassword Or, Login Details (UserName, Password) in API Session parameters";
                return res;
            }
            else if (CancleApiTxn) {
                res.IsSuccess = false;
                res.TxnOutcome = "API transaction cancled because, " + CancelApiMsg;
                return res;
            }
            return res;
        }

        /// <summary>
        /// Sets the IRP without reloading the login details, once a token has been obtained for it.
        /// </summary>
        public void Setirp(int SelIrp)
        {
            // This writes the field, not SelIRP, so no SelIrpChanged event fires.
            // RefreshAuthTokenCompleted is raised with this IRP instead.
            _selIrp = SelIrp;
            RefreshAuthTokenCompletedInvoke(SelIrp);
        }

        internal void StartingRefreshAuthTokenInvoke()
        {
            StartingRefreshAuthToken?.Invoke(this, null);
        }

        internal void RefreshAuthTokenCompletedInvoke(int SelIrp)
        {
            RefreshAuthTokenCompleted?.Invoke(this, new AuthTokenEventArg() { SelIrp = SelIrp });
        }

        /// <summary>
        /// Both eInvApiSetting and eInvApiLoginDetails are dereferenced without null checks. The
        /// client_id and client_secret headers are sent only when both values are non-empty.
        /// </summary>
        public virtual void AddApiHeaders(RestRequest request, bool IsAuthApi = false)
        {
            if (!String.IsNullOrEmpty(eInvApiSetting.client_id) && !String.IsNullOrEmpty(eInvApiSetting.client_secret))
            {
                request.AddHeader("client_id", eInvApiSetting.client_id);
                request.AddHeader("client_secret", eInvApiSetting.client_secret);
            }
            // The GSTIN goes in the username header, and the user name goes in user_name.
            request.AddHeader("username", eInvApiLoginDetails.GSTIN);
            request.AddHeader("user_name", eInvApiLoginDetails.UserName);
            // Auth API calls go out without Auth-Token. All other calls carry the token stored in
            // the login details.
            if (!IsAuthApi)
                request.AddHeader("Auth-Token", eInvApiLoginDetails.AuthToken);
            // A caller-supplied Accept parameter is kept; the default is added only when none
            // exists, with the assembly version as a parameter of its own after the charset.
            if (request.Parameters.FirstOrDefault(x => x.Name == "Accept") == null)
                request.AddHeader("Accept", "application/mil.gov.in.taxprogsp.einv-v1.1+json;charset=UTF-8;version=" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
            request.AddHeader("aspid", eInvApiSetting.AspUserId);
            request.AddHeader("password", eInvApiSetting.AspPassword);
            // The value comes from the login details' IRP, not from SelIRP, so the two can differ
            // after Setirp.
            request.AddHeader("Gspappid", eInvApiLoginDetails.IRP.ToString());
            request.AddHeader("Gspappsecret", "<GSP_APP_SECRET>");
            request.RequestFormat = DataFormat.Json;
        }

        /// <summary>
        /// Does nothing here. A derived class can override it to record transactions.
        /// </summary>
        public virtual void LogAPITxn(APITxnLogArgs e)
        {

        }
        #endregion
    }
}
