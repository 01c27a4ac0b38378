using Manager.Database.Rules;

namespace WData
{
    /// <summary>
    /// Hands out the status rules used to pick the worst, highest or lowest result.
    /// </summary>
    public class StatusFactory
    {
        private static readonly StatusFactory instance = new StatusFactory();

        private StatusFactory()
        {
        }

        public static StatusFactory Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Rule under which the lowest result is the worse one.
        /// </summary>
        public IStatusRule GetMinRule()
        {
            return new AboveLimitStatusRule();
        }

        /// <summary>
        /// Rule under which the highest result is the worse one.
        /// </summary>
        public IStatusRule GetMaxRule()
        {
            return new BelowLimitStatusRule();
        }

        public IStatusRule GetRule(string comparer)
        {
            return StatusRules.ParseComparer(comparer);
        }
    }
}
