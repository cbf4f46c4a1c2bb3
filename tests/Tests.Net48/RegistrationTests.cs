/*
 * Checks MainForm's reading of pasted bet text and the SelrivoApiManager client against a local
 * TestServer. BetTextTests call the private SendFromText through reflection: they set _lotteryId
 * and tbBets first and read _betSolution afterwards. SelrivoApiTests check what the manager sends,
 * as recorded by TestServer (method, path, Bearer header and body), and how it reads the replies.
 * The last test picks two lotteries in quick succession and checks that only the last one's bets
 * are listed.
 */
using System.Reflection;
using System.Windows.Forms;
using LoteriasOnlineHelper.SelrivoApi;
using Selrivo.Core.Models;
using WinFormsApp3;
using Xunit;

namespace Tests.Net48
{
    public class BetTextTests
    {
        /// <summary>
        /// Pastes the text into the Geral tab and sends it as MainForm does; returns what reached
        /// BrowserForm.Open.
        /// </summary>
        private static IList<BetItem> Send(string lotteryId, string text)
        {
            // Members are reached by name through reflection, so renaming _lotteryId, tbBets,
            // SendFromText or _betSolution in MainForm breaks these tests at run time, not at
            // compile time.
            var form = new MainForm(new string[0]);
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(MainForm).GetField("_lotteryId", Private).SetValue(form, lotteryId);
            ((TextBox)typeof(MainForm).GetField("tbBets", Private).GetValue(form)).Text = text;
            try
            {
                typeof(MainForm).GetMethod("SendFromText", Private).Invoke(form, null);
                return (IList<BetItem>)typeof(MainForm).GetField("_betSolution", Private).GetValue(form);
            }
            finally
            {
                // Any form the send opened is disposed here, so it cannot linger in
                // Application.OpenForms for a later test.
                Application.OpenForms.Cast<Form>().ToList().ForEach(open => open.Dispose());
                form.Dispose();
            }
        }

        [Fact]
        public void NumberedLinesGiveNumbersAndMonthsAndShortLinesAreSkipped()
        {
            var bets = Send("1", "Minhas apostas:\r\n1) 03; 13;17;30;36;37;42| MAR DEZ\r\n2) 01 02 03\r\n\r\n3)\t04 05 06 07\r\n4) 05 06 07 08 | XYZ 2");

            Assert.Equal(3, bets.Count);
            Assert.Equal(new[] { 3, 13, 17, 30, 36, 37, 42 }, bets[0].bet);
            Assert.Equal(new[] { 3, 12 }, bets[0].jockers);
            Assert.Equal(new[] { 4, 5, 6, 7 }, bets[1].bet);
            Assert.Empty(bets[1].jockers);
            Assert.Equal(new[] { 2 }, bets[2].jockers);
        }

        [Fact]
        public void LotecaKeepsOnlyLinesOfFourteenPicks()
        {
            var bets = Send("9", "1) 1 X 2 1 1 X 2 2 1 X 1 2 X 1 | MAR\n2) 1 X 2 1 1 X 2 2 1 X 1 2 X\n3) 1X 2 1 X 12 1 2 X 1 1 X2 2 1 X");

            Assert.Equal(2, bets.Count);
            Assert.Equal(new[] { "1", "X", "2", "1", "1", "X", "2", "2", "1", "X", "1", "2", "X", "1" }, bets[0].soccerBet);
            Assert.Empty(bets[0].jockers);
            Assert.Equal("X2", bets[1].soccerBet[10]);
        }
    }

    public class SelrivoApiTests
    {
        [Fact]
        public async Task RefusedLoginGivesTheServerMessage()
        {
            // TestServer never sets a status, so this reply is a 200. The manager is expected to
            // treat a body without accessToken as a refused login and to take its message.
            using (new TestServer((request, body) => "{\"message\":\"Usuário ou senha inválidos.\"}"))
            {
                var result = await new SelrivoApiManager().Login("ana", "errada");

                Assert.False(result.Success);
                Assert.Null(result.Token);
                Assert.Equal("Usuário ou senha inválidos.", result.Message);
            }
        }

        [Fact]
        public async Task LoginTokenAuthorisesTheActiveLotteriesInOrder()
        {
            // Login gets a token, and every other path gets the lottery list. Timemania (active
            // false) and the entry with no active flag must be dropped. The rest are sorted by
            // order, so 02 Mega-Sena comes before 03 Quina.
            using (var server = new TestServer((request, body) => request.Url.AbsolutePath.EndsWith("/login")
                ? "{\"accessToken\":\"tok\",\"id\":\"lotto-ana\"}"
                : "[{\"id\":\"5\",\"Name\":\"Quina\",\"order\":\"03\",\"active\":true},{\"id\":\"7\",\"Name\":\"Timemania\",\"order\":\"01\",\"active\":false}," +
                  "{\"id\":\"1\",\"Name\":\"Mega-Sena\",\"order\":\"02\",\"active\":true},{\"id\":\"2\",\"Name\":\"Sem ativo\",\"order\":\"00\"}]"))
            {
                var api = new SelrivoApiManager();
                var login = await api.Login("ana", "ana123");
                var lotteries = await api.GetLotteries();

                Assert.True(login.Success);
                Assert.Equal("lotto-ana", login.Id);
                Assert.Equal(new[] { "Mega-Sena", "Quina" }, lotteries.Select(lottery => lottery.Name));
                // The last request must carry the token from Login, showing that the manager keeps
                // it for later calls.
                Assert.StartsWith("POST /api/mongo Bearer tok {\"Path\":\"config-lotteries\"", server.Requests.Last());
            }
        }

        [Fact]
        public async Task SavedBetsAndTheirSolutionsAreRead()
        {
            // The second bet has no solutionCount, so it must read as 0. The solutions URL carries
            // lottoloco, lottery, bet id, file name, page index, page length and skip, in that
            // order.
            using (var server = new TestServer((request, body) => request.Url.AbsolutePath.Contains("/SolutionBet/")
                ? "[{\"bet\":[3,13,17,30,36,37],\"soccerBet\":[],\"jockers\":[12]}]"
                : "[{\"id\":\"1\",\"Name\":\"Fechamento\",\"solutionFileName\":\"ana.txt\",\"solutionCount\":4},{\"id\":\"2\",\"Name\":\"Sem contagem\",\"solutionFileName\":\"b.txt\"}]"))
            {
                // Built with a token directly, so no login request is made and Requests[0] is the
                // bets query.
                var api = new SelrivoApiManager("tok");
                var bets = await api.GetBets("lotto-ana", "1");
                var solutions = await api.GetSolutionBetAsync("lotto-ana", "1", bets[0], 0, 500, 0);

                Assert.Equal(new[] { 4, 0 }, bets.Select(bet => bet.SolutionCount));
                Assert.Contains("\"Path\":\"lottolocos/lotto-ana/lotteries/1/bets\"", server.Requests[0]);
                Assert.StartsWith("GET /api/SolutionBet/get/lotto-ana/1/1/ana.txt/0/500/0 Bearer tok", server.Requests[1]);
                Assert.Equal(new[] { 3, 13, 17, 30, 36, 37 }, solutions.Single().bet);
                Assert.Equal(new[] { 12 }, solutions.Single().jockers);
            }
        }

        [Fact]
        public void SwitchingLotteriesListsOnlyTheBetsOfTheLastOne()
        {
            // If the form showed whichever reply arrived last, the list would end with Bolão da
            // Mega instead of Bolão da Quina.
            using (var server = new TestServer((request, body) =>
            {
                // Mega-Sena's bets arrive after Quina has been chosen.
                if (body.Contains("/lotteries/1/")) Thread.Sleep(500);
                return body.Contains("/lotteries/1/") ? "[{\"id\":\"1\",\"Name\":\"Bolão da Mega\"}]" : "[{\"id\":\"1\",\"Name\":\"Bolão da Quina\"}]";
            }))
            using (var form = new MainForm(new string[0]))
            {
                const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
                var lotteries = (Dictionary<int, LotteryModel>)typeof(MainForm).GetField("_lotteryDic", Private).GetValue(form);
                var combo = (ComboBox)typeof(MainForm).GetField("comboBoxLotteries", Private).GetValue(form);
                var list = (ListView)typeof(MainForm).GetField("listViewBets", Private).GetValue(form);
                // Items.Add returns the new item's index, which becomes the key into _lotteryDic:
                // index 0 is Mega-Sena (id 1) and index 1 is Quina (id 5).
                lotteries[combo.Items.Add("Mega-Sena")] = new LotteryModel { Id = "1" };
                lotteries[combo.Items.Add("Quina")] = new LotteryModel { Id = "5" };
                // Reading Handle creates the window handle without showing the form.
                // Control.Invoke and BeginInvoke need a created handle before they can run work on
                // this thread.
                _ = form.Handle;

                combo.SelectedIndex = 0;
                combo.SelectedIndex = 1;
                // Pumps messages until both requests are seen and the list is filled, for at most
                // 20 s. Then it pumps for one more second, longer than the 500 ms delay, so a late
                // Mega-Sena reply would have time to replace the list.
                for (DateTime until = DateTime.Now.AddSeconds(20); (server.Requests.Count < 2 || list.Items.Count == 0) && DateTime.Now < until; Thread.Sleep(10)) Application.DoEvents();
                for (DateTime until = DateTime.Now.AddSeconds(1); DateTime.Now < until; Thread.Sleep(10)) Application.DoEvents();

                Assert.Equal(new[] { "Bolão da Quina" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
            }
        }
    }
}
