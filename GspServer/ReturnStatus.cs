/*
 * JSON models for a return's status and section-wise error report; the status fields use
 * Newtonsoft.Json attributes, while ErrorReport relies on default name matching.
 */
using GspServer;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GspServer
{

    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly even though
    /// ErrorReport, which it exposes, is public.
    /// </summary>
    class ReturnStatus
    {
        /// <summary>
        /// Status Code of the return
        /// SUCCESS
        /// ERROR
        /// PROCESSED_WITH_ERROR
        /// </summary>
        [JsonProperty("status_cd")]
        public string status_cd { get; set; }

        /// <summary>
        /// Form Type of submit return
        /// </summary>
        [JsonProperty("form_typ")]
        public string form_typ { get; set; }

        /// <summary>
        /// Action of return
        /// Save
        /// Submit
        /// </summary>
        [JsonProperty("action")]
        public string action { get; set; }

        /// <summary>
        /// Detailed information of error encountered
        /// with section-wise.
        /// </summary>
        [JsonProperty("error_report")]
        public ErrorReport error_report { get; set; }

        /// <summary>
        /// ARN no
        /// </summary>
        [JsonProperty("arn_no")]
        public string arn_no { get; set; }
        /// <summary>
        /// Carries no JsonProperty attribute, so Newtonsoft binds it by member name from an
        /// errorReport key, independently of error_report above.
        /// </summary>
        public ErrorReport errorReport { get; set; }
    }

    /// <summary>
    /// Each section holds the record types used by the fetch contracts. Amended sections reuse
    /// their originals' types, txp through txpda all use Txpd, and nil, hsn and doc_issue are
    /// single objects rather than lists.
    /// </summary>
    public class ErrorReport
    {
        public List<B2b> b2b { get; set; }

        public List<B2b> b2ba { get; set; }

        public List<B2cl> b2cl { get; set; }

        public List<B2cl> b2cla { get; set; }

        public List<B2cs> b2cs { get; set; }

        public List<B2cs> b2csa { get; set; }

        public List<Exp> exp { get; set; }

        public List<Exp> expa { get; set; }

        public List<Cdnr> cdnr { get; set; }

        public List<Cdnr> cdnra { get; set; }

        public List<Cdnur> cdnur { get; set; }

        public List<Cdnur> cdnura { get; set; }

        public List<At> at { get; set; }

        public List<At> ata { get; set; }

        public List<Txpd> txp { get; set; }

        public List<Txpd> txpa { get; set; }

        public List<Txpd> txpd { get; set; }

        public List<Txpd> txpda { get; set; }

        public List<Ecom> ecom { get; set; }

        public Nil nil { get; set; }

        public Hsn hsn { get; set; }

        public DocIssue doc_issue { get; set; }
    }
}
