/*
 * Plain data holder for a bet: three settable arrays, none initialized, so each may be null.
 */
namespace Selrivo.Core.Models
{
    public class BetItem
    {
        public int[] bet { get; set; }
        public string[] soccerBet { get; set; }
        public int[] jockers { get; set; }
    }
}
