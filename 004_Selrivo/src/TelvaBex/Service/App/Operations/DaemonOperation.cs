/*
 * Runs the "daemon" operation, which keeps the process alive until it is told to quit. Execute
 * first initializes once under a lock. That step reads daemon.config from the base directory and,
 * unless --ignore-service is set, subscribes to a named inter-process hook's quit event. Execute
 * then runs a wait loop in an ExecutionPool. The quit handler sets _stop and signals _event to end
 * the loop, after which Execute logs completion.
 */
using System;
using System.IO;
using System.Threading;
using Caldazo.CommandLine.Lib.Operations;
using Caldazo.CommandLine.Lib.Attributes;
using Selrivo.Core.Lib;
using Selrivo.Core.Commom;
using Selrivo.Core.Commom.Threading;
using TelvaBex.Service.App.Management;
using TelvaBex.Service.App.Operations;
using Selrivo.Core.ServiceApp.Operations;
using Selrivo.Core.LottoDebugger;

namespace TelvaBex.Service.App.Operations
{
    [Operation("daemon", "Execução do serviço de provisão")]
    public class DaemonOperation : IOperation
    {
        /// <summary>
        /// Unused.
        /// </summary>
        private static readonly TimeSpan _STORE_OPEN_TIME = new TimeSpan(8, 00, 0);
        private static readonly TimeSpan _STORE_CLOSE_TIME = new TimeSpan(18, 00, 0);
        private static readonly TimeSpan _START_ANALYTICS_PRODUCT_PRICE_TIME = new TimeSpan(6, 00, 0);
        private static readonly TimeSpan _END_ANALYTICS_PRODUCT_PRICE_TIME = new TimeSpan(7, 00, 0);

        private const string _HOOK_NAME = "Local\\__TELVABEX_SERV__";
        private InterProcHookClient _hookClient;

        private readonly TimeoutChecker _analyticsTimeout = new TimeoutChecker(TimeSpan.FromHours(1), true);
        private readonly TimeoutChecker _analyticsProductPriceTimeout = new TimeoutChecker(TimeSpan.FromMinutes(40), true);
        /// <summary>
        /// Signalled by the quit handler to wake the loop's one-second wait early.
        /// </summary>
        private readonly AutoResetEvent _event = new AutoResetEvent(false);
        private readonly TimeoutChecker _syncMercadoPagoTimeout = new TimeoutChecker(TimeSpan.FromHours(3), true);

        private bool _initialized;
        /// <summary>
        /// Set only by the quit handler. The loop in Execute exits once it reads true.
        /// </summary>
        private bool _stop;
        private DateTime _nextMinAnalyticsProductPrice;
        /// <summary>
        /// Bound to the -is / --ignore-service command-line option. When true, Initialize creates
        /// no hook client.
        /// </summary>
        [Option("-is", "--ignore-service")]
        public bool IgnoreService { get; set; }
        private void HookClientOnOnHangerQuit(object sender, EventArgs eventArgs)
        {
            // Logged before the loop is released, so it always comes before the end of the process.
            SelrivoDebugger.Instance.Log(1, "Finalizando processo...");
            _stop = true;
            _event.Set();
        }
        private void Initialize()
        {
            // The lock and the _initialized flag make repeated Initialize calls do the work at
            // most once.
            lock (this)
            {
                if (_initialized)
                    return;
                try
                {
                    string daemonConfigFile = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "daemon.config");
                    var daemonConfig = XmlUtil.ConvertXmlToModel<DaemonConfig>(daemonConfigFile);

                    // With --ignore-service no hook exists, and nothing sets _stop, so the
                    // loop runs until the process is killed.
                    if (!IgnoreService)
                    {
                        _hookClient = new InterProcHookClient(_HOOK_NAME);
                        _hookClient.OnHangerQuit += HookClientOnOnHangerQuit;
                    }

                }
                finally
                {
                    // Set even when reading or parsing the config throws, so a failed
                    // initialization is not retried. The exception still propagates out of
                    // Execute.
                    _initialized = true;
                }
            }
        }

        public override void Execute()
        {
            Initialize();
            var pool = new ExecutionPool(11, 1, true);

            pool.Execute(() =>
             {
                while (!_stop)
                 {
                     SelrivoDebugger.Instance.Log(-1, "Aguardando  Tarefas dos clientes...");
                     // The one-second timeout makes the loop recheck _stop and log again each
                     // second when no signal arrives.
                     _event.WaitOne(TimeSpan.FromSeconds(1));
                 }
             });

            pool.WaitForEnd();
            SelrivoDebugger.Instance.Log(1, "Processo finalizado!!!");
        }
    }
}
