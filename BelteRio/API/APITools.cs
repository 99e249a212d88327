/*
 * Turns a REST response from the e-invoice and e-way bill APIs into an APITxnLogArgs outcome, and
 * supplies JSON settings that write null strings as empty strings. ScanAPIResponse looks for
 * marker substrings in the raw content, deserializes the matching error shape and gathers its
 * error codes. When a token-expiry code appears, it awaits eInvoiceAPI.GetAuthTokenAsync with the
 * session before building the result. SetAPITxnLogArgs builds most of the results it returns.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;


/// <summary>
/// Wraps the value provider of every string-typed member, so a null string is serialized as ""
/// while deserialization passes values through unchanged.
/// </summary>
public sealed class SubstituteNullWithEmptyStringContractResolver : DefaultContractResolver {
	protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization) {
		JsonProperty property = base.CreateProperty(member, memberSerialization);
		if (property.PropertyType == typeof(string)) {
			property.ValueProvider = new NullToEmptyStringValueProvider(property.ValueProvider);
		}
		return property;
	}
	private sealed class NullToEmptyStringValueProvider : IValueProvider {
		private readonly IValueProvider _valueProvider;
		public NullToEmptyStringValueProvider(IValueProvider valueProvider) {
			if (valueProvider == null) throw new ArgumentNullException("valueProvider");
			this._valueProvider = valueProvider;
		}
		public object GetValue(object target) {
			// Runs when serializing: a member holding null is written as "" rather than null.
			return this._valueProvider.GetValue(target) ?? string.Empty;
		}
		/// <summary>
		/// Deserialized values, including null, are set as they arrive.
		/// </summary>
		public void SetValue(object target, object value) {
			this._valueProvider.SetValue(target, value);
		}
	}
}

namespace BelteRio.API {
	public static class APITools {
		/// <summary>
		/// Both token codes are matched exactly against each per-error code, but
		/// EWB_ERR_CODE_TOKEN_EXPIED is matched as a substring of the e-way bill errorCodes string.
		/// </summary>
		public const string ERR_CODE_INVALID_AUTH_TOKEN = "1005";
		public const string EWB_ERR_CODE_TOKEN_EXPIED = "238";
		public const string AUTH_TOKEN_REFRESHED_INTERNALLY = "ARI1005";

		#region Public Methods
		public static async Task<APITxnLogArgs> ScanAPIResponse(eInvoiceSession eInvSession, string APIAction, IRestResponse response) {
			APITxnLogArgs APILogResult = new APITxnLogArgs();

			string msg = string.Empty;
			string details = string.Empty;

			int intStatusCode = (int)response.StatusCode;
			// These checks are not exclusive: a later matching content branch replaces this
			// failure record.
			if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Accepted)
				APILogResult = SetAPITxnLogArgs(APIAction, false, response.StatusDescription ?? response.ErrorMessage, intStatusCode.ToString(), string.Empty);
			// Empty content contains no marker, so this failure is the one returned.
			if (string.IsNullOrEmpty(response.Content))
				APILogResult = SetAPITxnLogArgs(APIAction, false, response.ErrorMessage ?? "No response obtained from API", string.Empty, string.Empty);
			// GSP error envelope (status_cd "0" or ProcessStatus 2): returns at once, copying its
			// code and message into a one-entry ErrorDetails list.
			if (response.Content.Contains("\"status_cd\":\"0\"") || response.Content.Contains("ProcessStatus\":2")) {
				GspServer.Response<object> jsonRespGSPErrPl = JsonConvert.DeserializeObject<GspServer.Response<object>>(response.Content);
				APILogResult = SetAPITxnLogArgs(APIAction, false, jsonRespGSPErrPl.error.message, jsonRespGSPErrPl.error.error_cd, string.Empty);
				APILogResult.ErrorDetails = new List<RespErrDetailsPl>() { new RespErrDetailsPl() { ErrorCode = jsonRespGSPErrPl.error.error_cd, ErrorMessage = jsonRespGSPErrPl.error.message } };
				return APILogResult;
			} else if (response.Content.Contains("ProcessStatus\":3") || response.Content.Contains("\"err_cd\"")) {
				RespPl jsonRespPl = new RespPl();
				APILogResult.IsSuccess = false;
				bool isTokenExpired = false;
				APILogResult.ErrorDetails = new List<RespErrDetailsPl>();
				// The transporter e-way bill details endpoint returns its error as base64 JSON;
				// the decoded text becomes the single error message, then is parsed again for
				// errorCodes.
				if (!response.ResponseUri.ToString().Contains(@"/ewaybillapi/_gettransporterewaybilldetails")) {
					jsonRespPl = JsonConvert.DeserializeObject<RespPl>(response.Content);
					APILogResult.ErrorDetails = jsonRespPl.ErrorDetails;

					foreach (RespErrDetailsPl errorDetailsPl in jsonRespPl.ErrorDetails) {
						msg = msg + errorDetailsPl.ErrorCode + ";";
						details = details + errorDetailsPl.ErrorCode + " - " + errorDetailsPl.ErrorMessage + Environment.NewLine;

						//if Token Expired, then get a fresh AuthToken
						if (errorDetailsPl.ErrorCode == ERR_CODE_INVALID_AUTH_TOKEN || errorDetailsPl.ErrorCode == EWB_ERR_CODE_TOKEN_EXPIED) isTokenExpired = true;

					}
				} else {
					EWBRespErrPl jsonRespEWayErrPl = JsonConvert.DeserializeObject<EWBRespErrPl>(response.Content);
					APILogResult.ErrorDetails = new List<RespErrDetailsPl>();
					byte[] bytePayload = Convert.FromBase64String(jsonRespEWayErrPl.error);
					string errorsJson = System.Text.Encoding.UTF8.GetString(bytePayload);
					APILogResult.ErrorDetails.Add(new RespErrDetailsPl() { ErrorMessage = errorsJson });

					EWBRespErrCode jsonRespErrCodePl = JsonConvert.DeserializeObject<EWBRespErrCode>(APILogResult.ErrorDetails[0].ErrorMessage);

					msg = jsonRespErrCodePl.errorCodes;
					if (msg.Contains(EWB_ERR_CODE_TOKEN_EXPIED)) isTokenExpired = true;
				}
				//Avoid Trailing ';'
				if (msg.EndsWith(";")) msg = msg.Substring(0, msg.Length - 1);

				// Starts as a failure so the non-expired path needs no refresh call.
				TxnRespWithObj<eInvoiceSession> txnRespWithObj = new TxnRespWithObj<eInvoiceSession>() { IsSuccess = false };
				if (isTokenExpired) {
					txnRespWithObj = await eInvoiceAPI.GetAuthTokenAsync(eInvSession, false);
					// Even when the refresh succeeds the record stays IsSuccess false, with
					// ":ARI1005" as its outcome message and a null ErrInfo.
					if (txnRespWithObj.IsSuccess) APILogResult = SetAPITxnLogArgs(APIAction, false, ":ARI1005", "Auth Token Refreshed", null);
					else APILogResult = SetAPITxnLogArgs(APIAction, false, details + ": ARI1005 : Auth Token Refresh Failed! --> " + txnRespWithObj.TxnOutcome, msg, string.Empty);
				} else APILogResult = SetAPITxnLogArgs(APIAction, false, details, msg, string.Empty);

				jsonRespPl = null;
				txnRespWithObj = null;

			} else if (response.Content.Contains("\"Status\":1,") || response.Content.Contains("KYC SERVICE SUCCESSFUL")) {
				// Built directly, so TxnDateTime is not set on success records.
				APILogResult = new APITxnLogArgs() {
					IsSuccess = true,
					ApiAction = APIAction,
					OutcomeMsg = "API Response Success!"
				};
			}

			// Content that matches no marker, with an OK or Accepted status, returns the record
			// created at the start of the method.
			return APILogResult ?? new APITxnLogArgs() { IsSuccess = true, ApiAction = APIAction };
		}

		/// <summary>
		/// ErrorCode and ErrInfo default to "" when omitted.
		/// </summary>
		public static APITxnLogArgs SetAPITxnLogArgs(string ApiAction, bool isSuccess, string ErrorMsg, string ErrorCode = "", string ErrInfo = "") {
			APITxnLogArgs APILogResult = new APITxnLogArgs();

			// Local time, not UTC.
			APILogResult.TxnDateTime = DateTime.Now;
			APILogResult.IsSuccess = isSuccess;
			APILogResult.ApiAction = ApiAction;
			APILogResult.OutcomeMsg = ErrorMsg;
			APILogResult.ErrCode = ErrorCode;
			APILogResult.ErrInfo = ErrInfo;

			return APILogResult;
		}
		#endregion

		/// <summary>
		/// A single shared static instance, so a change to it affects every caller that uses these
		/// settings.
		/// </summary>
		public static JsonSerializerSettings jsonSettings = new JsonSerializerSettings {
			ContractResolver = new SubstituteNullWithEmptyStringContractResolver()
		};
	}
}
