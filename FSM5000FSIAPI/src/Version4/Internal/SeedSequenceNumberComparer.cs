namespace FSM5000FSIAPI.Version4.Internal
{
    /// <summary>
    /// Compares the seed sequence number of two objects to see if their seeds are equal.
    /// If the seeds are equal, then compare the sequence number
    /// </summary>
    internal static class SeedSequenceNumberComparer
    {
        /// <summary>
        /// Determines if the left hand value is older than the right hand value
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        /// <remarks>
        /// If the comparison is not valid then the returned value will be null
        /// </remarks>
        internal static bool? IsOlderThan(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            // A null right-hand value is never newer, so the left side is not older, whatever the
            // left holds. This check comes first so two null values give false.
            if (rhs.IsNullValue)
            {
                return false;
            }
            else if (lhs.IsNullValue)
            {
                // Only reached when the right side is not null, so a null left side counts as
                // older than any real value.
                return true;
            }
            else if (lhs.IsFirst ^ rhs.IsFirst)
            {
                // When exactly one side is a first message, that side is the older one, whatever
                // the seed or sequence says.
                return lhs.IsFirst;
            }
            else if (lhs.IsFirst && rhs.IsFirst)
            {
                // Both IsValid and Both IsFirst. Return whichever has the oldest seed value
                return SeedComparer.IsOlderThan(lhs, rhs);
            }
            else if (SeedComparer.IsNotSameAs(lhs, rhs))
            {
                // A differing seed decides the order on its own, and the sequence numbers are not
                // compared.
                return SeedComparer.IsOlderThan(lhs, rhs);
            }
            else
            {
                // Same seed and neither is a first message, so the order rests on the sequence
                // numbers. This can be null when the sequence widths do not match.
                return SequenceComparer.IsOlderThan(lhs, rhs);
            }
        }

        internal static bool? IsNewerThan(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            // Mirror of IsOlderThan. A null left side is never newer, and this test comes first so
            // two null values give false.
            if (lhs.IsNullValue)
            {
                return false;
            }
            else if (rhs.IsNullValue)
            {
                return true;
            }
            else if (lhs.IsFirst ^ rhs.IsFirst)
            {
                // When exactly one side is a first message, the other side is the newer one.
                return rhs.IsFirst;
            }
            else if (lhs.IsFirst && rhs.IsFirst)
            {
                // Both IsValid and Both IsFirst. Return whichever has the newest seed value
                return SeedComparer.IsNewerThan(lhs, rhs);
            }
            else if (SeedComparer.IsNotSameAs(lhs, rhs))
            {
                return SeedComparer.IsNewerThan(lhs, rhs);
            }
            else
            {
                // Same seed, so the result rests on the sequence comparison and can be null when
                // the widths differ.
                return SequenceComparer.IsNewerThan(lhs, rhs);
            }
        }

        internal static bool? IsSameAs(SeedSequenceNumber lhs, SeedSequenceNumber rhs)
        {
            // A null value matches nothing, not even another null value.
            if (lhs.IsNullValue || rhs.IsNullValue)
            {
                return false;
            }
            else if (SeedComparer.IsNotSameAs(lhs, rhs))
            {
                return false;
            }
            else if (lhs.IsFirst && rhs.IsFirst)
            {
                // Same seed and both are first messages, so they match without looking at the
                // sequence.
                return true;
            }
            else
            {
                return SequenceComparer.IsSameAs(lhs, rhs);
            }
        }
    }
}
