using FSM5000FSIAPI.Version4;
using Xunit;

namespace Tests
{
    public class ApiTests
    {
        [Fact]
        public void SIIDTextIsParsedAndPrinted()
        {
            SIID siid;
            // The text form is group-node.siType.number.sub; here type 1 is Panel.
            Assert.True(SIID.CreateSIID("3-12.1.400.7", out siid));
            Assert.Equal(new SIID(3, 12, SIType.Panel, 400, 7), siid);
            Assert.Equal("3-12.1.400.7", siid.ToString());

            // A missing sub-number reads as 0, and this SIID prints back without it.
            Assert.True(SIID.CreateSIID("3-12.27.5", out siid));
            Assert.Equal(SIType.COMMCONTROL, siid.SIType);
            Assert.Equal(0, siid.SISubNumber);
            Assert.Equal("3-12.27.5", siid.ToString());

            // A failed parse sets the out value to null.
            Assert.False(SIID.CreateSIID("3-12.300.5", out siid));
            Assert.Null(siid);
        }

        [Fact]
        public void SeedSequenceNumbersOrderAlsoAcrossAWrap()
        {
            SeedSequenceNumber early = SeedSequenceNumber.Create64Bit(4, 100);
            SeedSequenceNumber later = SeedSequenceNumber.Create64Bit(4, 101);
            Assert.True(early < later);
            Assert.True(later > early);

            // 2 after 0xFFFFFE counts as later, so ordering follows the sequence wrap.
            SeedSequenceNumber beforeWrap = SeedSequenceNumber.Create32Bit(4, 0xFFFFFE);
            SeedSequenceNumber afterWrap = SeedSequenceNumber.Create32Bit(4, 2);
            Assert.True(afterWrap > beforeWrap);

            SeedSequenceNumber newSeedAfterWrap = SeedSequenceNumber.Create64Bit(1, 5);
            // Seed 1 after seed 255 counts as newer, so the seed wraps as well.
            Assert.True(SeedSequenceNumber.Create64Bit(255, 9000) < newSeedAfterWrap);

            Assert.True(SeedSequenceNumber.Create64Bit(4, 0).IsFirst);
            Assert.True(SeedSequenceNumber.Create64Bit(4, 0) < early);
            Assert.True(SeedSequenceNumber.NullValue() < early);
            // Comparing a 64-bit with a 32-bit value throws instead of giving an order.
            Assert.Throws<System.InvalidOperationException>(() => early < afterWrap);
            Assert.False(early == null);
            Assert.True(early != null);
        }

        [Fact]
        public void SeedSequenceNumberByteArrayRoundTrip()
        {
            foreach (SeedSequenceNumber ssn in new[] {
                SeedSequenceNumber.Create64Bit(7, 0x00ABCDEF01234567),
                SeedSequenceNumber.Create32Bit(9, 0xABCDEF),
                SeedSequenceNumber.NullValue() })
            {
                SeedSequenceNumber copy;
                Assert.True(SeedSequenceNumber.CreateFromByteArray(ssn.ToByteArray(), out copy));
                Assert.True(ssn.Equals(copy));
            }
            SeedSequenceNumber none;
            // Both hand-made arrays must be rejected.
            Assert.False(SeedSequenceNumber.CreateFromByteArray(new byte[] { 3, 1, 0, 0, 0, 0, 0, 0, 0 }, out none));
            Assert.False(SeedSequenceNumber.CreateFromByteArray(new byte[8], out none));
        }

        [Fact]
        public void LorlafenSeedSequenceNumberValidityAndComparison()
        {
            Assert.False(LORLAFEN.SeedSequenceNumber.CreateInvalidSSN().IsValid);
            Assert.True(LORLAFEN.SeedSequenceNumber.Create(0, 1).IsValid);
            // A sequence of 2^56 is invalid, so sequences hold at most 56 bits; 2^56 - 1 below is
            // the largest.
            Assert.False(LORLAFEN.SeedSequenceNumber.Create(1, 1ul << 56).IsValid);

            var big = LORLAFEN.SeedSequenceNumber.Create(2, (1ul << 56) - 1);
            Assert.Equal((1ul << 56) - 1, new LORLAFEN.SeedSequenceNumber(big).GetSequenceValue());
            Assert.True(LORLAFEN.SeedSequenceNumber.Create(2, 5) < LORLAFEN.SeedSequenceNumber.Create(2, 6));
            // A higher seed beats any sequence of a lower seed.
            Assert.True(LORLAFEN.SeedSequenceNumber.Create(3, 0) > big);
            Assert.Equal(big, new LORLAFEN.SeedSequenceNumber(big));
        }
    }
}
