/// <summary>
/// Compresses a message one 64-byte block at a time into eight 32-bit state words held in zz,
/// treated as two parallel lines of four registers. Flush seeds zz[4] to zz[7] before calling the
/// base Flush. ProcessBlock loads sixteen words from the block and runs each line through four
/// rounds of sixteen add, mix and rotate steps. After each round the two lines trade one register,
/// so later rounds mix names from both sets. The final registers are added back into zz, so each
/// block's result depends on every block processed since the last seeding.
/// </summary>
internal sealed class Ripemd160Hash : BlockHashAlgorithm
{
    /// <summary>
    /// Passes 8 and 32 to the base constructor; ProcessBlock relies on zz having at least eight
    /// entries, since it indexes zz[0] through zz[7].
    /// </summary>
    public Ripemd160Hash()
        : base(8, 32)
    {
    }

    public override void Flush()
    {
        // Seeds zz[4] through zz[7], which ProcessBlock loads into the second line's registers aa,
        // bb, cc and dd; zz[0] through zz[3] are not written here.
        zz[4] = 0x76543210;
        zz[5] = 0xFEDCBA98;
        zz[6] = 0x89ABCDEF;
        zz[7] = 0x01234567;

        base.Flush();
    }

    /// <summary>
    /// Precondition: input holds at least 64 bytes from inOff, because words are read at 4-byte
    /// steps from inOff up to inOff + 60. State accumulates in zz across calls, so blocks must be
    /// passed one at a time in message order.
    /// </summary>
    protected override void ProcessBlock(byte[] input, int inOff)
    {
        // a block of 16 words
        uint x0 = LittleEndianReader.ToUInt32(input, inOff);
        // Word xi comes from byte offset inOff + 4*i, so x10 is read at inOff + 40. Each of the
        // sixteen words is used exactly once in every round of each line, in a different order per
        // round.
        uint x1 = LittleEndianReader.ToUInt32(input, inOff + 4);
        uint x2 = LittleEndianReader.ToUInt32(input, inOff + 8);
        uint x3 = LittleEndianReader.ToUInt32(input, inOff + 12);
        uint x4 = LittleEndianReader.ToUInt32(input, inOff + 16);
        uint x5 = LittleEndianReader.ToUInt32(input, inOff + 20);
        uint x6 = LittleEndianReader.ToUInt32(input, inOff + 24);
        uint x7 = LittleEndianReader.ToUInt32(input, inOff + 28);
        uint x8 = LittleEndianReader.ToUInt32(input, inOff + 32);
        uint x9 = LittleEndianReader.ToUInt32(input, inOff + 36);
        uint x10 = LittleEndianReader.ToUInt32(input, inOff + 40);
        uint x11 = LittleEndianReader.ToUInt32(input, inOff + 44);
        uint x12 = LittleEndianReader.ToUInt32(input, inOff + 48);
        uint x13 = LittleEndianReader.ToUInt32(input, inOff + 52);
        uint x14 = LittleEndianReader.ToUInt32(input, inOff + 56);
        uint x15 = LittleEndianReader.ToUInt32(input, inOff + 60);

        // zz[0] to zz[3] feed the left line's registers a, b, c, d and zz[4] to zz[7] feed the
        // right line's aa, bb, cc, dd. The locals change in place and are written back only at the
        // end, so zz keeps its pre-block values until then.
        uint a = zz[0];
        uint b = zz[1];
        uint c = zz[2];
        uint d = zz[3];
        uint aa = zz[4];
        uint bb = zz[5];
        uint cc = zz[6];
        uint dd = zz[7];

        // left line, round 1
        a = a + x0 + (b ^ c ^ d);
        // Each step ends with a 32-bit rotate left built from two shifts whose amounts sum to 32.
        // For a = 0x80000001 rotated by 11, (a << 11) is 0x800 and (a >> 21) is 0x400, giving
        // 0xC00. The additions wrap modulo 2^32 under C#'s default unchecked arithmetic.
        a = (a << 11) | (a >> 21);
        // Registers are updated in the cycle a, d, c, b, and each step mixes in the register just
        // updated, so the steps within a group must keep this order.
        d = d + x1 + (a ^ b ^ c);
        d = (d << 14) | (d >> 18);
        c = c + x2 + (d ^ a ^ b);
        c = (c << 15) | (c >> 17);
        b = b + x3 + (c ^ d ^ a);
        b = (b << 12) | (b >> 20);
        a = a + x4 + (b ^ c ^ d);
        a = (a << 5) | (a >> 27);
        d = d + x5 + (a ^ b ^ c);
        d = (d << 8) | (d >> 24);
        c = c + x6 + (d ^ a ^ b);
        c = (c << 7) | (c >> 25);
        b = b + x7 + (c ^ d ^ a);
        b = (b << 9) | (b >> 23);
        a = a + x8 + (b ^ c ^ d);
        a = (a << 11) | (a >> 21);
        d = d + x9 + (a ^ b ^ c);
        d = (d << 13) | (d >> 19);
        c = c + x10 + (d ^ a ^ b);
        c = (c << 14) | (c >> 18);
        b = b + x11 + (c ^ d ^ a);
        b = (b << 15) | (b >> 17);
        a = a + x12 + (b ^ c ^ d);
        a = (a << 6) | (a >> 26);
        d = d + x13 + (a ^ b ^ c);
        d = (d << 7) | (d >> 25);
        c = c + x14 + (d ^ a ^ b);
        c = (c << 9) | (c >> 23);
        b = b + x15 + (c ^ d ^ a);
        b = (b << 8) | (b >> 24);

        // right line, round 1
        aa = aa + x5 + 0x50A28BE6 + ((bb & dd) | (cc & ~dd));
        // The right line adds a fixed constant per round and mixes with (bb & dd) | (cc & ~dd),
        // which takes each bit from bb where dd is 1 and from cc where dd is 0.
        aa = (aa << 8) | (aa >> 24);
        dd = dd + x14 + 0x50A28BE6 + ((aa & cc) | (bb & ~cc));
        dd = (dd << 9) | (dd >> 23);
        cc = cc + x7 + 0x50A28BE6 + ((dd & bb) | (aa & ~bb));
        cc = (cc << 9) | (cc >> 23);
        bb = bb + x0 + 0x50A28BE6 + ((cc & aa) | (dd & ~aa));
        bb = (bb << 11) | (bb >> 21);
        aa = aa + x9 + 0x50A28BE6 + ((bb & dd) | (cc & ~dd));
        aa = (aa << 13) | (aa >> 19);
        dd = dd + x2 + 0x50A28BE6 + ((aa & cc) | (bb & ~cc));
        dd = (dd << 15) | (dd >> 17);
        cc = cc + x11 + 0x50A28BE6 + ((dd & bb) | (aa & ~bb));
        cc = (cc << 15) | (cc >> 17);
        bb = bb + x4 + 0x50A28BE6 + ((cc & aa) | (dd & ~aa));
        bb = (bb << 5) | (bb >> 27);
        aa = aa + x13 + 0x50A28BE6 + ((bb & dd) | (cc & ~dd));
        aa = (aa << 7) | (aa >> 25);
        dd = dd + x6 + 0x50A28BE6 + ((aa & cc) | (bb & ~cc));
        dd = (dd << 7) | (dd >> 25);
        cc = cc + x15 + 0x50A28BE6 + ((dd & bb) | (aa & ~bb));
        cc = (cc << 8) | (cc >> 24);
        bb = bb + x8 + 0x50A28BE6 + ((cc & aa) | (dd & ~aa));
        bb = (bb << 11) | (bb >> 21);
        aa = aa + x1 + 0x50A28BE6 + ((bb & dd) | (cc & ~dd));
        aa = (aa << 14) | (aa >> 18);
        dd = dd + x10 + 0x50A28BE6 + ((aa & cc) | (bb & ~cc));
        dd = (dd << 14) | (dd >> 18);
        cc = cc + x3 + 0x50A28BE6 + ((dd & bb) | (aa & ~bb));
        cc = (cc << 12) | (cc >> 20);
        bb = bb + x12 + 0x50A28BE6 + ((cc & aa) | (dd & ~aa));
        bb = (bb << 6) | (bb >> 26);

        // left line, round 2
        aa = aa + x7 + 0x5A827999 + ((b & c) | (~b & d));
        // From round 2 on, the left line works on aa while the right line takes a, so one register
        // has moved between the lines. Before round 3, b and bb are traded the same way, and
        // before round 4, c and cc. Removing or reordering this exchange changes every output
        // word.
        aa = (aa << 7) | (aa >> 25);
        // (aa & b) | (~aa & c) picks bits of b where aa is 1 and bits of c where aa is 0. For
        // example, with a selector of 0xFFFF0000 choosing between 0x12345678 and 0x9ABCDEF0, the
        // result is 0x1234DEF0.
        d = d + x4 + 0x5A827999 + ((aa & b) | (~aa & c));
        d = (d << 6) | (d >> 26);
        c = c + x13 + 0x5A827999 + ((d & aa) | (~d & b));
        c = (c << 8) | (c >> 24);
        b = b + x1 + 0x5A827999 + ((c & d) | (~c & aa));
        b = (b << 13) | (b >> 19);
        aa = aa + x10 + 0x5A827999 + ((b & c) | (~b & d));
        aa = (aa << 11) | (aa >> 21);
        d = d + x6 + 0x5A827999 + ((aa & b) | (~aa & c));
        d = (d << 9) | (d >> 23);
        c = c + x15 + 0x5A827999 + ((d & aa) | (~d & b));
        c = (c << 7) | (c >> 25);
        b = b + x3 + 0x5A827999 + ((c & d) | (~c & aa));
        b = (b << 15) | (b >> 17);
        aa = aa + x12 + 0x5A827999 + ((b & c) | (~b & d));
        aa = (aa << 7) | (aa >> 25);
        d = d + x0 + 0x5A827999 + ((aa & b) | (~aa & c));
        d = (d << 12) | (d >> 20);
        c = c + x9 + 0x5A827999 + ((d & aa) | (~d & b));
        c = (c << 15) | (c >> 17);
        b = b + x5 + 0x5A827999 + ((c & d) | (~c & aa));
        b = (b << 9) | (b >> 23);
        aa = aa + x2 + 0x5A827999 + ((b & c) | (~b & d));
        aa = (aa << 11) | (aa >> 21);
        d = d + x14 + 0x5A827999 + ((aa & b) | (~aa & c));
        d = (d << 7) | (d >> 25);
        c = c + x11 + 0x5A827999 + ((d & aa) | (~d & b));
        c = (c << 13) | (c >> 19);
        b = b + x8 + 0x5A827999 + ((c & d) | (~c & aa));
        b = (b << 12) | (b >> 20);

        // right line, round 2
        a = a + x6 + 0x5C4DD124 + ((bb | ~cc) ^ dd);
        // The right line uses the same four mixing functions as the left line but in reverse
        // order. Here it applies (x | ~y) ^ z, which the left line uses in round 3.
        a = (a << 9) | (a >> 23);
        dd = dd + x11 + 0x5C4DD124 + ((a | ~bb) ^ cc);
        dd = (dd << 13) | (dd >> 19);
        cc = cc + x3 + 0x5C4DD124 + ((dd | ~a) ^ bb);
        cc = (cc << 15) | (cc >> 17);
        bb = bb + x7 + 0x5C4DD124 + ((cc | ~dd) ^ a);
        bb = (bb << 7) | (bb >> 25);
        a = a + x0 + 0x5C4DD124 + ((bb | ~cc) ^ dd);
        a = (a << 12) | (a >> 20);
        dd = dd + x13 + 0x5C4DD124 + ((a | ~bb) ^ cc);
        dd = (dd << 8) | (dd >> 24);
        cc = cc + x5 + 0x5C4DD124 + ((dd | ~a) ^ bb);
        cc = (cc << 9) | (cc >> 23);
        bb = bb + x10 + 0x5C4DD124 + ((cc | ~dd) ^ a);
        bb = (bb << 11) | (bb >> 21);
        a = a + x14 + 0x5C4DD124 + ((bb | ~cc) ^ dd);
        a = (a << 7) | (a >> 25);
        dd = dd + x15 + 0x5C4DD124 + ((a | ~bb) ^ cc);
        dd = (dd << 7) | (dd >> 25);
        cc = cc + x8 + 0x5C4DD124 + ((dd | ~a) ^ bb);
        cc = (cc << 12) | (cc >> 20);
        bb = bb + x12 + 0x5C4DD124 + ((cc | ~dd) ^ a);
        bb = (bb << 7) | (bb >> 25);
        a = a + x4 + 0x5C4DD124 + ((bb | ~cc) ^ dd);
        a = (a << 6) | (a >> 26);
        dd = dd + x9 + 0x5C4DD124 + ((a | ~bb) ^ cc);
        dd = (dd << 15) | (dd >> 17);
        cc = cc + x1 + 0x5C4DD124 + ((dd | ~a) ^ bb);
        cc = (cc << 13) | (cc >> 19);
        bb = bb + x2 + 0x5C4DD124 + ((cc | ~dd) ^ a);
        bb = (bb << 11) | (bb >> 21);

        // left line, round 3
        aa = aa + x3 + 0x6ED9EBA1 + ((bb | ~c) ^ d);
        // In this round the left line holds aa and bb from the two exchanges so far, while c and d
        // are still its own.
        aa = (aa << 11) | (aa >> 21);
        d = d + x10 + 0x6ED9EBA1 + ((aa | ~bb) ^ c);
        d = (d << 13) | (d >> 19);
        c = c + x14 + 0x6ED9EBA1 + ((d | ~aa) ^ bb);
        c = (c << 6) | (c >> 26);
        bb = bb + x4 + 0x6ED9EBA1 + ((c | ~d) ^ aa);
        bb = (bb << 7) | (bb >> 25);
        aa = aa + x9 + 0x6ED9EBA1 + ((bb | ~c) ^ d);
        aa = (aa << 14) | (aa >> 18);
        d = d + x15 + 0x6ED9EBA1 + ((aa | ~bb) ^ c);
        d = (d << 9) | (d >> 23);
        c = c + x8 + 0x6ED9EBA1 + ((d | ~aa) ^ bb);
        c = (c << 13) | (c >> 19);
        bb = bb + x1 + 0x6ED9EBA1 + ((c | ~d) ^ aa);
        bb = (bb << 15) | (bb >> 17);
        aa = aa + x2 + 0x6ED9EBA1 + ((bb | ~c) ^ d);
        aa = (aa << 14) | (aa >> 18);
        d = d + x7 + 0x6ED9EBA1 + ((aa | ~bb) ^ c);
        d = (d << 8) | (d >> 24);
        c = c + x0 + 0x6ED9EBA1 + ((d | ~aa) ^ bb);
        c = (c << 13) | (c >> 19);
        bb = bb + x6 + 0x6ED9EBA1 + ((c | ~d) ^ aa);
        bb = (bb << 6) | (bb >> 26);
        aa = aa + x13 + 0x6ED9EBA1 + ((bb | ~c) ^ d);
        aa = (aa << 5) | (aa >> 27);
        d = d + x11 + 0x6ED9EBA1 + ((aa | ~bb) ^ c);
        d = (d << 12) | (d >> 20);
        c = c + x5 + 0x6ED9EBA1 + ((d | ~aa) ^ bb);
        c = (c << 7) | (c >> 25);
        bb = bb + x12 + 0x6ED9EBA1 + ((c | ~d) ^ aa);
        bb = (bb << 5) | (bb >> 27);

        // right line, round 3
        a = a + x15 + 0x6D703EF3 + ((b & cc) | (~b & dd));
        // The right line now holds a and b and mixes with the bit-selection function that the left
        // line used in round 2.
        a = (a << 9) | (a >> 23);
        dd = dd + x5 + 0x6D703EF3 + ((a & b) | (~a & cc));
        dd = (dd << 7) | (dd >> 25);
        cc = cc + x1 + 0x6D703EF3 + ((dd & a) | (~dd & b));
        cc = (cc << 15) | (cc >> 17);
        b = b + x3 + 0x6D703EF3 + ((cc & dd) | (~cc & a));
        b = (b << 11) | (b >> 21);
        a = a + x7 + 0x6D703EF3 + ((b & cc) | (~b & dd));
        a = (a << 8) | (a >> 24);
        dd = dd + x14 + 0x6D703EF3 + ((a & b) | (~a & cc));
        dd = (dd << 6) | (dd >> 26);
        cc = cc + x6 + 0x6D703EF3 + ((dd & a) | (~dd & b));
        cc = (cc << 6) | (cc >> 26);
        b = b + x9 + 0x6D703EF3 + ((cc & dd) | (~cc & a));
        b = (b << 14) | (b >> 18);
        a = a + x11 + 0x6D703EF3 + ((b & cc) | (~b & dd));
        a = (a << 12) | (a >> 20);
        dd = dd + x8 + 0x6D703EF3 + ((a & b) | (~a & cc));
        dd = (dd << 13) | (dd >> 19);
        cc = cc + x12 + 0x6D703EF3 + ((dd & a) | (~dd & b));
        cc = (cc << 5) | (cc >> 27);
        b = b + x2 + 0x6D703EF3 + ((cc & dd) | (~cc & a));
        b = (b << 14) | (b >> 18);
        a = a + x10 + 0x6D703EF3 + ((b & cc) | (~b & dd));
        a = (a << 13) | (a >> 19);
        dd = dd + x0 + 0x6D703EF3 + ((a & b) | (~a & cc));
        dd = (dd << 13) | (dd >> 19);
        cc = cc + x4 + 0x6D703EF3 + ((dd & a) | (~dd & b));
        cc = (cc << 7) | (cc >> 25);
        b = b + x13 + 0x6D703EF3 + ((cc & dd) | (~cc & a));
        b = (b << 5) | (b >> 27);

        // left line, round 4
        aa = aa + x1 + 0x8F1BBCDC + ((bb & d) | (cc & ~d));
        // The left line's registers are now aa, bb, cc and d. It mixes with the function the right
        // line used in round 1, selecting bits of bb or cc by d.
        aa = (aa << 11) | (aa >> 21);
        d = d + x9 + 0x8F1BBCDC + ((aa & cc) | (bb & ~cc));
        d = (d << 12) | (d >> 20);
        cc = cc + x11 + 0x8F1BBCDC + ((d & bb) | (aa & ~bb));
        cc = (cc << 14) | (cc >> 18);
        bb = bb + x10 + 0x8F1BBCDC + ((cc & aa) | (d & ~aa));
        bb = (bb << 15) | (bb >> 17);
        aa = aa + x0 + 0x8F1BBCDC + ((bb & d) | (cc & ~d));
        aa = (aa << 14) | (aa >> 18);
        d = d + x8 + 0x8F1BBCDC + ((aa & cc) | (bb & ~cc));
        d = (d << 15) | (d >> 17);
        cc = cc + x12 + 0x8F1BBCDC + ((d & bb) | (aa & ~bb));
        cc = (cc << 9) | (cc >> 23);
        bb = bb + x4 + 0x8F1BBCDC + ((cc & aa) | (d & ~aa));
        bb = (bb << 8) | (bb >> 24);
        aa = aa + x13 + 0x8F1BBCDC + ((bb & d) | (cc & ~d));
        aa = (aa << 9) | (aa >> 23);
        d = d + x3 + 0x8F1BBCDC + ((aa & cc) | (bb & ~cc));
        d = (d << 14) | (d >> 18);
        cc = cc + x7 + 0x8F1BBCDC + ((d & bb) | (aa & ~bb));
        cc = (cc << 5) | (cc >> 27);
        bb = bb + x15 + 0x8F1BBCDC + ((cc & aa) | (d & ~aa));
        bb = (bb << 6) | (bb >> 26);
        aa = aa + x14 + 0x8F1BBCDC + ((bb & d) | (cc & ~d));
        aa = (aa << 8) | (aa >> 24);
        d = d + x5 + 0x8F1BBCDC + ((aa & cc) | (bb & ~cc));
        d = (d << 6) | (d >> 26);
        cc = cc + x6 + 0x8F1BBCDC + ((d & bb) | (aa & ~bb));
        cc = (cc << 5) | (cc >> 27);
        bb = bb + x2 + 0x8F1BBCDC + ((cc & aa) | (d & ~aa));
        bb = (bb << 12) | (bb >> 20);

        // right line, round 4
        a = a + x8 + (b ^ c ^ dd);
        // The right line ends with plain XOR mixing and no added constant, matching the left
        // line's first round.
        a = (a << 15) | (a >> 17);
        dd = dd + x6 + (a ^ b ^ c);
        dd = (dd << 5) | (dd >> 27);
        c = c + x4 + (dd ^ a ^ b);
        c = (c << 8) | (c >> 24);
        b = b + x1 + (c ^ dd ^ a);
        b = (b << 11) | (b >> 21);
        a = a + x3 + (b ^ c ^ dd);
        a = (a << 14) | (a >> 18);
        dd = dd + x11 + (a ^ b ^ c);
        dd = (dd << 14) | (dd >> 18);
        c = c + x15 + (dd ^ a ^ b);
        c = (c << 6) | (c >> 26);
        b = b + x0 + (c ^ dd ^ a);
        b = (b << 14) | (b >> 18);
        a = a + x5 + (b ^ c ^ dd);
        a = (a << 6) | (a >> 26);
        dd = dd + x12 + (a ^ b ^ c);
        dd = (dd << 9) | (dd >> 23);
        c = c + x2 + (dd ^ a ^ b);
        c = (c << 12) | (c >> 20);
        b = b + x13 + (c ^ dd ^ a);
        b = (b << 9) | (b >> 23);
        a = a + x9 + (b ^ c ^ dd);
        a = (a << 12) | (a >> 20);
        dd = dd + x7 + (a ^ b ^ c);
        dd = (dd << 5) | (dd >> 27);
        c = c + x10 + (dd ^ a ^ b);
        c = (c << 15) | (c >> 17);
        b = b + x14 + (c ^ dd ^ a);
        b = (b << 8) | (b >> 24);

        // In the feed-forward, the left line's final aa, bb and cc are added to zz[0] through
        // zz[2], and the right line's dd goes to zz[3]. This performs the last d/dd exchange at
        // write-back rather than inside the rounds. Each sum wraps modulo 2^32.
        zz[0] += aa;
        zz[1] += bb;
        zz[2] += cc;
        zz[3] += dd;
        // The right line's a, b and c and the left line's d are added to zz[4] through zz[7].
        // Together with the writes above, zz then carries both lines into the next ProcessBlock
        // call.
        zz[4] += a;
        zz[5] += b;
        zz[6] += c;
        zz[7] += d;
    }
}
