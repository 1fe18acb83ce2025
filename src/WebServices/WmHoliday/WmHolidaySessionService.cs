/*
 * Client proxy over SOAP/HTTP for a holiday service, with three RPC-style operations that add, get
 * and remove holidays, each passing them as a string array. Each operation has a blocking form
 * that calls Invoke and a Begin/End pair built on BeginInvoke and EndInvoke. Every End call must
 * receive the IAsyncResult that its matching Begin returned. Responses come back as an object
 * array whose first element is the return value.
 */
namespace IxveMex.syvoVex.Editors_v4.WebServices.WmHoliday
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name="WmHolidaySoapBinding", Namespace="http://soap.ixvemex.com/service/holidays"), DesignerCategory("code"), DebuggerStepThrough]
    public class WmHolidaySessionService : SoapHttpClientProtocol
    {
        public WmHolidaySessionService()
        {
            // Sets the default endpoint; callers may assign Url afterwards to point the proxy
            // elsewhere.
            base.Url = "http://holiday-host.example:11330/axis/services/WmHoliday";
        }

        /// <summary>
        /// RPC style with an empty SOAPAction; the request and response elements both use the
        /// holidays namespace.
        /// </summary>
        [SoapRpcMethod("", RequestNamespace="http://soap.ixvemex.com/service/holidays", ResponseNamespace="http://soap.ixvemex.com/service/holidays")]
        public void addHolidays(string[] in0)
        {
            this.Invoke("addHolidays", new object[] { in0 });
        }

        public IAsyncResult BeginaddHolidays(string[] in0, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("addHolidays", new object[] { in0 }, callback, asyncState);
        }

        [SoapRpcMethod("", RequestNamespace="http://soap.ixvemex.com/service/holidays", ResponseNamespace="http://soap.ixvemex.com/service/holidays")]
        [return: SoapElement("getHolidaysReturn")]
        public string[] getHolidays()
        {
            object[] objArray = this.Invoke("getHolidays", new object[0]);
            // Invoke returns the response parts in order, and element 0 holds getHolidaysReturn,
            // which is cast back to a string array.
            return (string[]) objArray[0];
        }

        public IAsyncResult BegingetHolidays(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getHolidays", new object[0], callback, asyncState);
        }

        [SoapRpcMethod("", RequestNamespace="http://soap.ixvemex.com/service/holidays", ResponseNamespace="http://soap.ixvemex.com/service/holidays")]
        public void removeHolidays(string[] in0)
        {
            this.Invoke("removeHolidays", new object[] { in0 });
        }

        public void EndaddHolidays(IAsyncResult asyncResult)
        {
            // Completes the call started by BeginaddHolidays and rethrows any fault that call
            // raised; there is no value to return.
            this.EndInvoke(asyncResult);
        }

        public string[] EndgetHolidays(IAsyncResult asyncResult)
        {
            object[] objArray = this.EndInvoke(asyncResult);
            return (string[]) objArray[0];
        }

        public IAsyncResult BeginremoveHolidays(string[] in0, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("removeHolidays", new object[] { in0 }, callback, asyncState);
        }

        public void EndremoveHolidays(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }
    }
}
