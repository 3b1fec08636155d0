/*
 * Runs an HTTP service that lets a payment device and its client program query order state, fetch
 * invoices, release orders for approval and report payment results. Main reads each request's
 * command query parameter and dispatches it to SendStatus, SendInvoice, ReleaseOrder or CommStat.
 * It treats any other request as a possible form-encoded payment post, and parses a status and
 * receipt text from it. Status passes to and from the payment client through two files in a
 * configured folder: writeGenericFileAPI writes delimited fields, getGenericFileAPI reads pending
 * details back, and cleanupGenericFileAPI deletes both files. State shared across requests
 * includes the business-object factory built before listening, the last device status code that
 * decides when NotifyRBM raises an alert, and a per-request release flag.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;

using Velneto.RetailPlatform.BusinessObjects;
using Velneto.RetailPlatform.Logging;
using Velneto.RetailPlatform.Config;
using Velneto.RetailPlatform.Pricing;
using Velneto.RetailPlatform.RBMSupport;

namespace Velneto.RetailPlatform.WebServices
{
    /// <summary>
    /// All members are static. The order-lookup helpers depend on the shared factory, which Main
    /// creates before the listener starts.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Config section and key read by SendInvoice. The value "units" switches prices to unit
        /// mode; any other value, including the "dollars" default, keeps dollar mode.
        /// </summary>
        const string PricingSettingsCfg = "PricingSettingsValues";
        const string CurrencyKey = "Currency";

        // Common RBM DATA
        private const string m_RBMComponent = "IDS_PAYMENT_PROCESSING_KIOSK_DEVICE";
        /// <summary>
        /// NotifyRBM sends this component state when the current status code is "000". Any other
        /// code sends the not-connected state below.
        /// </summary>
        private const string m_RBMComponentState_deviceOK = "DV_ST1";
        private const string m_RBMComponentState_deviceNotConnected = "CONNECT_FAILED";
        private const string m_RBMComponentState_unknownPaymentError = "UNKNOWN_PAYMENT_ERROR";
        /// <summary>
        /// Alert texts paired with the states above. NotifyRBM prefixes each with the payment
        /// solution label and a colon.
        /// </summary>
        private const string m_RBMDisplay_deviceOK = "Device successfully connected to payment processor";
        private const string m_RBMDisplay_deviceNotConnected = "Device did not connect to payment processor";

        /// <summary>
        /// Shared business-object factory. Main retries its creation every 30 seconds and opens the
        /// listener only afterwards, so the lookup helpers can assume it is set.
        /// </summary>
        private static IBOFactory factory = null;
        /// <summary>
        /// Folder holding the exchange files. File names are appended to it by plain concatenation,
        /// so the configured value needs its own trailing separator. These settings are read once,
        /// when the class is first initialized.
        /// </summary>
        private static string SOLUTION_PATH = Cfg.GetString(@"GenericFilePPSettingsPrivate\FileAPISettings", "clientprgm-location", "");
        /// <summary>
        /// OUT_FILE receives status written by this service: the startup status, status replies,
        /// commstat and parsed payment details. IN_FILE is read by getGenericFileAPI and written by
        /// the paymenterror command.
        /// </summary>
        private static string OUT_FILE = Cfg.GetString(@"GenericFilePPSettingsPrivate\FileAPISettings", "filename-outfromclient", "");
        private static string IN_FILE = Cfg.GetString(@"GenericFilePPSettingsPrivate\FileAPISettings", "filename-intoclient", "");
        /// <summary>
        /// Marker line that brackets the fields in each exchange file. getGenericFileAPI treats any
        /// line containing it as a boundary.
        /// </summary>
        private static string DELIMITER = "####";
        /// <summary>
        /// Split uses every character of this string as a separator. A multi-character setting
        /// therefore splits on each character, not on the whole string.
        /// </summary>
        private static string PARSE_SEPARATOR = Cfg.GetString(@"GenericFilePPSettingsPrivate\FileAPISettings", "parse-character", ",");
        /// <summary>
        /// Text used to trim the front of a posted receipt. An empty setting turns the trim off.
        /// </summary>
        static string StartingStr = Cfg.GetString(@"GenericFilePPSettingsPrivate\FileAPISettings", "startingStr", "TVA");
        /// <summary>
        /// Reset at the start of each request and set only when a posted payment's first field is
        /// exactly "000;". It gates the automatic release of the last order.
        /// </summary>
        private static bool OKtoRelease = false;

        /// <summary>
        /// First field of the last status passed to CommStat. Because it starts as null, the first
        /// code received always counts as a change and triggers NotifyRBM.
        /// </summary>
        static string currentStatusCode = null;

        /// <summary>
        /// Label used in alerts. It stays null unless both configuration flags in Main are true,
        /// and while it is null NotifyRBM writes nothing.
        /// </summary>
        static string m_paymentSolution = null;

        /// <summary>
        /// Runs forever: reads config, clears the exchange files, builds the factory, then serves
        /// one request at a time until the listener itself fails.
        /// </summary>
        static void Main(string[] args)
        {
            //BIBSUPPORT-20663
            bool paymentProcessingRequired = Cfg.GetBool(@"PrivPayProcessing\GeneralSettings\", "PaymentProcessingRequired");
            bool beetleInstalled = Cfg.GetBool(@"PrivPayProcessing\GeneralSettings\InstalledPaymentModes", "PayStationBEETLE");
            // Alerts get a solution label only when payment processing is required and this
            // payment mode is installed. Otherwise m_paymentSolution stays null.
            if (paymentProcessingRequired && beetleInstalled)
            {
                m_paymentSolution = "Brarito/Beetle";
            }

            // Deletes both exchange files so status or payment details left from an earlier run
            // are not read as current.
            cleanupGenericFileAPI();

            string pollresponse;

            // Create BOFactory
            bool created = false;
            // Retries without limit. A factory that never builds keeps the service from ever
            // listening.
            while (!created)
            {
                try
                {
                    factory = new BOFactory();
                    created = true;
                }
                catch (Exception eFac)
                {
                    Console.WriteLine("Exception creating BOFactory (retrying): {0}", eFac.ToString());
                    Logger.LogErr("Exception creating BOFactory (retrying): {0}", eFac.ToString());
                    Thread.Sleep(30000);
                }
            }

            try
            {
                HttpListener listener = new HttpListener();
                try
                {
                    // add host listening on all network connections
                    listener.Prefixes.Add("http://+/RPServices/");
                    // The "+" host with no port binds every host name on the default HTTP port 80.
                    // If the prefix cannot be registered, Start throws; the exception reaches the
                    // outer catch, the listener is disposed and the program ends.
                    listener.Start();

                    // Status: (3 digit) 999== unknown, RPservice running but not device status unknown
                    pollresponse = "999";
                    // Example with "," as separator: "999,RPServices,<current time>" becomes three
                    // field lines between two delimiter lines in OUT_FILE.
                    pollresponse = pollresponse + PARSE_SEPARATOR + "RPServices" + PARSE_SEPARATOR + DateTime.Now.ToString();
                    writeGenericFileAPI(pollresponse, OUT_FILE);

                    // Requests are handled strictly one at a time. GetContext blocks until the
                    // next one arrives, and the next is not accepted until this response has been
                    // written.
                    while (true)
                    {
                        try
                        {
                            // Cleared per request so that release permission from an earlier
                            // payment post cannot carry over.
                            OKtoRelease = false;
                            HttpListenerContext ctx = listener.GetContext();
                            HttpListenerRequest req = ctx.Request;
                            HttpListenerResponse resp = ctx.Response;
                            // Disposing the output stream at the end of the block closes the
                            // response and sends it to the client.
                            using (Stream respStream = resp.OutputStream)
                            {

                                // HttpListener returns query values already URL-decoded. A missing
                                // parameter comes back as null, and a null command falls through
                                // to the default branch.
                                NameValueCollection query = req.QueryString;
                                NameValueCollection headers = req.Headers;

                                String command = query["command"];
                                String orderid = query["orderid"];
                                String text = query["text"];

                                // Default body. It is sent unchanged when a default-branch request
                                // cannot be parsed as a payment.
                                string sendthis = "Unknown command";

                                string contentType = null;
                                string contentLength = null;

                                Logger.LogInfo("Command received: {0}", command);
                                switch (command)
                                {

                                    // Sends the release message only while the order needs
                                    // approval or is already approved. In either case the reply is
                                    // that order's status.
                                    case "release":
                                        Velneto.RetailPlatform.BusinessObjects.OrderApprovalStatus approvalStatus;
                                        approvalStatus = GetApprovalStatus(orderid);
                                        if ((approvalStatus == OrderApprovalStatus.NeedsApproval) || (approvalStatus == OrderApprovalStatus.Approved))
                                        {
                                            ReleaseOrder(orderid);
                                        }
                                        sendthis = SendStatus(orderid);
                                        break;

                                    // Status for a single order. An empty or missing orderid makes
                                    // SendStatus list every order matching its pending filter
                                    // instead.
                                    case "status":
                                        sendthis = SendStatus(orderid);
                                        break;

                                    case "getinvoice":
                                        sendthis = SendInvoice(orderid);
                                        break;

                                    // Passing null selects orders whose status is 3 or null,
                                    // rather than one order.
                                    case "getorderpendingpayment":
                                        sendthis = SendStatus(null);
                                        break;

                                    // Stores the separator-delimited fields from the text
                                    // parameter in OUT_FILE. The reply is a commstat XML element
                                    // saying whether the write worked.
                                    case "commstat":
                                        sendthis = CommStat(text, "commstat", OUT_FILE);
                                        break;

                                    case "paymenterror": //011, from beetle
                                        // Handled the same way as commstat, but written to
                                        // IN_FILE, the file getGenericFileAPI later reads as
                                        // pending details.
                                        sendthis = CommStat(text, "paymenterror", IN_FILE);
                                        break;

                                    case "paymentdetails":     //no break here on purpose
                                    // Any unknown or missing command, and paymentdetails, is tried
                                    // as a form post carrying a payment status and receipt text.
                                    default:
                                        //Brarito/Beetle printer sends a post when prints
                                        foreach (string key in headers)
                                        {
                                            // Header names are matched with exact spelling and
                                            // case. Only the first value of each header is kept.
                                            switch (key)
                                            {

                                                case "Content-Type":
                                                    string[] ct = headers.GetValues(key);
                                                    if (0 == ct.Length)
                                                    { break; }
                                                    else
                                                    {
                                                        contentType = ct[0];
                                                    }
                                                    break;

                                                case "Content-Length":
                                                    string[] cl = headers.GetValues(key);
                                                    if (cl.Length > 0)
                                                    {
                                                        contentLength = cl[0];
                                                    }
                                                    break;
                                            }
                                        }

                                        // Stays empty unless the body is parsed below. An empty
                                        // value or a lone ";" later means the request is rejected
                                        // as an unknown command.
                                        string statusCodeField = "";
                                        // Only this exact content type, with no parameters, takes
                                        // the parse path. Anything else goes straight to the
                                        // rejection below.
                                        if (contentType == "application/x-www-form-urlencoded")
                                        {
                                            // Convert.ToInt32 turns a missing length into 0, which
                                            // gives an empty buffer and an empty body. A
                                            // non-numeric length throws, and the loop's catch logs
                                            // it.
                                            byte[] myReadBuffer = new byte[Convert.ToInt32(contentLength)];
                                            int bytes = 0;
                                            using (Stream inp = req.InputStream)
                                            {
                                                // The loop starts with n = 1 so it runs at least
                                                // once. It stops when a read returns 0 or the buffer
                                                // is full, and bytes ends as the count actually
                                                // read.
                                                for (int n = 1; n > 0 && bytes < myReadBuffer.Length; bytes += n)
                                                    n = inp.Read(myReadBuffer, bytes, myReadBuffer.Length - bytes);
                                            }
                                            // Only the bytes actually read are decoded, so a short
                                            // body does not pick up trailing zero bytes.
                                            String myData = Encoding.UTF8.GetString(myReadBuffer, 0, bytes);

                                                Logger.LogInfo("Content_Length before = " + contentLength);
                                                Logger.LogInfo("bytes read before = " + bytes.ToString());
                                                // Calling ToString on the byte array logs only its
                                                // type name, not its contents.
                                                Logger.LogInfo("myReadBuffer before = " + myReadBuffer.ToString());
                                                Logger.LogInfo("myData before = " + myData);

                                            // Cuts the first two ';'-terminated fields off the
                                            // body, each kept with its ';'. Example: "000;OK;xyz"
                                            // gives statusCodeField "000;", Status2 "OK;" and
                                            // parsedLength 7. If a field has no ';' left, its
                                            // placeholder stays ";".
                                            int idx = 0, parsedLength = 0;
                                            string workdata = myData;
                                            statusCodeField = ";";
                                            string Status2 = ";";
                                            string parsedStatus;
                                            int fieldIndex = 0;
                                            while (fieldIndex < 2)
                                            {
                                                idx = workdata.IndexOf(";");
                                                if (idx >= 0)
                                                {
                                                    if (fieldIndex == 0)
                                                        statusCodeField = workdata.Substring(0, idx + 1);
                                                    else if (fieldIndex == 1)
                                                    {
                                                        Status2 = workdata.Substring(0, idx + 1);
                                                    }
                                                    workdata = workdata.Substring(idx + 1);
                                                    parsedLength = parsedLength + (idx + 1);
                                                }
                                                fieldIndex++;
                                            }
                                            workdata = "";

                                            // Only a first field of exactly "000;" allows the last
                                            // order to be released later in this request.
                                            if (statusCodeField.Equals("000;"))
                                            {
                                                OKtoRelease = true;
                                            }
                                            // Example: code "000;" and second field "OK;" give
                                            // "000;OK;", then nine semicolons, then "OK;" again,
                                            // then ten semicolons. The receipt text is appended
                                            // after this.
                                            parsedStatus = statusCodeField + Status2 + ";;;;;;;;;" + Status2 + ";;;;;;;;;;";

                                            // The receipt is whatever follows the two parsed
                                            // fields.
                                            string receipt = myData.Substring(parsedLength);
                                                Logger.LogInfo("fileData before = " + receipt);
                                            //find index 0f 'signature bmp' or 'special logo' which comes after the top image
                                            for (int i = 0; i < 3; i++)
                                            {
                                                // Up to three times, cuts the text so it begins 16
                                                // characters after the start of the first marker
                                                // found. A match at index 0, or no match, leaves the
                                                // text unchanged.
                                                idx = receipt.IndexOf("\n\u001b!\0 \n\u001bc0\u0002 \n");
                                                if (idx > 0)
                                                {
                                                    receipt = receipt.Substring(idx + 16);
                                                }
                                            }
                                            //see if a string was provided to find
                                            if (!StartingStr.Equals(""))
                                            {
                                                // Moves the start to the configured text if it is
                                                // found after the first character. A match at index
                                                // 0 already starts there.
                                                idx = receipt.IndexOf(StartingStr);
                                                if (idx > 0)
                                                {
                                                    receipt = receipt.Substring(idx);
                                                }
                                            }
                                            //get rid remaining top image
                                            receipt = receipt.Replace("\n\u001b!\0 \n\u001bc0\u0002 \n", ";");
                                            //if still there, remove otherwise does not display right
                                            receipt = receipt.Replace("\n", " ;");
                                            //find index of first dashed underline
                                            idx = receipt.IndexOf("-- ;");
                                            // Ends the receipt before the first "-- ;". After the
                                            // newline replacement, that is where a line ending in
                                            // "--" stood. A match at index 0 is ignored.
                                            if (idx > 0)
                                            {
                                                receipt = receipt.Substring(0, idx);
                                            }
                                                Logger.LogInfo("good stuff = " + parsedStatus);
                                                Logger.LogInfo("parse mydata = " + receipt);
                                            // The parsed status plus the trimmed receipt replaces
                                            // the query text, and this combined text is what
                                            // CommStat writes to OUT_FILE.
                                            text = parsedStatus + receipt;

                                        }//end of 'if (contentType == "application/x-www-form-urlencoded")'
                                        // A request without a usable first field is logged as an
                                        // unknown command, the exchange files are cleared, and the
                                        // "Unknown command" body is returned.
                                        if (statusCodeField.Equals(";") || String.IsNullOrEmpty(statusCodeField))
                                        {
                                            Logger.LogErr("Unrecognized command '{0}'", command);
                                            cleanupGenericFileAPI();
                                            break;
                                        }
                                        else
                                        {
                                            command = "paymentdetails";
                                            sendthis = CommStat(text, "paymentdetails", OUT_FILE);

                                            // GetLastOrderID returns -1 when no order is found or
                                            // the lookup fails, so "-1" means there is nothing to
                                            // release.
                                            string lastOrder = GetLastOrderID().ToString();
                                            if (OKtoRelease && lastOrder != "-1")
                                            {
                                                // The last order is released whatever its current
                                                // approval state. The files are cleared only if the
                                                // order reads back as Approved right after the
                                                // message is sent.
                                                ReleaseOrder(lastOrder);
                                                if (GetApprovalStatus(lastOrder) == Velneto.RetailPlatform.BusinessObjects.OrderApprovalStatus.Approved)
                                                {
                                                    cleanupGenericFileAPI();
                                                }
                                                break;
                                            }
                                            break;
                                        }
                                }//switch (command) 
                                // Each branch that completes without throwing reaches here. It
                                // sends a UTF-8 reply marked as XML, even when the body is plain
                                // text.
                                byte[] buf = Encoding.UTF8.GetBytes(sendthis);

                                resp.ContentType = "text/xml";
                                // Setting the length before writing lets the response go out with
                                // a fixed length instead of chunked encoding.
                                resp.ContentLength64 = buf.Length;
                                respStream.Write(buf, 0, buf.Length);
                            }
                        }
                        catch (Exception e)
                        {
                            // An error while handling one request is logged and the loop moves on
                            // to the next request. The using block still closes that request's
                            // response stream.
                            Logger.LogErr("Exception inside loop, program should continue: {0}", e.ToString());
                        }
                    }
                }
                finally
                {
                    // Reached only if setting up the listener or the first status write throws,
                    // since errors inside the loop are caught per request.
                    if (listener != null)
                        ((IDisposable)listener).Dispose();
                }
            }
            catch (Exception e)
            {
                // The program ends after logging; nothing here restarts it.
                Console.WriteLine("Exception: {0}", e.ToString());
                Logger.LogErr("Exception, exiting program: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Asks the order-approval work queue to approve one order through a COM message object.
        /// Failures, including a non-numeric id rejected by Int32.Parse, are only logged, so
        /// callers cannot tell whether the message was sent.
        /// </summary>
        private static void ReleaseOrder(string orderid)
        {
            // Local private queue path; the leading "." names this machine.
            string targetQueue = ".\\private$\\orderapprovalwq";
            string message = "OrderApproved";
            EPXWORKMSGLib.EpxWorkMsg apMsg = null;

            Logger.LogInfo("Sending approval message for order {0} to {1}", orderid, targetQueue);

            try
            {
                apMsg = new EPXWORKMSGLib.EpxWorkMsgClass();
                apMsg.AsyncOpCookie = 1;
                // The id must parse before the notify call, so a parse failure skips sending
                // entirely.
                apMsg.OrderId = Int32.Parse(orderid);
                apMsg.TargetQueue = targetQueue;
                apMsg.TaskInfo = message;
                apMsg.NotifyTaskInfo();
            }
            catch (Exception e)
            {
                Logger.LogErr("ReleaseOrder: {0}", e.ToString());
            }
            finally
            {
                // Releases the COM reference even after a failure, so the wrapper does not keep
                // the object alive until finalization.
                if (apMsg != null && Marshal.IsComObject(apMsg))
                {
                    Marshal.ReleaseComObject(apMsg);
                }
            }
        }

        /// <summary>
        /// Builds the orderstatus XML reply for one order, or for every order matching the pending
        /// filter, and maps each order's status and approval to a numeric code. It appends pending
        /// payment details read from IN_FILE. It also rewrites OUT_FILE with a "000" status unless
        /// the last order is waiting on payment data.
        /// </summary>
        private static String SendStatus(string orderid)
        {
            bool replyOK = true;
            // The last order in the collection is the only one whose pending state depends on the
            // payment file.
            int lastOrderID = GetLastOrderID();

            OrderApprovalStatus lastOrderApprovalStatus = GetApprovalStatus(lastOrderID.ToString());

            // When the last order needs approval or is already approved, the exchange files are
            // cleared first, so the payment-file reads below find no file.
            if ((lastOrderApprovalStatus == OrderApprovalStatus.NeedsApproval) || (lastOrderApprovalStatus == OrderApprovalStatus.Approved))
            {
                cleanupGenericFileAPI();
            }

            string paymentDetails = null;

            StringBuilder retVal = new StringBuilder();
            retVal.Append("<orderstatus>\n");
            IRowCollection orderCollection = null;
            try
            {
                // Get rows
                string cmdText = "";

                // A given id is matched with an orderid filter. Otherwise, orders with status 3 or
                // a null status are selected.
                if (orderid != null && 0 < orderid.Length)
                {
                    cmdText = "orderid=" + orderid;
                }
                else
                {
                    cmdText = "[status]=3 or ([status] is null)";
                }

                IRow[] orders = null;
                if (orderid != null && 0 < orderid.Length)
                {
                    int id;
                    if (Int32.TryParse(orderid, out id))
                    {
                        try
                        {
                            // Orders are looked up in the data store of the slot that owns the id,
                            // through a factory built for that store.
                            uint slot = factory.GetSlotNumberFromBOId(id);
                            orderCollection = (IRowCollection)(new BOFactory(factory.GetDataStoreName(slot))).GetBO("OrderCollection");
                            orders = orderCollection.GetRows(true, cmdText);
                        }
                        catch (Exception e)
                        {
                            Logger.LogErr("SendStatus: orderid {0} exception: {1}", orderid, e.ToString());
                        }
                    }
                    else
                    {
                        Logger.LogErr("SendStatus: non-numeric orderid supplied '{0}'", orderid);
                    }

                    // When nothing is found, or the id is not numeric, one element with status 0
                    // is still sent, and id is 0 after a failed TryParse. Example: "42" with no
                    // rows gives id='0000000042' status='0'.
                    if (null == orders || 0 == orders.Length)
                    {
                        retVal.AppendFormat(" <order id='{0:0000000000}' status='{1}' />\n", id, 0);
                    }
                }
                else
                {
                    try
                    {
                        // The pending filter runs against the shared factory's default store.
                        orderCollection = (IRowCollection)factory.GetBO("OrderCollection");
                        orders = orderCollection.GetRows(true, cmdText);
                    }
                    catch (Exception e)
                    {
                        Logger.LogErr("SendStatus: GetDistributedRows exception, continuing anyway: {0}", e.ToString());
                    }
                }

                if (orders != null)
                {
                    for (int i = 0; i < orders.Length; i++)
                    {
                        // The row's orderid is cast straight to int. A row without one throws; the
                        // outer catch then ends the list, keeping what was already appended.
                        int curOrderID = (int)orders[i]["orderid"];

                        object oStatus = orders[i]["status"];
                        // A null status counts as Pending, and a null approval as NotRequired.
                        // Values whose cast to int fails keep these defaults.
                        OrderStatus status = OrderStatus.Pending;
                        if (!Convert.IsDBNull(oStatus))
                        {
                            try
                            {
                                status = (OrderStatus)Enum
                                                .ToObject(typeof(OrderStatus), (int)oStatus);
                            }
                            catch { }
                        }

                        oStatus = orders[i]["approvalstatus"];
                        OrderApprovalStatus appStat = OrderApprovalStatus.NotRequired;
                        if (!Convert.IsDBNull(oStatus))
                        {
                            try
                            {
                                appStat = (OrderApprovalStatus)Enum
                                                .ToObject(typeof(OrderApprovalStatus), (int)oStatus);
                            }
                            catch { }
                        }

                        string debugStr = "Z";
                        // Codes sent: available for collection gives 4. Submitted gives 1 while it
                        // needs approval, or else 4 or 3 when approved or not required, depending
                        // on product fulfilment. Pending and approved or not required gives 0,
                        // except for the last order, which takes 1, 0 or 5 from the payment file.
                        // Every other case stays 0.
                        int statusToSend = 0;
                        if (status == OrderStatus.AvailableForCollection)
                        {
                            statusToSend = 4;
                            debugStr = "A1";
                        }
                        else if (status == OrderStatus.Submitted)
                        {
                            if (appStat == OrderApprovalStatus.NeedsApproval)
                            {
                                statusToSend = 1;
                                debugStr = "A2";
                            }
                            else if ((appStat == OrderApprovalStatus.Approved) ||
                                     (appStat == OrderApprovalStatus.NotRequired))
                            {
                                if (AreProductsFulfilled(curOrderID))
                                {
                                    statusToSend = 4;
                                    debugStr = "A3";
                                }
                                else
                                {
                                    statusToSend = 3;
                                    debugStr = "A4";
                                }
                            }
                        }
                        else if (status == OrderStatus.Pending)
                        {
                            if ((appStat == OrderApprovalStatus.Approved) ||
                                (appStat == OrderApprovalStatus.NotRequired))
                            {
                                statusToSend = 0;

                                // Only the last order checks payment data. No readable file gives
                                // 1, a file without data lines gives 0, and data present gives 5.
                                // The last two cases suppress the "000" write at the end.
                                if (lastOrderID == curOrderID)
                                {
                                    paymentDetails = getGenericFileAPI();

                                    if (paymentDetails == null)
                                    {
                                        statusToSend = 1;
                                        debugStr = "B1";
                                    }
                                    else if (paymentDetails.Equals("ERROR"))
                                    {
                                        statusToSend = 0;
                                        replyOK = false;
                                        debugStr = "B2";
                                    }
                                    else
                                    {
                                        // Pending with approved + waiting for Payment confirmation

                                        statusToSend = 5;
                                        replyOK = false;
                                        debugStr = "B3";
                                    }
                                }
                                Logger.LogInfo("BBBBB: order id={0} lastOrderID={1} statusToSend={2}",
                                    curOrderID, lastOrderID, statusToSend);
                            }
                        }

                        Logger.LogInfo("SendStatus: debugStr={0} order id={1} statusToSend={2} order status={3}, approval status={4}",
                            debugStr, curOrderID, statusToSend, status, appStat);

                        // Ids are zero-padded to ten digits; for example, 1234 becomes 0000001234.
                        retVal.AppendFormat(" <order id='{0:0000000000}' status='{1}' />\n", curOrderID, statusToSend);

                    }
                }

                // Pending details are appended once more after the order list, so the client gets
                // the details block whenever IN_FILE holds data lines.
                paymentDetails = getGenericFileAPI();
                if ((paymentDetails != null) && (!paymentDetails.Equals("ERROR")))
                {
                    retVal.Append(paymentDetails);
                }
            }
            catch (Exception e)
            {
                Logger.LogErr("SendStatus: {0}", e.ToString());
            }
            finally
            {
                // Disposes only the collection fetched here; the helpers dispose their own.
                if (orderCollection != null)
                {
                    orderCollection.Dispose();
                }
            }

            retVal.Append("</orderstatus>\n");

            // Brarito payment processing
            // If terminal shows 'READY' then per protocol spec Brarito should send '999' code. 
            // Because behavior changes in Beetle PS Solution, a '000' message will expire in 1 minute, 
            // and the Host will show a Disconnect status for the device. It is ok if device is READY or not,
            
            if (replyOK)
            {
                // Example with ",": OUT_FILE is rewritten as "000,RPServices,<time>" split into
                // field lines between delimiters.
                writeGenericFileAPI("000" + PARSE_SEPARATOR + "RPServices" + PARSE_SEPARATOR + DateTime.Now.ToString(), OUT_FILE);
            }
            return retVal.ToString();
        }

        //BIBSUPPORT-20557
        private static String SendInvoice(string orderid)
        {
            StringBuilder retVal = new StringBuilder();
            retVal.Append("<invoice>\n");

            try
            {
                PricingCalculator calculator = new Velneto.RetailPlatform.Pricing.PricingCalculator();
                DatabaseOrderAccessor orderAccessor = new Velneto.RetailPlatform.Pricing.DatabaseOrderAccessor();
                int nOrderId = -1;

                // A non-numeric id, or -1, yields a message inside the invoice instead of line
                // items.
                if (!Int32.TryParse(orderid, out nOrderId) || -1 == nOrderId)
                {
                    retVal.AppendFormat("Bad order ID: {0}", orderid);
                    Logger.LogErr("SendInvoice: Bad order ID {0}", orderid);
                }
                else
                {
                    string currencySetting = Cfg.GetString(PricingSettingsCfg, CurrencyKey, "dollars");
                    bool bUnitsCurrency = ("units" == currencySetting);

                    try
                    {
                        orderAccessor.InitFromOrder(nOrderId, eProductStage.PostIJI);
                        // When the order's pricing data cannot be loaded this throws, and the
                        // catch below reports it inside the invoice.
                        calculator.InitFromOrder(orderAccessor); // might cause exception if data does not exist

                        calculator.CurrencyMode = bUnitsCurrency ? eCurrencyMode.unit : eCurrencyMode.dollar;

                        eLineType[] arrTypes = new eLineType[]  {
                           eLineType.product, eLineType.complimentary, eLineType.misc
                        };

                        //BIBSUPPORT-20663: complimentary items added
                        foreach (eLineType t in arrTypes)
                        {
                            // Each line type is tried separately. A failure in one type adds its
                            // exception text, and the remaining types are still listed.
                            try
                            {
                                {
                                    string stId = null, stName = null, stUpc = null, stSole = null, stBand = null, stAmt = null;
                                    int numLines, qty = 0;

                                    numLines = calculator.GetNumLineItems(t);
                                    for (int i = 0; i < numLines; i++)
                                    {
                                        calculator.GetLineItem(t, i, ref stId, ref stName, ref stUpc, ref qty, ref stSole, ref stBand, ref stAmt);
                                        Logger.LogInfo("lineType:{0}, itemId:{1}, itemName:{2},  upc:{3}, qty:{4}, solePrice:{5}, bandPrice:{6}, amount:{7} ",
                                            t.ToString(), stId, stName, stUpc, qty, stSole, stBand, stAmt);
                                        // Complimentary lines are priced from the line amount.
                                        // Other lines use the sole price and fall back to the
                                        // amount when the sole price rounds to 0.
                                        if (t.Equals(eLineType.complimentary))
                                        {
                                            int complimentaryPrice = (int)(Math.Round((float.Parse(stAmt) * 100), 0));
                                            retVal.AppendFormat("<LineItem barcode='{0}' id='{1}' quantity='{2}' price='{3}' />\n", stUpc, stId, qty, complimentaryPrice.ToString());
                                        }
                                        else
                                        {
                                            // Prices become whole hundredths; for example, "12.50"
                                            // becomes 1250.
                                            int price = (int)(Math.Round((float.Parse(stSole) * 100), 0));
                                            if (price == 0)
                                            {
                                                price = (int)(Math.Round((float.Parse(stAmt) * 100), 0));
                                            }
                                            retVal.AppendFormat("<LineItem barcode='{0}' id='{1}' quantity='{2}' price='{3}' />\n", stUpc, stId, qty, price.ToString());
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                retVal.AppendFormat("Exception: {0}\n", e.ToString());
                                Logger.LogErr("SendInvoice: Exception: {0}", e.ToString());
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        retVal.AppendFormat("Could not obtain line item info from order {0}\n{1}\n", orderid, e.ToString());
                        Logger.LogInfo("SendInvoice: Could not obtain line item info from order {0} due to exception: {1}", orderid, e.ToString());
                    }
                }

                // Reached only when nothing above throws past the inner catches.
                retVal.Append("</invoice>\n");

            }
            catch (Exception e)
            {
                Logger.LogErr("SendInvoice: {0}", e.ToString());
            }

            Logger.LogErr("answer:{0}", retVal.ToString() );

            return retVal.ToString();
        }

        /// <summary>
        /// Reports whether an order has no products left that are not started or partial and did
        /// not originate from CIS. A failing row query also counts as fulfilled, while a failure
        /// loading the order itself propagates to the caller.
        /// </summary>
        private static bool AreProductsFulfilled(int orderid)
        {
            IBusinessObj order = factory.GetBO("Order", orderid, true);
            IRowCollection prods =
                (IRowCollection)((IRow)order).GetChild("ProductCollection", true);
            string filter;

            // Completion: Not Started, Partial
            // Not from CIS
            filter = "(([completionstatus]=0 OR " +
                     "[completionstatus]=4) AND " +
                     "[originaldestination]<>'CIS')";
            IRow[] foundRows = null;
            try
            {
                foundRows = prods.GetRows(true, filter);
            }
            catch (Exception e)
            {
                Logger.LogErr("AreProductsFulfilled: GetRows exception, continuing anyway: {0}", e.ToString());
            }


            // No matching rows, or a failed query, means fulfilled. The order is disposed on both
            // return paths.
            if (foundRows == null || foundRows.Length == 0)
            {
                order.Dispose();
                return true;
            }

            order.Dispose();
            return false;
        }

        /// <summary>
        /// Writes the given status text to an exchange file and replies with an XML element named
        /// after respType that holds the write result. Example: "&lt;commstat&gt;\n &lt;Response
        /// Status='True' /&gt;\n&lt;/commstat&gt;\n".
        /// </summary>
        private static String CommStat(string devStat, string respType, string fileName)
        {

            //Writing to Beetle PS API Payment interface
           
            try
            {
                // Splits on each separator character; only the first field matters for change
                // detection.
                string[] responses = devStat.Split(PARSE_SEPARATOR.ToCharArray());
                    
                // Only a change in the first field raises an alert, so repeated identical codes
                // notify once. A null text makes the split fail, and that is only logged.
                if (!responses[0].Equals(currentStatusCode))
                {
                    currentStatusCode = responses[0];
                    NotifyRBM();
                }
            }
            catch(Exception ex)
            {
                Logger.LogErr("CommStat:Detecting Status change {0}", ex.ToString());
            }

            // The write happens even when change detection failed. A null text makes it return
            // false.
            bool returnStatus = writeGenericFileAPI(devStat,fileName);
                
            StringBuilder respBLD = new StringBuilder();

            respBLD.AppendFormat("<{0}>\n", respType);
            try
            {
                respBLD.AppendFormat(" <Response Status='{0}' />\n",returnStatus.ToString());
                respBLD.AppendFormat("</{0}>\n", respType);
            }

            catch (Exception e)
            {
                Logger.LogErr("CommStat: {0}", e.ToString());
            }
            return respBLD.ToString();
        }

        /// <summary>
        /// Overwrites the named exchange file with each separator-delimited field on its own line,
        /// between delimiter lines, and returns false if opening or writing fails. Folder creation
        /// sits outside the try, so a failure there reaches the caller.
        /// </summary>
        private static bool writeGenericFileAPI(string stat,string fileName)
        {
            bool status = true;
         
            Logger.LogInfo(" writeGenericFileAPI starting - " + stat);
            //writes the payment status to the file in case RP implements the File Driven Generic API for PayStation            
            if (!Directory.Exists(SOLUTION_PATH))
            {
                Directory.CreateDirectory(SOLUTION_PATH);
            }
            try
            {
                // FileMode.Create truncates any existing file, so each call replaces the previous
                // status.
                using (FileStream fs = new FileStream(SOLUTION_PATH + fileName, FileMode.Create, FileAccess.Write))
                using (BufferedStream bs = new BufferedStream(fs))
                using (StreamWriter sw = new StreamWriter(bs))
                {
                    sw.AutoFlush = true;

                    //each field followed by a delimiter indicating it's the end
                    sw.WriteLine(DELIMITER);
                    int i = 0;
                    string[] fields = stat.Split(PARSE_SEPARATOR.ToCharArray());
                    for (i = 0; i < fields.Length; i++)
                    {
                        sw.WriteLine(fields[i]);
                        // A delimiter line also follows the 22nd field. Three fields give
                        // delimiter, three lines, delimiter. Exactly 22 fields give only that one
                        // closing delimiter. 23 fields give one delimiter after the 22nd field and
                        // another at the end.
                        if (i == 21)
                        {
                            sw.WriteLine(DELIMITER);
                        }
                    }
                    if (i != 22)
                    {
                        sw.WriteLine(DELIMITER);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogErr(" writeGenericFileAPI, exception: " + e.ToString());
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Reads IN_FILE and returns its data lines wrapped in CurrentPendingDetails XML. It
        /// returns "ERROR" when the file opens but holds no data lines, and null when the file
        /// cannot be opened or is empty.
        /// </summary>
        private static string getGenericFileAPI()
        {
            string input;
            StringBuilder receiptData = new StringBuilder();
            string retVal = null;
            bool optionalReceiptDataPresent = false;

            // Creates the folder if needed, so the open below fails only for a missing file.
            if (!Directory.Exists(SOLUTION_PATH))
            {
                Directory.CreateDirectory(SOLUTION_PATH);
            }

            try
            {
                using (FileStream fs = new FileStream(SOLUTION_PATH + IN_FILE, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    //skip payment data
                    input = sr.ReadLine();
                    // The first line must contain the delimiter. If it does not, nothing more is
                    // read, and the result is "ERROR" since no data lines were found.
                    if (-1 == input.IndexOf(DELIMITER))
                    {
                        retVal = null;
                    }
                    else
                    {

                        receiptData.AppendFormat("<CurrentPendingDetails>\n");

                        //Read all the optional data, this is optional and defined for specific PaymentSolution
                        try
                        {
                            input = sr.ReadLine();
                            // Each line up to the next delimiter line becomes one Response
                            // element. Example: lines "####", "A", "B", "####" give two elements
                            // with APIData 'A' and 'B'.
                            while (-1 == input.IndexOf(DELIMITER))
                            {
                                receiptData.AppendFormat(" <Response APIData='{0}' />\n", input);
                                input = sr.ReadLine();
                                optionalReceiptDataPresent = true;
                            }
                        }
                        catch (Exception e)
                        {
                            // Reaching the end of the file without a closing delimiter lands here.
                            // Lines read so far are still returned.
                            Logger.LogWarn(":Exception looking for optional receipt data. Ignored! " + e.ToString());
                        }
                        receiptData.AppendFormat("</CurrentPendingDetails>\n");
                    }
                }
            }
            catch (Exception)
            {
                // A missing or empty file returns null, which SendStatus treats as having no
                // payment file.
                return retVal;
            }
            if (optionalReceiptDataPresent == true)
            {
                return receiptData.ToString();
            }
            return "ERROR";
        }

        /// <summary>
        /// Deletes both exchange files. FileInfo.Delete does not fail for a missing file, and any
        /// other failure is ignored.
        /// </summary>
        private static void cleanupGenericFileAPI()
        {
            try
            {
                if (!Directory.Exists(SOLUTION_PATH))
                {
                    Directory.CreateDirectory(SOLUTION_PATH);
                }

                FileInfo outFile = new FileInfo(SOLUTION_PATH + OUT_FILE);
                outFile.Delete();

                FileInfo inFile = new FileInfo(SOLUTION_PATH + IN_FILE);
                inFile.Delete();
            }
            catch (Exception)
            {
            }
        }

        // decodes b64 encoded data - if it fails, returns null
        private static string base64Decode(string data)
        {
            string retVal = null;

            try
            {
                // Invalid or null input throws here; the error is logged and the result stays
                // null.
                byte[] encodedDataAsBytes = System.Convert.FromBase64String(data);
                retVal = System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
            }
            catch (Exception e)
            {
                Logger.LogWarn("Error in base64Decode" + e.Message);
            }

            return retVal;
        }

        // status can belong to multiple orders,
        // we need this for a specific orderid
        private static Velneto.RetailPlatform.BusinessObjects.OrderApprovalStatus GetApprovalStatus(string orderid)
        {
            Velneto.RetailPlatform.BusinessObjects.OrderApprovalStatus appStat =
                        Velneto.RetailPlatform.BusinessObjects.OrderApprovalStatus.NotRequired;

            try
            {
                // Get rows
                string cmdText = "";

                if (orderid != null && 0 < orderid.Length && !orderid.Equals("-1"))
                {
                    cmdText = "orderid=" + orderid;
                }
                else
                {
                    return appStat;
                }

                IRow[] orders = null;
                IRowCollection orderCollection = null;
                int id;
                if (Int32.TryParse(orderid, out id))
                {
                    try
                    {
                        uint slot = factory.GetSlotNumberFromBOId(id);
                        orderCollection = (IRowCollection)(new BOFactory(factory.GetDataStoreName(slot))).GetBO("OrderCollection");
                        orders = orderCollection.GetRows(true, cmdText);
                    }
                    catch (Exception e)
                    {
                        Logger.LogErr("GetApprovalStatus: orderid {0} exception: {1}", orderid, e.ToString());
                    }
                }
                else
                {
                    Logger.LogErr("GetApprovalStatus: non-numeric orderid supplied '{0}'", orderid);
                }

                // The collection is disposed on the empty path here, and after the loop when rows
                // were found.
                if (null == orders || 0 == orders.Length)
                {
                    if (null != orderCollection)
                    {
                        orderCollection.Dispose();
                    }
                    return appStat;
                }

                if (orders != null)
                {
                    // When several rows match, the last row's approval value is the one returned.
                    for (int i = 0; i < orders.Length; i++)
                    {
                        int curOrderID = (int)orders[i]["orderid"];

                        object oStatus = orders[i]["status"];
                        OrderStatus status = OrderStatus.Pending;
                        if (!Convert.IsDBNull(oStatus))
                        {
                            try
                            {
                                status = (OrderStatus)Enum
                                                .ToObject(typeof(OrderStatus), (int)oStatus);
                            }
                            catch { }
                        }

                        oStatus = orders[i]["approvalstatus"];
                        if (!Convert.IsDBNull(oStatus))
                        {
                            try
                            {
                                appStat = (OrderApprovalStatus)Enum
                                                .ToObject(typeof(OrderApprovalStatus), (int)oStatus);
                            }
                            catch { }
                        }

                    } //end of loop
                    if (null != orderCollection)
                    {
                        orderCollection.Dispose();
                    }
                }
            }
            catch { }

            return appStat;
        }

        /// <summary>
        /// Returns the orderid of the final row from an unfiltered query on the shared factory's
        /// collection, in whatever order GetRows returns. It returns -1 when there are no rows or
        /// the lookup fails.
        /// </summary>
        private static int GetLastOrderID()
        {
            int retVal = -1;
            try
            {
                IRow[] orders = null;
                IRowCollection orderCollection = (IRowCollection)factory.GetBO("OrderCollection");
                orders = orderCollection.GetRows(true);

                if (orders != null && 0 != orders.Length)
                {
                    retVal = (int)orders[orders.Length - 1]["orderid"];
                }
                if (null != orderCollection)
                {
                    orderCollection.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.LogErr("GetLastOrderID: {0}", e.ToString());
            }
            return retVal;
        }

        private static LoggingHelper _logger;
        /// <summary>
        /// Created on first use with the "WebServices" name and reused afterwards, so static field
        /// initializers and every method can log without setup.
        /// </summary>
        private static LoggingHelper Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = new LoggingHelper(@"WebServices");
                }
                return _logger;
            }
        }

        /// <summary>
        /// Writes a component alert through RBMHelper for the current status code: "000" gives the
        /// connected state and message, and any other code gives the not-connected pair. It does
        /// nothing unless RBM is enabled and Main set a payment solution label.
        /// </summary>
        private static void NotifyRBM()
        {
            if (RBMHelper.Enabled && m_paymentSolution != null)
            {
                string alertMessage = m_paymentSolution + ": ";
                string state = null;

                // Called only after CommStat has set currentStatusCode from a split field, so the
                // code is non-null here.
                if (currentStatusCode.Equals("000"))
                {
                    alertMessage = alertMessage + m_RBMDisplay_deviceOK;
                    state = m_RBMComponentState_deviceOK;
                }
                else
                {
                    alertMessage = alertMessage + m_RBMDisplay_deviceNotConnected;
                    state = m_RBMComponentState_deviceNotConnected;
                }
                RBMHelper.WriteComponentAlertMsgFile(m_RBMComponent, state, alertMessage, alertMessage);
            }
        }
    }
}
