/*
 * Declares a class whose only member is a private string token property.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace WinFormsApp3
{
    class ChuckNorrisJoke
    {
        private string Token { get; set; }
    }
}
