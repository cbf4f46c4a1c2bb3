using System;

namespace Selrivo.Core.Commom
{
    /// <summary>
    /// A period to check against; expiredAtStart makes the first check due at once.
    /// </summary>
    public class TimeoutChecker
    {
        private readonly TimeSpan _timeout;
        private readonly bool _expiredAtStart;

        public TimeoutChecker(TimeSpan timeout, bool expiredAtStart)
        {
            _timeout = timeout;
            _expiredAtStart = expiredAtStart;
        }
    }
}
