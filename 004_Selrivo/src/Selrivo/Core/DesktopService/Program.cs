/*
 * Sets up the IoC and thread bundles, then gives the command-line arguments to an OperationRunner
 * that loads operations from this assembly and runs. Exceptions from the runner are logged, not
 * rethrown.
 */
using System;
using System.Threading;
using Caldazo.CommandLine.Lib;
using Caldazo.CommandLine.Lib.Exceptions;
using Selrivo.Service.App.Bundles;
using TelvaBex.Service.App.Bundles;
using Selrivo.Core.LottoDebugger;

namespace Selrivo.Core.DesktopService
{
    class Program
    {

        static void Main(string[] args)
        {
             // Both setups sit outside the try block, so their exceptions leave Main without being
             // logged.
             IocBundle.Setup();
           ThreadBundle.Setup(); 
            try
            {
                var runner = new OperationRunner(args);
                runner.LoadOperations(typeof(Program).Assembly);               
                runner.Run(); 

            }
            catch (OperationClException ex)
            {
                SelrivoDebugger.Instance.Log(1, "ERRO:");
                SelrivoDebugger.Instance.Log(1, ex.ToString());
            }
            catch(Exception oEx)
            {
                // Only this branch pauses five seconds before logging.
                Thread.Sleep(5000);
                SelrivoDebugger.Instance.Log(1, "ERRO:");
                SelrivoDebugger.Instance.Log(1, oEx.ToString());
            }
        }
    }

}
