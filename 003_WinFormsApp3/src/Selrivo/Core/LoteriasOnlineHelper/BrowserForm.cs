using System.Configuration;
using Selrivo.Core.Models;

namespace Selrivo.Core.LoteriasOnlineHelper
{
    /// <summary>
    /// Shows the Loterias Online page (setting LoteriasOnlineAddress) and, once it has loaded,
    /// enters the bets one after another through the page's elements, adding each to the cart.
    /// </summary>
    public class BrowserForm : Form
    {
        private const string LOTECA_ID = "9";
        private readonly WebBrowser _browser = new WebBrowser { Dock = DockStyle.Fill };
        private IList<BetItem> _bets;
        private string _lotteryId;

        public BrowserForm()
        {
            Text = "Loterias Online";
            Size = new Size(1024, 768);
            Controls.Add(_browser);
            _browser.DocumentCompleted += (sender, e) => EnterBets();
        }

        public void Open(IList<BetItem> bets, string lotteryId)
        {
            _bets = bets;
            _lotteryId = lotteryId;
            Show();
            _browser.Navigate(ConfigurationManager.AppSettings["LoteriasOnlineAddress"]);
        }

        private void EnterBets()
        {
            HtmlDocument page = _browser.Document;
            foreach (BetItem bet in _bets)
            {
                if (_lotteryId == LOTECA_ID)
                {
                    for (int game = 0; game < bet.soccerBet.Length; game++)
                    {
                        page.GetElementById($"game{game + 1}").SetAttribute("value", bet.soccerBet[game]);
                    }
                }
                else
                {
                    foreach (int number in bet.bet ?? new int[0])
                    {
                        page.GetElementById($"n{number}").InvokeMember("click");
                    }
                    foreach (int month in bet.jockers ?? new int[0])
                    {
                        page.GetElementById($"m{month}").InvokeMember("click");
                    }
                }
                page.GetElementById("addToCart").InvokeMember("click");
            }
            // The bets are entered once, not again on a later load of the page.
            _bets = new List<BetItem>();
        }
    }
}
