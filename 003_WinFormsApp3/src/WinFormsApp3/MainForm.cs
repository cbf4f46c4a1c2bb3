/*
 * Runs the main window of a bet registrar. On load it checks for an update, then asks for a login,
 * then fetches the lotteries in the background and fills the combo box. Choosing a lottery fetches
 * that lottery's saved bets into the list view, sorted by Id descending, and a request counter
 * discards results that belong to an earlier selection. The send button either asks the API for
 * the solution of the selected saved bet or parses the pasted text into bet items; either way the
 * items and the lottery id go to a browser form. Background tasks reach the controls only through
 * BeginInvoke, and each API manager is built with the token set by the login.
 */
using System.Linq;
using Selrivo.Core.AppCommons;
using Selrivo.Core.Commom;
using Selrivo.Core.Models;
using LoteriasOnlineHelper;
using Selrivo.Core.LoteriasOnlineHelper;
using LoteriasOnlineHelper.SelrivoApi;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Selrivo.Core.Application.Updates;

namespace WinFormsApp3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the namespace string that VerifyUpdate passes to both update calls.
        /// </summary>
        public class UpdateConstants
        {
            public const string APPLICATION_NAMESPACE = "bridevan.renvitia";
        }

        /// <summary>
        /// Set only by a successful Login; while it is null or empty, VerifyLogin treats the user
        /// as logged out.
        /// </summary>
        private string _token;
        /// <summary>
        /// User id from the login result, sent with GetBets and GetSolutionBetAsync.
        /// </summary>
        private string _lottolocoId;
        /// <summary>
        /// Starts as "1" and is replaced on each combo selection; "9" switches SendFromText to the
        /// fourteen-word parsing branch.
        /// </summary>
        private string _lotteryId = "1";
        /// <summary>
        /// Keeps the last bet picked in the list; it is not cleared when no row is selected, so a
        /// later send reuses it.
        /// </summary>
        private BetModel? _selectedBet;
        private IList<BetItem>? _betSolution;
        private List<LotteryModel> _lotteries;
        /// <summary>
        /// Maps a combo box item index to its lottery, filled in the same order the items are added
        /// so the indexes match.
        /// </summary>
        private Dictionary<int, LotteryModel> _lotteryDic = new Dictionary<int, LotteryModel>();
        private string[] _args;
        /// <summary>
        /// Counts the lottery selections, so bets that arrive for an earlier one are dropped.
        /// </summary>
        private int _betsRequest;
        
        /// <summary>
        /// Stores the command-line arguments for LoadLotteries; with exactly two, the first is a
        /// lottery Id to preselect and the second a file whose text fills the bet box.
        /// </summary>
        public MainForm(string[] args)
        {
            InitializeComponent();
            lbVersion.Text = $"Versão {ApplicationConfig.ProductVersion}";
            _args = args;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            bool refusedUpdate = false;
            // The update check runs before login, so a pending update closes the window without
            // asking for credentials.
            if (VerifyUpdate(false, ref refusedUpdate))
            {
                // The updater replaces this program's files, so the app closes.
                BeginInvoke(new Action(() => { this.Close();}));
                return;
            }
            
            if (!VerifyLogin())
            {
                // The close is queued rather than done inside OnLoad, so this method returns first;
                // with no login the lotteries are not loaded.
                BeginInvoke(new Action(() => { this.Close();}));
                return;
            }
            
            // Runs only once a token is held, since each API manager is built with it.
            LoadLotteries();
        }

        /// <summary>
        /// Fetches the lottery list off the UI thread, then fills the combo box in a call queued to
        /// the UI thread; a fault in the fetch reaches the OnlyOnFaulted continuation.
        /// </summary>
        private void LoadLotteries()
        {
            Task.Run(async () =>
            {
                SelrivoApiManager api = new SelrivoApiManager(_token);
                _lotteries = await api.GetLotteries();
                
                BeginInvoke(new Action(() =>
                {
                    int index = 0;
                    int i = 0;
                    // Loteca is appended locally after the fetch with Id "9", so it is the last
                    // entry in the combo box.
                    _lotteries.Add(new LotteryModel()
                    {
                        Id = "9",
                        Name = "Loteca",
                        Order="90"
                    });
                    
                    foreach (LotteryModel lottery in _lotteries)
                    {
                        // Items.Add returns the new item's index, which becomes the dictionary key
                        // the selection handler reads; the first lottery gets key 0.
                        _lotteryDic[comboBoxLotteries.Items.Add(lottery.Name)] = lottery;
                        
                        // The first argument is lowercased before it is compared with the Id; if
                        // no Id matches, index stays 0 and the first lottery is chosen, and if
                        // several match, the last one wins.
                        if (_args.Length == 2 && _args[0].ToLower() == lottery.Id)
                            index = i;
                        i++;
                    }

                    // Changing SelectedIndex from -1 raises SelectedIndexChanged, which loads that
                    // lottery's bets.
                    comboBoxLotteries.SelectedIndex = index;
                    
                    if (_args.Length == 2)
                    {
                        // The second argument is read as a file path, and its whole text is placed
                        // in the bet box for SendFromText.
                        tbBets.Text = File.ReadAllText(_args[1]);
                    }
                }));
            }).ContinueWith(task => BeginInvoke(new Action(() =>
                // A failed load leaves the combo box empty, so the user is told why.
                MessageBox.Show(this, task.Exception.GetBaseException().Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning))),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Shows the login dialog only while no token is held, and returns false if that dialog is
        /// not confirmed.
        /// </summary>
        private bool VerifyLogin()
        {
            if (string.IsNullOrEmpty(_token))
            {
                return Login();
            }

            return true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Shows the modal login dialog; only an OK result stores the token and user id, so a
        /// cancel leaves the earlier values in place.
        /// </summary>
        private bool Login()
        {
            using LoginForm form = new LoginForm();
            
            if (form.ShowDialog() == DialogResult.OK)
            {
                _token = form.LoginResult.Token;
                _lottolocoId = form.LoginResult.Id;
                return true;
            }

            return false;
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SendFromSelrivo();
        }

        /// <summary>
        /// Takes the BetModel from the Tag of the first selected row, asks the API for that bet's
        /// solution and opens the browser form with it. The work is queued on the UI thread as an
        /// async delegate, so the caller returns before the request finishes.
        /// </summary>
        private void SendFromSelrivo()
        {
            if (listViewBets.SelectedItems.Count > 0)
            {
                ListViewItem? selectedItem = listViewBets.SelectedItems[0];
                _selectedBet = selectedItem.Tag as BetModel;
            }
            
            BeginInvoke(new Action(async () =>
            {
                SelrivoApiManager api = new SelrivoApiManager(_token);
                _betSolution = await api.GetSolutionBetAsync(_lottolocoId, _lotteryId, _selectedBet, 0, 500, 0);
                BrowserForm browserForm = new BrowserForm();
                browserForm.Open(_betSolution, _lotteryId);
            }));
        }

        private void comboBoxLotteries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set, and copied, before the background task starts, so GetBets uses the newly chosen
            // lottery.
            _lotteryId = _lotteryDic[comboBoxLotteries.SelectedIndex].Id;
            string lotteryId = _lotteryId;
            // Each selection raises the counter. If the user picks lottery A and then B, A's
            // queued updates carry request 1 and are skipped once B's request 2 is current.
            int betsRequest = ++_betsRequest;
            
            Task.Run(async () =>
            {
                SelrivoApiManager api = new SelrivoApiManager(_token);

                // The clear is queued as well, and it is skipped if a newer selection has already
                // started.
                BeginInvoke(new Action(() =>
                {
                    if (betsRequest == _betsRequest)
                        listViewBets.Items.Clear();
                }));
                
                // Bets are fetched with the copied id, not _lotteryId, which a later selection may
                // change meanwhile.
                var bets = await api.GetBets(_lottolocoId, lotteryId);
                // Ids are compared as strings in descending order, so "9" comes before "10".
                var orderedBets = bets.OrderByDescending(x => x.Id).ToList();
                
                foreach (BetModel bet in orderedBets)
                {
                    // Rows are built on the background thread but added to the list only on the UI
                    // thread, with one queued call per bet.
                    ListViewItem item = new ListViewItem(new[] { bet.Name, bet.SolutionCount.ToString() });
                    item.Tag = bet;
                    BeginInvoke(new Action(() =>
                    {
                        if (betsRequest == _betsRequest)
                            listViewBets.Items.Add(item);
                    }));
                }
            });
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when the config file exists, a newer version is found and
        /// ProcessUpdate returns true; every other path returns false and the app goes on to login.
        /// </summary>
        private static bool VerifyUpdate(bool autoAccept, ref bool refusedUpdate)
        {
            if (UpdateConfiguration.Instance.ConfigFileExist())
            {
                UpdateConfiguration.Instance.Load();
                UpdateManager updateManager = new UpdateManager();

                // OnLoad passes autoAccept as false; beta versions are included in the check.
                if (updateManager.HaveNewVersion(
                        UpdateConstants.APPLICATION_NAMESPACE,
                        UpdateConfiguration.Instance.InfoKey,
                        autoAccept,
                        showDialogDescriptionAndChangeLog: true,
                        verifyBeta:true))
                {
                    return updateManager.ProcessUpdate(
                        UpdateConstants.APPLICATION_NAMESPACE,
                        UpdateConfiguration.Instance.InfoKey,
                        autoAccept,
                        ref refusedUpdate);
                }
                
                return false;
            }
            
            return false;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Tab 1 is "Apostas Selrivo"; any other tab sends the pasted text.
            if (tabControl1.SelectedIndex == 1)
            {
                SendFromSelrivo();
                return;
            }
            
            SendFromText();
        }

        /// <summary>
        /// Turns each pasted line into a BetItem and opens the browser form with the lines that
        /// pass the size check; the other lines are dropped without notice. For example, "1)
        /// 03;13;17;30| MAR DEZ" becomes "03 13 17 30| MAR DEZ", which gives bet [3,13,17,30] and
        /// jockers [3,12], and is kept because it has four numbers.
        /// </summary>
        private void SendFromText()
        {
            // Splitting on '\n' alone leaves a '\r' at the end of Windows lines; the Trim and the
            // whitespace collapse below remove it.
            string[] textBets = tbBets.Text.Split('\n');
            IList<BetItem> betSolution = new List<BetItem>();
            //03; 13;17;30;36;37;42;51;59| MAR DEZ
            foreach (string item in textBets)
            {
                string newItem = item;
                // Only the text after the first ')' is kept, so a numbering prefix such as "1)" is
                // dropped.
                int index = newItem.IndexOf(")");
                
                if (index >= 0)
                    newItem = newItem.Substring(index+1);

                newItem = newItem.Replace(";", " ").Replace("\t", " ").Trim();
                newItem = Regex.Replace(newItem, @"\s+", " ");
                
                string betDescription = "";
                string jockers = "";
                string[] splitedItem = newItem.Split('|');
                betDescription = splitedItem[0].Trim();
                if (splitedItem.Length > 1)
                {
                    jockers = splitedItem[1].Trim();
                }
                
                BetItem bet = new BetItem();
                
                // Lotteries other than "9" need more than three numbers to be kept; "9" needs
                // exactly 14 words.
                if (_lotteryId!="9")
                {
                    bet.bet = betDescription.Split(' ').Select(x =>
                    {
                        // Words that are not integers map to -1 and are removed by the filter, so
                        // "12a" and "-5" are both skipped.
                        if (!int.TryParse(x, out int n))
                            return -1;
                        return n;
                    }).Where(x => x >= 0).ToArray();
                
                    // A word not in the month table becomes -1 and is dropped by the filter.
                    bet.jockers = jockers.Split(' ').Select(x =>
                    {
                        x = JockerToNumber(x);

                        if (int.TryParse(x, out int n))
                            return n;
                        return -1;
                    }).Where(x => x >= 0).ToArray();
                
                    if (bet.bet.Length > 3)
                    {
                        betSolution.Add(bet);
                    }
                }
                else
                {
                    // For Id "9" the words are kept as strings and both number arrays are left
                    // empty.
                    bet.soccerBet = betDescription.Split(' ');
                    bet.jockers = new int[0];
                    bet.bet = new int[0];
                    
                    if (bet.soccerBet.Length == 14)
                    {
                        betSolution.Add(bet);
                    }
                }
            }

            // This replaces the previous solution even when no line passed, in which case the
            // browser form gets an empty list.
            _betSolution = betSolution;
            
            BrowserForm browserForm = new BrowserForm();
            browserForm.Open(_betSolution,_lotteryId);
        }

        private string JockerToNumber(string jocker)
        {
            // Month names match in any case, so "mar" becomes "3"; other words become "-1".
            jocker = jocker.Trim().ToUpperInvariant();

            if (StringUtil.IsOnlyNumbers(jocker))
                return jocker;
            
            switch (jocker)
            {
                case "JAN":
                    return "1";
                case "FEV":
                    return "2";
                case "MAR":
                    return "3";
                case "ABR":
                    return "4";
                case "MAI":
                    return "5";
                case "JUN":
                    return "6";
                case "JUL":
                    return "7";
                case "AGO":
                    return "8";
                case "SET":
                    return "9";
                case "OUT":
                    return "10";
                case "NOV":
                    return "11";
                case "DEZ":
                    return "12";
                default:
                    return "-1";
            }
        }
    }
}
