/*
 * Define the request and response objects passed between the application and the elevated worker
 * as JSON files. Both have parameterless constructors that set non-null defaults, so fields
 * missing from the JSON keep those values. ApplyResponse.Fail builds the failure objects that
 * ElevatedApplier returns when the worker cannot be run or gives no answer.
 */
using System.Collections.Generic;

namespace NetShift.Core
{
    // DTO обмена между GUI и воркером (сериализуются через JavaScriptSerializer).
    // JSON файла-запроса -> воркер -> JSON файла-результата.

    public class ApplyRequest
    {
        public string AdapterId
        {
            get;
            set;
        }
        public bool Dhcp
        {
            get;
            set;
        }
        public string Address
        {
            get;
            set;
        }
        public string Mask
        {
            get;
            set;
        }
        public string Gateway
        {
            get;
            set;
        }
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public List<string> Dns
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to true in the constructor.
        /// </summary>
        public bool EnableIfDisabled
        {
            get;
            set;
        }

        public ApplyRequest()
        {
            AdapterId = string.Empty;
            Address = string.Empty;
            Mask = string.Empty;
            Gateway = string.Empty;
            Dns = new List<string>();
            EnableIfDisabled = true;
        }
    }

    public class ApplyResponse
    {
        /// <summary>
        /// False unless the worker's response sets it; Fail always leaves it false.
        /// </summary>
        public bool Ok
        {
            get;
            set;
        }
        public string Error
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the native Win32 error for the "win32" and "cancelled" kinds; ElevatedApplier
        /// passes 0 for every other failure it makes.
        /// </summary>
        public int Code
        {
            get;
            set;
        }
        // Тип ошибки: "timeout", "win32", "cancelled", "worker-missing" и т.д.
        public string Kind
        {
            get;
            set;
        }

        public ApplyResponse()
        {
            Error = string.Empty;
            Kind = string.Empty;
        }

        /// <summary>
        /// Error is free text; for "worker-missing" it holds the executable path.
        /// </summary>
        public static ApplyResponse Fail(string kind, string error, int code)
        {
            ApplyResponse r = new ApplyResponse();
            r.Ok = false;
            r.Kind = kind;
            r.Error = error;
            r.Code = code;
            return r;
        }
    }
}
