/*
 * Compares seed-sequence numbers by their seed value only. All comparisons go through one shared
 * TimePointComparer sized to the seed's bit length. Sequence values play no part, so two numbers
 * with equal seeds count as the same here.
 */
namespace FSM5000FSIAPI.Version4.Internal
{
    internal static class SeedComparer
    {
        /// <summary>
        /// This single static instance serves every method below, so changing its bit length
        /// changes every comparison.
        /// </summary>
        internal static TimePointComparer Comparer = new TimePointComparer(SeedSequenceNumber.Limits.Seed.BitLength);

        public static bool IsOlderThan(
            SeedSequenceNumber lhs,
            SeedSequenceNumber rhs)
        {
            return Comparer.IsOlderThan(lhs.SeedValue, rhs.SeedValue);
        }

        public static bool IsNewerThan(
            SeedSequenceNumber lhs,
            SeedSequenceNumber rhs)
        {
            return Comparer.IsNewerThan(lhs.SeedValue, rhs.SeedValue);
        }

        public static bool IsSameAs(
            SeedSequenceNumber lhs,
            SeedSequenceNumber rhs)
        {
            return Comparer.IsSameAs(lhs.SeedValue, rhs.SeedValue);
        }

        public static bool IsNotSameAs(
            SeedSequenceNumber lhs,
            SeedSequenceNumber rhs)
        {
            // Defined as the negation of IsSameAs rather than as its own comparer call.
            return !IsSameAs(lhs, rhs);
        }

    } // class SeedComparer

} // namespace
