/*
 * Checks UpdateClient's PackDeployer, PackDownloader and ProxyVerifier. Each is started and then
 * awaited through its events, for at most Wait. Deployer tests use zips built in memory and fresh
 * temp folders. Downloader tests get their SOAP answers and pack bytes from TestServer through the
 * UpdateService helper.
 */
using System.Diagnostics;
using System.IO.Compression;
using UpdateClient;
using Xunit;

namespace Tests.Net48
{
    public class UpdaterTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

        private static string NewDirectory()
        {
            // The path ends with a separator, so tests can append file names with + alone.
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(directory);
            return directory;
        }

        private static byte[] Zip(params string[] files)
        {
            // leaveOpen keeps the MemoryStream usable after the archive is disposed. Disposing the
            // archive writes its central directory, so ToArray must come after the using block.
            // Each entry holds "novo " plus its name.
            var stream = new MemoryStream();
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (string file in files)
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(file).Open())) writer.Write("novo " + file);
                }
            }
            return stream.ToArray();
        }

        [Fact]
        public void DeployerClosesListedProcessesAndExtractsAllButIgnoredFiles()
        {
            string appFolder = NewDirectory();
            string packFile = Path.Combine(NewDirectory(), "pack.zip");
            File.WriteAllBytes(packFile, Zip("LEIAME.txt", "lib/novo.dll", "UpdateConfig.xml"));
            File.WriteAllText(appFolder + "UpdateConfig.xml", "do cliente");
            // A copy of /bin/sleep under a unique name gives the deployer a process it can find by
            // name. It runs for 60 s unless it is closed.
            string sleeper = Path.Combine(NewDirectory(), "updsleeper");
            File.Copy("/bin/sleep", sleeper);
            Process.Start("chmod", $"+x {sleeper}").WaitForExit();
            Process running = Process.Start(sleeper, "60");

            // The ignore entry is lower case while the file is UpdateConfig.xml, so the match must
            // ignore case. The process list ";updsleeper" starts with an empty entry, which must
            // not stop updsleeper from being closed.
            var deployer = new PackDeployer(new SoftwarePack(packFile), appFolder, new[] { "updateconfig.xml" }, "", ";updsleeper");
            var trace = new List<string>();
            var finished = new ManualResetEventSlim();
            deployer.OnTrace += line => trace.Add(line);
            deployer.DeployFinished += (sender, e) => finished.Set();
            deployer.StartDeploy();

            Assert.True(finished.Wait(Wait));
            Assert.True(running.HasExited);
            Assert.Equal("novo LEIAME.txt", File.ReadAllText(appFolder + "LEIAME.txt"));
            Assert.Equal("novo lib/novo.dll", File.ReadAllText(appFolder + "lib/novo.dll"));
            Assert.Equal("do cliente", File.ReadAllText(appFolder + "UpdateConfig.xml"));
            // Processes are closed first, then entries are handled in archive order. An ignored
            // entry is still reported and counted, which is why Progress reaches 3 of 3.
            Assert.Equal(new[] { "Fechando updsleeper...", "Atualizado: LEIAME.txt", "Atualizado: lib/novo.dll", "Ignorado: UpdateConfig.xml" }, trace);
            Assert.Equal(3, deployer.Progress);
            Assert.Equal(3, deployer.MaxProgress);
        }

        [Fact]
        public void DeployerReportsABrokenPack()
        {
            string packFile = Path.Combine(NewDirectory(), "pack.zip");
            // A file that is not a zip must surface through ExceptionHappened, with the
            // InvalidDataException from reading the archive kept in InnerException.
            File.WriteAllText(packFile, "não é zip");
            var deployer = new PackDeployer(new SoftwarePack(packFile), NewDirectory(), new string[0], "", "");
            var failed = new ManualResetEventSlim();
            deployer.ExceptionHappened += (sender, e) => failed.Set();
            deployer.StartDeploy();

            Assert.True(failed.Wait(Wait));
            Assert.IsType<InvalidDataException>(deployer.InnerException);
        }

        /// <summary>
        /// The pack path for version 1.1.0 returns the bytes after packDelay ms. Any other request
        /// is answered as GetIgnoreList when its body names it, and otherwise as GetLastVersion
        /// with 1.1.0. The downloader must therefore build packs/{namespace}/{last version}.zip
        /// from that answer.
        /// </summary>
        private static object UpdateService(string path, string body, byte[] pack, int packDelay = 0)
        {
            if (path.EndsWith("/packs/bridevan.renvitia/1.1.0.zip"))
            {
                Thread.Sleep(packDelay);
                return pack;
            }
            string operation = body.Contains("<GetIgnoreList") ? "GetIgnoreList" : "GetLastVersion";
            string result = operation == "GetIgnoreList" ? "<string>UpdateConfig.xml</string><string>dados.db</string>" : "1.1.0";
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                   $"<{operation}Response xmlns=\"http://tempuri.org/\"><{operation}Result>{result}</{operation}Result></{operation}Response></s:Body></s:Envelope>";
        }

        [Fact]
        public void DownloaderSavesThePackOfTheLastVersionAndReadsTheIgnoreList()
        {
            byte[] pack = Zip("LEIAME.txt");
            string localPacks = NewDirectory();
            using (new TestServer((request, body) => UpdateService(request.Url.AbsolutePath, body, pack)))
            {
                var downloader = new PackDownloader("bridevan.renvitia", "CLIENTE-0001", localPacks);
                var finished = new ManualResetEventSlim();
                downloader.DownloadFinished += (sender, e) => finished.Set();
                downloader.Start();

                Assert.True(finished.Wait(Wait));
                Assert.Equal(pack, File.ReadAllBytes(downloader.FileName));
                Assert.StartsWith(localPacks, downloader.FileName);
                // TestServer sets ContentLength64, so Length can come from the reply header and
                // must equal the bytes actually saved.
                Assert.Equal(pack.Length, downloader.Length);
                Assert.Equal(pack.Length, downloader.DownloadedLength);
                Assert.Equal(new[] { "UpdateConfig.xml", "dados.db" }, downloader.IgnoreList);
            }
        }

        [Fact]
        public void CancelledDownloadNeverFinishes()
        {
            // The pack reply is held for 1500 ms, and Cancel comes right after DownloadStarted.
            // The 2500 ms sleep lets that reply arrive, so a wrongly raised DownloadFinished would
            // have had time to fire.
            using (new TestServer((request, body) => UpdateService(request.Url.AbsolutePath, body, Zip("LEIAME.txt"), 1500)))
            {
                var downloader = new PackDownloader("bridevan.renvitia", "CLIENTE-0001", NewDirectory());
                var started = new ManualResetEventSlim();
                bool cancelled = false, finished = false, failed = false;
                downloader.DownloadStarted += (sender, e) => started.Set();
                downloader.DownloadCancelled += (sender, e) => cancelled = true;
                downloader.DownloadFinished += (sender, e) => finished = true;
                downloader.ExceptionHappened += (sender, e) => failed = true;
                downloader.Start();

                Assert.True(started.Wait(Wait));
                downloader.Cancel();
                Thread.Sleep(2500);

                Assert.True(cancelled);
                Assert.False(finished);
                Assert.False(failed);
            }
        }

        [Fact]
        public void UnreachableServiceIsReportedThenCancelled()
        {
            // No TestServer is started here, so nothing answers at the tests' service address. The
            // verifier must raise exactly one error and then ProxyConfigCancelled, and never
            // VerificationSuccess.
            var verifier = new ProxyVerifier();
            var events = new List<string>();
            var cancelled = new ManualResetEventSlim();
            verifier.VerificationSuccess += (sender, e) => events.Add("ok");
            verifier.ProxyErrorMessage += (sender, e) => events.Add("erro: " + e.ErrorMessage);
            verifier.ProxyConfigCancelled += (sender, e) => cancelled.Set();
            verifier.Start();

            Assert.True(cancelled.Wait(Wait));
            Assert.StartsWith("erro: ", Assert.Single(events));
        }
    }
}
