/*
 * Runs one ICMP ping as a UiPath workflow activity. It returns the reply status in
 * ConnectionStatus and reply details in the PingInfo dictionary. Validation in CacheMetadata
 * requires a host argument to be bound. ExecuteAsync sends the ping and turns any exception into
 * its message. It then returns a callback that writes both outputs.
 */
using BRIRENIA.Ping_Activity.Activities.Properties;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using UiPath.Shared.Activities;
using UiPath.Shared.Activities.Localization;


namespace BRIRENIA.Ping_Activity.Activities
{


    [LocalizedDisplayName(nameof(Resources.Ping_Activity_DisplayName))]  
    [LocalizedDescription(nameof(Resources.Ping_Activity_Description))]

    public class Ping_Activity : ContinuableAsyncCodeActivity
    {
        #region Properties

        /// <summary>
        /// If set, continue executing the remaining activities even if the current activity has failed.
        /// </summary>
        [LocalizedCategory(nameof(Resources.Common_Category))]
        [LocalizedDisplayName(nameof(Resources.ContinueOnError_DisplayName))]
        [LocalizedDescription(nameof(Resources.ContinueOnError_Description))]
        public override InArgument<bool> ContinueOnError { get; set; }

        // Input Arequments 
        [LocalizedDisplayName(nameof(Resources.Ping_Activity_HostOrIPAddress_DisplayName))]
        [LocalizedDescription(nameof(Resources.Ping_Activity_HostOrIPAddress_Description))]
        [LocalizedCategory(nameof(Resources.Input_Category))]
        public InArgument<string> HostOrIPAddress { get; set; }

        //Output Arequments 
        [LocalizedDisplayName(nameof(Resources.Ping_Activity_ConnectionStatus_DisplayName)), LocalizedDescription(nameof(Resources.Ping_Activity_ConnectionStatus_Description))]
        [LocalizedCategory(nameof(Resources.Output_Category))]
        public OutArgument<string> ConnectionStatus { get; set; }

        /// <summary>
        /// Keys are fixed labels and values are text. The dictionary stays empty when the ping
        /// fails before a reply arrives.
        /// </summary>
        [LocalizedDisplayName(nameof(Resources.Ping_Activity_PingInfo_DisplayName)), LocalizedDescription(nameof(Resources.Ping_Activity_PingInfo_Description))]
        [LocalizedCategory(nameof(Resources.Output_Category))]
        public OutArgument<Dictionary<string, string>> PingInfo { get; set; }


        #endregion


        #region Constructors

        public Ping_Activity()
        {
        }

        #endregion


        #region Protected Methods

        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            // This only checks that the argument is bound at design time, not that its runtime
            // value is non-empty.
            if (HostOrIPAddress == null) metadata.AddValidationError(string.Format(Resources.ValidationValue_Error, nameof(HostOrIPAddress)));

            base.CacheMetadata(metadata);
        }

        protected override async Task<Action<AsyncCodeActivityContext>> ExecuteAsync(AsyncCodeActivityContext context, CancellationToken cancellationToken)
        {
            // Inputs
            var host = HostOrIPAddress.Get(context);
			// If an exception is caught, this ends up holding the exception message rather than an
			// IPStatus name.
			string FinalResult = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                // A null host throws here, and the catch turns that exception's message into the
                // status.
                if (host.Length == 0)
                    throw new Exception("ping needs a host or IP Address");
                else
                {
                    using Ping p = new Ping();
                    // A reply such as TimedOut is not an exception, so its status name is still
                    // reported and the dictionary is still filled.
                    PingReply r = p.Send(host);
                    FinalResult = r.Status.ToString();
                    dic.Add("Ping Address", r.Address.ToString());
                    dic.Add("Round Trip Time", r.RoundtripTime.ToString());
                    dic.Add("Buffer Size", r.Buffer.Length.ToString());
                    // If the reply carries no options, the TTL entry is an empty string.
                    dic.Add("Time to live:", r.Options != null ? r.Options.Ttl.ToString() : "");
                }
            }
            catch (Exception ex)
            {
                // An empty host yields "ping needs a host or IP Address" with an empty PingInfo.
                FinalResult = ex.Message;
            }
            // Outputs are written in this returned callback, which receives the context for
            // completion.
            return (ctx) => {
                ConnectionStatus.Set(ctx, FinalResult);
                PingInfo.Set(ctx, dic);
            };
        }

        #endregion
    }
}
