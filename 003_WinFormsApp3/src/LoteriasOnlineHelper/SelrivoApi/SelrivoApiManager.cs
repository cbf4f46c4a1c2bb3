/*
 * Wraps a web API rooted at SelrivoEnvironment.WebApiAddress. Login posts credentials and, when an
 * access token comes back, keeps it in _token; every other call sends that token as a Bearer
 * header, so Login or the token constructor has to come first. Collection reads post a JSON body
 * holding a path to the mongo endpoint and map the returned JSON array into model lists. Single
 * documents come from a snapshot endpoint as raw JSON. Solution pages are fetched by GET with the
 * paging values placed in the URL. Each call creates and disposes its own HttpClient.
 */
using Selrivo.Core.Commom;
using LoteriasOnlineHelper.SelrivoApi;
using Selrivo.Core.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using WinFormsApp3;

namespace LoteriasOnlineHelper.SelrivoApi
{
    public  class SelrivoApiManager
    {
        /// <summary>
        /// Token shared by all requests on this instance. It stays null after the parameterless
        /// constructor until a successful Login overwrites it.
        /// </summary>
        private string _token ;
        public SelrivoApiManager() { }

        public SelrivoApiManager(string token)
        {
            _token = token;
        }
        internal async Task<List<BetModel>> GetBets(string lottolocoId, string lotteryId)
        {
            // The path names a nested collection. For example, lottolocoId "a" and lotteryId "b"
            // give "lottolocos/a/lotteries/b/bets".
            var path = new MongoBodyModel()
            {
                Path = $"lottolocos/{lottolocoId}/lotteries/{lotteryId}/bets"
            };
            var httpContent = new StringContent(JsonConvert.SerializeObject(path), System.Text.Encoding.UTF8, "application/json");
            string url = $"{SelrivoEnvironment.WebApiAddress}/mongo";
            using (var httpClient = new HttpClient())
            {

               
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
                var response = await httpClient.PostAsync(url, httpContent);
                    var items = Task.Run(async () => await response.Content.ReadAsStringAsync()).Result;


                    // JArray.Parse throws if the body is not a JSON array, such as an error
                    // object, and that exception reaches the caller.
                    JArray itemsArray = JArray.Parse(items);
                    var listResult = new List<BetModel>();
                    foreach (var itemToken in itemsArray)
                    {
                        BetModel bm = new BetModel();
                        // Keys are looked up by exact name, and "id" and "Name" differ in casing.
                        // A key that is absent yields a null string.
                        bm.Id = itemToken.Value<string>("id");
                        bm.Name = itemToken.Value<string>("Name");
                        bm.SolutionFileName = itemToken.Value<string>("solutionFileName");
                        bm.SolutionCount = itemToken.Value<int>("solutionCount");
                        listResult.Add(bm);
                    }

                    return listResult;


               
            }
        }

      

        internal async Task<string> GetApiSingleData(string path)
        {
            var body = new MongoBodyModel()
            {
                Path = path
            };
            var httpContent = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            // Reads one document and returns its body as an unparsed JSON string. GetLottery is
            // the caller that deserializes it.
            string url = $"{SelrivoEnvironment.WebApiAddress}/mongo/DocumentReference/GetSnapshotAsync";
            using (var httpClient = new HttpClient())
            {

                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
                var response = await httpClient.PostAsync(url, httpContent);
                return response.Content.ReadAsStringAsync().Result;

            }

        }
        internal async Task<List<LotteryModel>> GetLotteries()
        {
            var configLotteries = new MongoBodyModel()
            {
                Path = "config-lotteries"
            };
            var httpContent = new StringContent(JsonConvert.SerializeObject(configLotteries), System.Text.Encoding.UTF8, "application/json");
            string url = $"{SelrivoEnvironment.WebApiAddress}/mongo";
            using (var httpClient = new HttpClient())
            {

                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
                var response = await httpClient.PostAsync(url, httpContent);
                var items = response.Content.ReadAsStringAsync().Result;


                JArray itemsArray = JArray.Parse(items);

                var listResult = new List<LotteryModel>();
                foreach (var itemToken in itemsArray)
                {
                    // Inactive lotteries are skipped, so the returned list holds only entries
                    // whose "active" flag is true.
                    var active = itemToken.Value<bool>("active");
                    if (!active)
                    {
                        continue;
                    }
                    LotteryModel lm = new LotteryModel();
                    lm.Id = itemToken.Value<string>("id");
                    lm.Name = itemToken.Value<string>("Name");
                    lm.Order = itemToken.Value<string>("order");

                    listResult.Add(lm);
                }
                // Order is a string, so the default string comparison applies: "10" sorts before
                // "2".
                return listResult.OrderBy(x=>x.Order).ToList();

            }
        }
        internal async Task<LoginResult> Login(string user , string password)
        {
            // The anonymous object serializes to a JSON body with "userName" and "password"
            // properties.
            var logins = new { userName = user, password };
            // If any step throws, a failed result is returned with the exception's message.
            var loginResult = new LoginResult();
            var httpContent = new StringContent(JsonConvert.SerializeObject(logins), Encoding.UTF8, "application/json");
            string url = $"{SelrivoEnvironment.WebApiAddress}/ApplicationUser/login";
            using (var httpClient = new HttpClient())
            {
                try
                {
                    var response = await httpClient.PostAsync(url, httpContent);


                    var responseContent = response.Content.ReadAsStringAsync().Result;
                    var responseObject = JObject.Parse(responseContent);
                    var accessToken = responseObject.Value<string>("accessToken");
                    var userId = responseObject.Value<string>("id");
                    // Success is decided only by whether "accessToken" is present. On failure,
                    // Success stays false, and Id and Token stay null while the server's "message"
                    // is passed back.
                    if (accessToken != null)
                    {
                        // Storing the token here is what authorizes the later calls made on this
                        // same instance.
                        _token = accessToken;
                        loginResult = new LoginResult() { Success = true, Id = userId, Token = accessToken };
                    }
                    else { 
                        var message= responseObject.Value<string>("message");

                          loginResult = new LoginResult() { Message = message };
                    }
                }
                catch (Exception e)
                {
                    loginResult = new LoginResult() { Message = e.Message };
                }
                return loginResult;

            }
        }

        internal async Task<IList<BetItem>> GetSolutionBetAsync(string lottolocoId, string lotteryId, BetModel selectedBet, int pageIndex, int pageLen, int skip)
        {
          
            // Every segment is inserted into the URL as is. For example, ids "a", "b", "c", file
            // "s.txt", pageIndex 0, pageLen 50 and skip 0 give
            // ".../SolutionBet/get/a/b/c/s.txt/0/50/0". selectedBet must not be null.
            string url = $"{SelrivoEnvironment.WebApiAddress}/SolutionBet/get/{lottolocoId}/{lotteryId}/{selectedBet.Id}/{selectedBet.SolutionFileName}/{pageIndex}/{pageLen}/{skip}";
            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
                var response = await httpClient.GetAsync(url);
                var solutions = response.Content.ReadAsStringAsync().Result;

                // Deserialization here uses System.Text.Json, which by default matches property
                // names case-sensitively. BetItem's property names therefore have to match the
                // JSON names exactly, unless attributes map them.
                return System.Text.Json.JsonSerializer.Deserialize<IList<BetItem>>(solutions);
            }
        }

        internal async Task<IList<BetItem>> GetCurrentUser(string lottolocoId, string lotteryId, BetModel selectedBet, int pageIndex, int pageLen, int skip)
        {

            // Builds the same URL as GetSolutionBetAsync and returns the same deserialized page of
            // BetItem values.
            string url = $"{SelrivoEnvironment.WebApiAddress}/SolutionBet/get/{lottolocoId}/{lotteryId}/{selectedBet.Id}/{selectedBet.SolutionFileName}/{pageIndex}/{pageLen}/{skip}";
            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _token);
                var response = await httpClient.GetAsync(url);
                var solutions = response.Content.ReadAsStringAsync().Result;

                return System.Text.Json.JsonSerializer.Deserialize<IList<BetItem>>(solutions);
            }
        }

        internal async Task<LotteryModel> GetLottery(string id)
        {
            // Builds the single-document path "config-lotteries/{id}". Newtonsoft deserialization
            // falls back to case-insensitive name matching, unlike the manual key lookups in
            // GetLotteries.
            return JsonConvert.DeserializeObject<LotteryModel>(await GetApiSingleData("config-lotteries/"+ id));
        }


    }
    /// <summary>
    /// Outcome of Login. Setters are internal, so only this assembly fills it. A successful result
    /// carries Id and Token, and a failed one carries only Message.
    /// </summary>
    class LoginResult
    {
       public string Id { get; internal set; }
       public string Token { get; internal set; }
       public string Message { get; internal set; }
       public bool Success { get; internal set; }
    }
}
