/*
 * Picks one of three fixed parameter sets by level (2, 3 or 5; any other level throws) and stores
 * it in private fields through the short-named setters. It then derives the hint, public key and
 * signature byte sizes and the gamma1 block count from the stored values. The order matters: the
 * hint size is stored before the signature size that adds it in, and the BlockSource before the
 * block count that divides by its size. Other code reads the values back through the internal
 * getters.
 */
using System;
using System.Runtime;
using System.Xml.Serialization;

internal sealed partial class PoolSettings
{

    internal PoolSettings(int level, KeyBuffer buffer)
    {
        this.amej(buffer);
        switch (level)
        {
            // Level 2 derives hint 80 + 4 = 84 bytes, public key 32 + 4 × 320 = 1312 and signature
            // 32 + 4 × 576 + 84 = 2420.
            case 2:
                this.amej(4);
                amek(4);
                amel(2);
                amem(39);
                amen(78);
                ameo(131072);
                amep(95232);
                ameq(80);
                amet(576);
                ameu(192);
                amev(96);
                amer(32);
                break;
            // Level 3 derives hint 55 + 6 = 61, public key 32 + 6 × 320 = 1952 and signature 48 +
            // 5 × 640 + 61 = 3309.
            case 3:
                this.amej(6);
                amek(5);
                amel(4);
                amem(49);
                amen(196);
                ameo(524288);
                amep(261888);
                ameq(55);
                amet(640);
                ameu(128);
                amev(128);
                amer(48);
                break;
            // Level 5 derives hint 75 + 8 = 83, public key 32 + 8 × 320 = 2592 and signature 64 +
            // 7 × 640 + 83 = 4627.
            case 5:
                this.amej(8);
                amek(7);
                amel(2);
                amem(60);
                amen(120);
                ameo(524288);
                amep(261888);
                ameq(75);
                amet(640);
                ameu(128);
                amev(96);
                amer(64);
                break;
            default:
                throw new ArgumentException(StringTable.vqk(2071064233) + level.ToString() + StringTable.vqk(2071064153));
        }
        // Must be set before the block count below, which reads this source's size.
        this.amej(new BlockSource());
        // Hint bytes are omega plus k.
        ames(this.ameq() + this.bmuc());
        this.amew(32 + this.bmuc() * 320);
        // Signature bytes are the challenge bytes, then l times the z bytes, then the hint bytes.
        this.amex(this.amer() + this.amek() * this.amet() + this.ames());
        // The numerator follows gamma1: 576 for 131072 and 640 for 524288, the same as the z byte
        // sizes set above.
        if (this.ameo() == 131072)
        {
            // Ceiling division by the source's size: a size of 100 would give (576 + 99) / 100 = 6
            // blocks.
            this.amey((576 + this.bmud().__n284e79e9e39858773aa23f6d() - 1) / this.bmud().__n284e79e9e39858773aa23f6d());
            return;
        }
        if (this.ameo() == 524288)
        {
            this.amey((640 + this.bmud().__n284e79e9e39858773aa23f6d() - 1) / this.bmud().__n284e79e9e39858773aa23f6d());
            return;
        }
        throw new ArgumentException(StringTable.vqk(2071064190));
    }

    private KeyBuffer keyBuffer;

    /// <summary>
    /// Holds k, written by amej(int) and read back through bmuc and GetCount.
    /// </summary>
    private int mode;

    /// <summary>
    /// Holds l, written by amek(int) and read back through amek() and GetSize.
    /// </summary>
    private int chainDepth;

    private int minLength;

    private int lazyLimit;

    private int niceLength;

    private int windowSize;

    private int hashSize;

    private int threshold;

    private int headerBytes;

    private int offset;

    private int blockLength;

    private int lowMark;

    private int highMark;

    private int frameSize;

    private int totalSize;

    private int blockCount;

    /// <summary>
    /// The symmetric primitive, read back through bmud and GetBlockSource.
    /// </summary>
    private BlockSource state;

    // The settings are written and read under short names: amej sets k (mode), the random
    // source and the symmetric primitive; amek l; amel eta; amem tau; amen beta; ameo gamma1;
    // amep gamma2; ameq omega; amer the challenge bytes; ames the hint bytes; amet the z bytes;
    // ameu the w1 bytes; amev the eta bytes; amew the public key bytes; amex the signature bytes;
    // amey the gamma1 blocks. bmuc reads k and bmud the symmetric primitive.

    private void amej(KeyBuffer value)
    {
        keyBuffer = value;
    }

    private void amej(int value)
    {
        mode = value;
    }

    private void amek(int value)
    {
        chainDepth = value;
    }

    private void amel(int value)
    {
        minLength = value;
    }

    private void amem(int value)
    {
        lazyLimit = value;
    }

    private void amen(int value)
    {
        niceLength = value;
    }

    private void ameo(int value)
    {
        windowSize = value;
    }

    private void amep(int value)
    {
        hashSize = value;
    }

    private void ameq(int value)
    {
        threshold = value;
    }

    private void amer(int value)
    {
        headerBytes = value;
    }

    private void ames(int value)
    {
        offset = value;
    }

    private void amet(int value)
    {
        blockLength = value;
    }

    private void ameu(int value)
    {
        lowMark = value;
    }

    private void amev(int value)
    {
        highMark = value;
    }

    private void amew(int value)
    {
        frameSize = value;
    }

    private void amex(int value)
    {
        totalSize = value;
    }

    private void amey(int value)
    {
        blockCount = value;
    }

    private void amej(BlockSource value)
    {
        state = value;
    }

    internal int amek()
    {
        return chainDepth;
    }

    internal int ameo()
    {
        return windowSize;
    }

    internal int ameq()
    {
        return threshold;
    }

    internal int amer()
    {
        return headerBytes;
    }

    internal int ames()
    {
        return offset;
    }

    internal int amet()
    {
        return blockLength;
    }

    internal int bmuc()
    {
        return mode;
    }

    internal BlockSource bmud()
    {
        return state;
    }

    internal int GetCount()
    {
        return mode;
    }

    internal int GetSize()
    {
        return chainDepth;
    }

    internal BlockSource GetBlockSource()
    {
        return state;
    }
}
